/*
 * Declares the members an implementing class must supply: access to its text-editing and
 * web-browser controls, the locations it uses as Uri or string values, and calls for switching
 * between editing and browsing, navigation and zoom state, creating pages and reporting location
 * changes.
 */
using System;
using System.Windows.Forms;

namespace Windows_Mobile_Wiki
{
    interface IWikiCode
    {
        void launchHelp();
        String getNewline();
        void setupLocationVars();
        void enableGUIControls(bool toEditMode);
        void handleShutdown();
        TextBox getEditView();
        WebBrowser getBrowseView();
        void updateTitleBar(String newTitle);
        Uri getHomePage();
        String getWebpagePath();
        String getWebpagePathWithoutId();
        Uri getNullPath();
        String getSettingsPath();
        String getInstallPath();
        String getExecutionPath();
        String getPreferencesStorePath();
        void restoreZoomLevels();
        void canGoForward(bool newval);
        void canGoBackwards(bool newval);
        /// <summary>
        /// The sender and KeyEventArgs signature matches the KeyEventHandler delegate, so an
        /// implementation can be attached directly to a control's KeyDown or KeyUp event.
        /// </summary>
        void handleKeyPresses(object sender, KeyEventArgs e);
        void zoomIn();
        void zoomOut();
        String getStylesheetPath();
        void createNewPage(String pagefile, String pagename, String template);
        void wikiLocationChanged(String newloc);
        void notifyPageMonitors(int cmd, String wikiloc, String pagename);
        String[] GetFiles(String path, String fileext);
        void EnableEditControls(bool en);
    }
}
