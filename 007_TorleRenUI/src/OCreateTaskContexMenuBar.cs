/*
 * Creates Outlook tasks, plain or assigned, from the selected appointments or mails, depending on
 * the bar's default item type. A single click handler reads the button's tag to choose between the
 * two variants. Each selected item is summarised into a header. The header goes with the subject,
 * body and categories to OutlookUtils.CreateTask, along with a start date and an optional clean-up
 * callback. Each selected COM object is released in the loop, and errors are logged rather than
 * rethrown.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace TorleRen.UI
{
    public class OCreateTaskContexMenuBar : OPriorityContexMenuBar
    {
        #region C'TORS

        public OCreateTaskContexMenuBar(OlItemType defaultItemType,bool cacheBtns): base(defaultItemType,cacheBtns)
        {
            _ContextMenuType = OConextMenuType.CreateTask;
        }
        
        #endregion C'TORS

        /// <summary>
        /// The base caption is empty, and the task labels are not taken from this override.
        /// </summary>
        protected override string GetCaption()
        {
            return String.Empty;
        }

        /// <summary>
        /// Picks the assign-task label when assign is true, otherwise the task-it label.
        /// </summary>
        private string GetCaption(bool assign)
        {
            return assign ? ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_ASSIGN_TASK) : ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_TASK_IT);
        }

        protected override void PriorityButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                // One handler serves both buttons; any tag containing "AssignTask" marks the
                // assign variant.
                bool IsAssigned = Ctrl.Tag.Contains("AssignTask");

                switch (this._DefaultItemType)
                {
                    case OlItemType.olAppointmentItem:
                        // Items of other types in the selection are skipped.
                        foreach (AppointmentItem appItem in OutlookUtils.OutlookApplication.ActiveExplorer().Selection.OfType<AppointmentItem>())
                        {
                            // The last argument is empty for a non-recurring item; for a recurring
                            // one it is the enum name of the pattern type, e.g. a weekly series
                            // gives "olRecursWeekly".
                            string header = OutlookUtils.GenerateAppItemHeader(appItem.Organizer, appItem.Start, appItem.End, appItem.RequiredAttendees,
                                                             appItem.Subject, appItem.Categories, appItem.Location, appItem.RecurrenceState == OlRecurrenceState.olApptNotRecurring ? String.Empty : appItem.GetRecurrencePattern().RecurrenceType.ToString());

                            // The appointment's start is passed as the task date, and no clean-up
                            // callback is given for appointments.
                            OutlookUtils.CreateTask(header, appItem.Subject, appItem.Body, appItem.Categories, appItem.Start, IsAssigned, null, appItem);

                            // Releases each appointment inside the loop, right after its task has
                            // been requested.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(appItem);
                        }
                        break;

                    // Mail has no start time, so DateTime.MinValue is passed as the date and a
                    // clean-up callback is attached instead.
                    case OlItemType.olMailItem:

                        foreach (object item in OutlookUtils.OutlookApplication.ActiveExplorer().Selection)
                        {
                            if (item is MailItem)
                            {
                                MailItem msgItem = item as MailItem;
                                string header = OutlookUtils.GenerateItemHeader(msgItem.SentOnBehalfOfName, msgItem.SentOn, msgItem.To,
                                                               msgItem.Subject, msgItem.Categories);

                                // The callback is keyed by the mail's EntryID and its parent
                                // folder's StoreID; a parent that is not a Folder makes this
                                // throw, which ends the loop.
                                CleanItemCallback cleanCb =
                                        new CleanItemCallback(msgItem.EntryID, (msgItem.Parent as Folder).StoreID, CleanMailItem);

                                // The untyped item is passed, which is the same object as msgItem.
                                OutlookUtils.CreateTask(header, msgItem.Subject, msgItem.Body, msgItem.Categories, DateTime.MinValue, IsAssigned, cleanCb, item);                        
                            }
                            
                            // Releases non-mail entries too, so every selection entry is released.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // A failure part-way through leaves the earlier items processed and skips the
                // rest.
                LogWriter.GetLogger().WriteError("OCreateTaskContexMenuBar PriorityButton_Click Failed", ex);
            }
        }
    }
}
