/*
 * Defers the selected mails by moving them into a dated folder chosen from the clicked button's
 * tag. The constructor overload with callingMenuTag decides how many leading characters of the tag
 * are dropped before matching. Fixed choices add 1, 2, 3 or 7 days to today's date. "Specific
 * Date" asks for a date in a dialog, and "Defer Window" opens a separate window instead. The
 * folder comes from the add-in's folders manager, which finds or creates it. Each selected
 * MailItem is then moved there, and the COM objects are released.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using TorleRen.Utils;
using static TorleRen.Utils.Enums;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using TorleRen.Outlook.Logic;
using TorleRen.Client.Controls;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace TorleRen.UI
{
    public class ODefferMailItemContexMenuBar : OPriorityContexMenuBar
    {
        #region C'TORS
        public ODefferMailItemContexMenuBar(OlItemType defaultItemType, bool cacheBtns)
            : base(defaultItemType, cacheBtns)
        {
            _ContextMenuType = OConextMenuType.DefferMailItem;
        }

        /// <summary>
        /// Only this overload sets _CallingMenuTag; the click handler takes the eight-character
        /// branch only when the field equals "MainMenu".
        /// </summary>
        public ODefferMailItemContexMenuBar(OlItemType defaultItemType, bool cacheBtns, string callingMenuTag)
            : base(defaultItemType, cacheBtns)
        {
            _ContextMenuType = OConextMenuType.DefferMailItem;
            _CallingMenuTag = callingMenuTag;
        }
        #endregion C'TORS

        protected override string GetCaption()
        {
            return ResourceManager.GetString(ResourcesStrings.OUTLOOK_CONTEXT_DEFFER_MAIL_ITEM);
        }

        protected override void PriorityButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            try
            {
                string tag = string.Empty;
                // "MainMenu" drops the first eight tag characters and any other value drops
                // eleven; a tag shorter than that makes Remove throw, and the exception is logged.
                if (_CallingMenuTag == "MainMenu")
                {
                    tag = Ctrl.Tag.Remove(0, 8);
                }
                else
                {
                    tag = Ctrl.Tag.Remove(0, 11);
                }
                
                switch (this._DefaultItemType)
                {
                    case OlItemType.olMailItem:
                        
                        Folder destFolder = null;
                        // The remainder is trimmed before matching; an unmatched label leaves
                        // destFolder null, so nothing is moved.
                        switch(tag.Trim())
                                
                        {
                            case "1 Day":
                            // DateTime.Now.Date is today's midnight, so a click at any hour
                            // targets the folder for the next day's date and ignores the time of
                            // the click.
                            destFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(1).Date);
                            break;
                            case "2 Day":
                            destFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(2).Date);
                            break;
                            case "3 Day":
                            destFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(3).Date);
                            break;
                            case "1 Week":
                            // A week is counted as seven days from today's date.
                            destFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(DateTime.Now.Date.AddDays(7).Date);
                            break;   
                            case "Specific Date":
                            DueDateSelector ddSelector = new DueDateSelector();
                            // The dialog is modal, so the code waits here until the user closes
                            // it.
                            DialogResult result = ddSelector.ShowDialog();

                            // Only OK sets a folder; cancelling leaves destFolder null and the
                            // mails stay where they are.
                            if (result == DialogResult.OK)
                                    {
                                destFolder = AddInManager.Instance.FoldersManagerProp.FindOrCreateDefferedFolder(ddSelector.SelectedDate.Date);
                            }
                            break; 
                              case "Defer Window":
                            DeferItemReturn defItemForm = new DeferItemReturn();
                           
                            // The window is opened modelessly and the handler continues at once;
                            // destFolder stays null, so this branch moves nothing itself.
                            defItemForm.Show();
                           
                              break;   
                        }

                        if (destFolder != null)
                        {
                            foreach (object item in OutlookUtils.OutlookApplication.ActiveExplorer().Selection)
                            {    
                                // Non-mail entries are skipped but are still released below.
                                if (item is MailItem)
                                { 
                                    (item as MailItem).Move(destFolder);
                                }

                                TorleRen.Utils.ComUtils.FinalReleaseComObject(item);
                            }

                            // The folder is released once, after the loop, because every Move in
                            // the loop uses it.
                            TorleRen.Utils.ComUtils.FinalReleaseComObject(destFolder);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.GetLogger().WriteError("ODefferMailItemContexMenuBar PriorityButton_Click Failed", ex);
            }

        }
    }
}
