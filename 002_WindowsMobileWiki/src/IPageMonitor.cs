/*
 * Declares two callback contracts: one for wiki locations being added, deleted or activated, and
 * one for pages being created, deleted, renamed, activated or modified, each identified by wiki
 * location and page name.
 */
using System;

namespace Windows_Mobile_Wiki
{
    public interface ILocationMonitor
    {
        void locationAdded(String wikiloc);

        void locationDeleted(String wikiloc);

        void locationActivated(String wikiloc);
    }

    public interface IPageMonitor
    {

        void pageDeleted(String wikiloc, String pagename);

        void pageCreated(String wikiloc, String pagename);

        void pageRenamed(String wikiloc, string oldpagename, string newpagename);

        void pageActivated(String wikiloc, String pagename);

        void pageModified(String wikiloc, String pagename);
    }
}
