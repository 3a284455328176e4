// Stand-in for Microsoft.WindowsMobile.Forms.CameraCaptureDialog and its enums, the camera of a Windows
// Mobile device. There is no camera here: ShowDialog lets the user pick an existing picture file and
// copies it into InitialDirectory under the name DefaultFileName, as the camera would have saved it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode { Still, VideoOnly, VideoWithAudio }

    public enum CameraCaptureStillQuality { Default, Low, Normal, High }

    public class CameraCaptureDialog : IDisposable
    {
        public String DefaultFileName;
        public String InitialDirectory;
        public CameraCaptureMode Mode;
        public CameraCaptureStillQuality StillQuality;

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Take picture";
                ofd.Filter = "Pictures|*.jpg;*.jpeg;*.png;*.gif;*.bmp|All files|*.*";
                if (ofd.ShowDialog() != DialogResult.OK)
                    return DialogResult.Cancel;
                File.Copy(ofd.FileName, Path.Combine(InitialDirectory, DefaultFileName), true);
                return DialogResult.OK;
            }
        }

        public void Dispose()
        {
        }
    }
}
