// Stand-in for the part of Microsoft.Office.Interop.Outlook, Outlook's interop assembly, that the
// desktop edition's OutlookTaskCreator calls: an Application that creates a task item, and the item's
// Subject, Body, DueDate, Save() and EntryID. Outlook is not here, so Save keeps the task nowhere: it
// only gives the item an EntryID, as Outlook does when it saves a new item.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olTaskItem = 3
    }

    public class Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            return new TaskItem();
        }
    }

    public class TaskItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime DueDate { get; set; }
        public string EntryID { get; private set; }

        public void Save()
        {
            EntryID = Guid.NewGuid().ToString("N").ToUpper();
        }
    }
}
