// Types-only stand-in for Interop.SHDocVw, the interop assembly of Internet Explorer's browser control
// (Microsoft Internet Controls), with the types the desktop edition's view-mode zoom names. Nothing here
// runs: under Mono WebBrowser.ActiveXInstance throws NotSupportedException before these types are used.

namespace SHDocVw
{
    public interface InternetExplorer
    {
        void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut);
    }

    public enum OLECMDID
    {
        OLECMDID_ZOOM = 19
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DONTPROMPTUSER = 2
    }
}
