/*
 * Turns each selected mail into a new appointment from a context-menu button. The constructor
 * marks the bar as the create-appointment menu, and GetCaption supplies its label from the
 * resources. On a click, if the default item type is mail, each selected MailItem is summarised
 * into a header. That header goes to OutlookUtils.CreateAppointment together with the subject,
 * body, categories, a clean-up callback and the mail itself. Failures are logged, not rethrown.
 */
using System;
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
    public class OCreateAppointmentContexMenuBar : OPriorityContexMenuBar
    {
        #region C'TORS

        public OCreateAppointmentContexMenuBar(OlItemType defaultItemType, bool cacheBtns) : base(defaultItemType, cacheBtns)
        {
            _ContextMenuType = OConextMenuType.CreateAppointment;
        }

        #endregion C'TORS

        protected override string GetCaption()
        {
            return ResourceManager.GetString(ResourcesStrings.OUTLOOKMENU_SCHEDULE_IT);
        }

        protected override void PriorityButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                // Only mail is handled here, so for any other default item type the click does
                // nothing.
                switch (this._DefaultItemType)
                {
                    case OlItemType.olMailItem:

                        foreach (object item in OutlookUtils.OutlookApplication.ActiveExplorer().Selection)
                        {
                            if (item is MailItem)
                            {
                                MailItem msgItem = item as MailItem;
                                // The header is built from sender, sent time, recipients, subject
                                // and categories, and is passed ahead of the separate subject and
                                // body arguments.
                                string header = OutlookUtils.GenerateItemHeader(msgItem.SentOnBehalfOfName, msgItem.SentOn, msgItem.To,
                                                               msgItem.Subject, msgItem.Categories);

                                // The callback identifies the source mail by its EntryID and the
                                // StoreID of its parent; if the parent is not a Folder, the cast
                                // yields null and reading StoreID throws, which ends the loop.
                                CleanItemCallback cleanCb =
                                        new CleanItemCallback(msgItem.EntryID, (msgItem.Parent as Folder).StoreID, CleanMailItem);

                                OutlookUtils.CreateAppointment(header, msgItem.Subject, msgItem.Body, msgItem.Categories, cleanCb, msgItem);
                            }

                            // Runs for every selection entry, mail or not, so each COM object is
                            // released once it has been used.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                 // An exception stops processing of the remaining selected items and is only
                 // logged, so it never reaches Outlook's click event.
                 LogWriter.GetLogger().WriteError("OCreateAppointmentContexMenuBar PriorityButton_Click Failed", ex);
            }

        }
    }
}
