// Stand-in for the Outlook host's part: it opens a mailbox file, creates the stand-in Application,
// loads the add-in as Outlook does (RequestService for the ribbon, Startup), carries out the
// user's commands, then raises Shutdown and saves the mailbox. Commands (README, Start):
//   wait SECONDS                        keep Outlook open (windows stay responsive)
//   click TAG [IDS...|folder ID]        click a ribbon/context-menu control by tag, the items
//   click MENUTAG:TAG [IDS...]          selected (or the item open) or the folder as its context;
//                                       MENUTAG:TAG is a button of a dynamic menu
//   bar TAG [IDS...|folder ID]          click an Outlook 2007 command-bar button (toolbar, or the
//                                       context menu of the items/folder)
//   send SUBJECT TO                     send the draft with that subject (else a new mail)
//   receive SUBJECT FROM                a new mail from FROM arrives in the inbox (NewMailEx)
//   answer BUTTON [NAME=VALUE...]       in the top window, fill the fields (a grid column: pick VALUE in
//                                       each row), press BUTTON (answers are taken in order, several
//                                       per window if it stays open)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace OutlookHost
{
    class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
        public string Tag { get; set; }
    }

    class RibbonUI : IRibbonUI
    {
        public void Invalidate() { }
        public void InvalidateControl(string ControlID) { }
    }

    static class Program
    {
        static readonly string[] Commands = { "wait", "click", "bar", "send", "receive", "answer" };
        static readonly string[] RibbonIds = { "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Read", "Microsoft.Outlook.Appointment", "Microsoft.Outlook.Mail.Compose" };
        static Application _App;
        static object _Ribbon;
        static readonly Dictionary<string, XDocument> _CustomUI = new Dictionary<string, XDocument>();
        static readonly Queue<string[]> _Answers = new Queue<string[]>();
        static bool _Answering;

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OutlookHost.exe <mailbox.json> [COMMAND ARGS...]... (wait, click, bar, send, receive, answer)");
                return 2;
            }
            _App = Application.Load(args[0]);
            var addIn = new TorleRen.ThisAddIn(_App);
            _Ribbon = addIn.RequestService(typeof(IRibbonExtensibility).GUID);
            if (_Ribbon != null)
            {
                foreach (string id in RibbonIds)
                {
                    string xml = ((IRibbonExtensibility)_Ribbon).GetCustomUI(id);
                    if (!string.IsNullOrEmpty(xml)) _CustomUI[id] = XDocument.Parse(xml);
                }
                string onLoad = _CustomUI.Values.Select(d => (string)d.Root.Attribute("onLoad")).FirstOrDefault(n => n != null);
                if (onLoad != null) Call(onLoad, new RibbonUI());
            }
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate { AnswerWindow(); };
            timer.Start();
            int i = 1;
            // Answers given first are for the windows the add-in shows as it starts.
            while (i < args.Length && args[i] == "answer")
            {
                int end = i + 1;
                while (end < args.Length && !Commands.Contains(args[end])) end++;
                _Answers.Enqueue(args.Skip(i + 1).Take(end - i - 1).ToArray());
                i = end;
            }
            addIn.ThisAddIn_Startup(_App, EventArgs.Empty);
            Console.WriteLine("add-in started on " + args[0] + (_Ribbon == null ? " (command bars)" : " (ribbon)"));
            while (i < args.Length)
            {
                int end = i + 1;
                while (end < args.Length && !Commands.Contains(args[end])) end++;
                Run(args[i], args.Skip(i + 1).Take(end - i - 1).ToArray());
                i = end;
            }
            addIn.ThisAddIn_Shutdown(_App, EventArgs.Empty);
            _App.Save(args[0]);
            Console.WriteLine("add-in stopped, mailbox saved");
            return 0;
        }

        static void Run(string command, string[] a)
        {
            int shown = _App.DisplayedItems.Count;
            try
            {
                switch (command)
                {
                    case "wait":
                        DateTime until = DateTime.Now.AddSeconds(int.Parse(a[0]));
                        while (DateTime.Now < until) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                        break;
                    case "click": Click(a[0], a.Skip(1).ToArray()); break;
                    case "bar": Bar(a[0], a.Skip(1).ToArray()); break;
                    case "send": Send(a[0], a.Length > 1 ? a[1] : string.Empty); break;
                    case "receive": Receive(a[0], a[1]); break;
                    case "answer": _Answers.Enqueue(a); break;
                    default: Console.Error.WriteLine("unknown command " + command); break;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(command + " failed: " + ex.GetType().Name + ": " + ex.Message);
            }
            foreach (OutlookItem item in _App.DisplayedItems.Skip(shown))
                Console.WriteLine("opened " + item.MessageClass + " \"" + item.Subject + "\"");
        }

        /// <summary>Finds the control by tag in the ribbons, builds its context and calls its onAction.</summary>
        static void Click(string tag, string[] target)
        {
            string[] parts = tag.Split(new[] { ':' }, 2);
            foreach (KeyValuePair<string, XDocument> ui in _CustomUI)
            {
                XElement element = ui.Value.Descendants().FirstOrDefault(e => (string)e.Attribute("tag") == parts[0]);
                if (element == null) continue;
                var control = new RibbonControl { Id = (string)element.Attribute("id"), Tag = parts[0], Context = Context(ui.Key, element, target) };
                if (!Usable(element, control)) return;
                if (parts.Length == 2)
                {
                    XDocument menu = XDocument.Parse((string)Call((string)element.Attribute("getContent"), control));
                    element = menu.Descendants().FirstOrDefault(e => (string)e.Attribute("tag") == parts[1]);
                    if (element == null) { Console.WriteLine("the menu " + parts[0] + " has no " + parts[1] + "; it has: " + string.Join(", ", menu.Descendants().Select(e => (string)e.Attribute("tag")).Where(t => t != null))); return; }
                    control = new RibbonControl { Id = (string)element.Attribute("id"), Tag = parts[1], Context = control.Context };
                    if (!Usable(element, control)) return;
                }
                Console.WriteLine("click " + tag + " -> " + (string)element.Attribute("onAction"));
                Call((string)element.Attribute("onAction"), control);
                return;
            }
            Console.WriteLine("no ribbon control has the tag " + tag);
        }

        /// <summary>Explorer tabs act on the explorer's selection, context menus on the selection or folder, item ribbons on the open item.</summary>
        static object Context(string ribbonId, XElement element, string[] target)
        {
            Explorer explorer = _App.ActiveExplorer();
            if (target.Length == 2 && target[0] == "folder")
                return _App.Session.GetFolderFromID(target[1]);
            List<object> items = target.Select(id => _App.Session.GetItemFromID(id)).ToList();
            if (ribbonId != "Microsoft.Outlook.Explorer")
                return new Inspector(items.Single());
            // The user opens the items' folder and selects them.
            if (items.Count > 0) explorer.SelectFolder(((OutlookItem)items[0]).Folder);
            explorer.SelectedItems.AddRange(items);
            return element.Ancestors().Any(e => e.Name.LocalName == "contextMenu") ? (object)explorer.Selection : explorer;
        }

        static bool Usable(XElement element, RibbonControl control)
        {
            string getVisible = (string)element.Attribute("getVisible"), getEnabled = (string)element.Attribute("getEnabled");
            if (getVisible != null && !(bool)Call(getVisible, control)) { Console.WriteLine(control.Tag + " is hidden"); return false; }
            if (getEnabled != null && !(bool)Call(getEnabled, control)) { Console.WriteLine(control.Tag + " is disabled"); return false; }
            return true;
        }

        /// <summary>A callback, as Office calls it: an exception it raises is reported, not passed on.</summary>
        static object Call(string callback, object argument)
        {
            try
            {
                return _Ribbon.GetType().GetMethod(callback).Invoke(_Ribbon, new[] { argument });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Console.WriteLine("the add-in's " + callback + " failed: " + ex.InnerException.GetType().Name + ": " + ex.InnerException.Message);
                return false;
            }
        }

        /// <summary>A command-bar button of the explorer's toolbars, or of the context menu of the items or folder.</summary>
        static void Bar(string tag, string[] target)
        {
            Explorer explorer = _App.ActiveExplorer();
            IEnumerable<CommandBar> bars = explorer.CommandBars.Cast<CommandBar>();
            if (target.Length == 2 && target[0] == "folder")
                bars = new[] { _App.ShowFolderContextMenu(_App.Session.GetFolderFromID(target[1])) };
            else if (target.Length > 0)
            {
                // The user opens the items' folder, selects them and right-clicks: the toolbar or the context menu.
                List<OutlookItem> items = target.Select(id => (OutlookItem)_App.Session.GetItemFromID(id)).ToList();
                explorer.SelectFolder(items[0].Folder);
                explorer.SelectedItems.AddRange(items);
                bars = bars.Concat(new[] { _App.ShowItemContextMenu(explorer.Selection) }).ToList();
            }
            CommandBarButton button = bars.Select(b => b.FindControl(MsoControlType.msoControlButton, null, tag, null, true)).OfType<CommandBarButton>().FirstOrDefault();
            if (button == null) { Console.WriteLine("no command-bar button has the tag " + tag); return; }
            Console.WriteLine("bar " + tag + (button.Execute() ? " clicked" : " is hidden or disabled"));
        }

        static void Send(string subject, string to)
        {
            MailItem mail = _App.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts).ItemList.OfType<MailItem>().FirstOrDefault(m => m.Subject == subject)
                            ?? (MailItem)_App.CreateItem(OlItemType.olMailItem);
            mail.Subject = subject;
            mail.To = to;
            Console.WriteLine("send \"" + subject + "\" " + (_App.Send(mail) ? "sent" : "cancelled"));
        }

        static void Receive(string subject, string from)
        {
            var mail = new MailItem { Subject = subject, SenderName = from, SenderEmailAddress = from, SentOn = DateTime.Now, To = _App.Session.DefaultStore.DisplayName };
            _App.DeliverNewMail(mail);
            Console.WriteLine("received \"" + subject + "\" " + mail.EntryID + (string.IsNullOrEmpty(mail.Categories) ? "" : ", category " + mail.Categories));
        }

        /// <summary>Hands the next answer to the top window's message loop: Mono fires no tick while a tick's handler
        /// runs, so a window opened by a button pressed within a tick (its modal loop inside the tick) would never be answered.</summary>
        static void AnswerWindow()
        {
            if (_Answers.Count == 0 || TopWindow == null || _Answering) return;
            _Answering = true;
            TopWindow.BeginInvoke((MethodInvoker)Answer);
        }

        static Form TopWindow { get { return System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible); } }

        /// <summary>Fills NAME=VALUE fields, then presses the button, or split-button / tool-strip menu item, of that text or
        /// name, as a user would: the tab page holding each control is selected first, a disabled button is waited for.</summary>
        static void Answer()
        {
            _Answering = false;
            Form form = TopWindow;
            if (form == null) return;
            string[] answer = _Answers.Peek();
            try
            {
                foreach (string field in answer.Skip(1))
                {
                    string[] nv = field.Split(new[] { '=' }, 2);
                    DataGridView grid = All(form).OfType<DataGridView>().FirstOrDefault(g => g.Columns.Contains(nv[0]));
                    if (grid != null) { Pick(grid, nv[0], nv[1]); continue; }
                    Control c = SelectTab(form.Controls.Find(nv[0], true).Single());
                    if (c is CheckBox box) box.Checked = bool.Parse(nv[1]);
                    else if (c is RadioButton radio) { if (bool.Parse(nv[1])) radio.PerformClick(); }
                    else if (c is MonthCalendar cal) cal.SetDate(DateTime.Parse(nv[1]));
                    else if (c is DateTimePicker picker) picker.Value = DateTime.Parse(nv[1]);
                    else if (c is ComboBox combo) combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == nv[1]);
                    else if (c is TreeView tree) tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == nv[1] || n.FullPath == nv[1]);
                    else if (c is CheckedListBox list) for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, nv[1].Split(',').Contains(list.GetItemText(list.Items[i])));
                    else if (c is ListView view) foreach (ListViewItem item in view.Items) item.Checked = nv[1].Split(',').Contains(item.Text);
                    else c.Text = nv[1];
                }
                Control button = SelectTab(All(form).First(b => b is Button && (b.Text == answer[0] || b.Name == answer[0]) || MenuItem(b, answer[0]) != null));
                if (!button.Enabled) return;
                _Answers.Dequeue();
                Console.WriteLine("window \"" + form.Text + "\"" + string.Concat(form.Controls.Find("lblMessage", false).Select(m => " (" + m.Text + ")")) + ": " + answer[0]);
                if (MenuItem(button, answer[0]) is ToolStripItem menuItem) menuItem.PerformClick();
                else ((Button)button).PerformClick();
            }
            catch (System.Exception ex)
            {
                if (_Answers.Count > 0 && _Answers.Peek() == answer) _Answers.Dequeue();
                Console.WriteLine("answer " + answer[0] + " failed in window \"" + form.Text + "\": " + ex.GetType().Name + ": " + ex.Message);
            }
        }

        /// <summary>Clicks the column's cell in each row, the last first (a pick may reload the grid without its row), and
        /// in the list that opens clicks the item with that text (a category by its name, as the list draws it).</summary>
        static void Pick(DataGridView grid, string column, string text)
        {
            for (int row = grid.Rows.Count - 1; row >= 0; row--)
            {
                Console.WriteLine("row \"" + string.Join(" | ", grid.Rows[row].Cells.Cast<DataGridViewCell>().Where(c => c.Visible && c.FormattedValue.ToString() != "")
                    .OrderBy(c => c.OwningColumn.DisplayIndex).Select(c => c.FormattedValue)) + "\": " + column + "=" + text);
                Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns[column].Index, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                ListBox list = All(TopWindow).OfType<ListBox>().Single();
                list.SelectedItem = list.Items.Cast<object>().First(i => (i is TorleRen.Common.InternalCategory category ? category.Name : list.GetItemText(i)) == text);
                Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            }
        }

        /// <summary>A mouse event, as the window system hands it to the control.</summary>
        static void Raise(Control control, string handler, EventArgs e)
        {
            control.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>Selects the tab pages that hold the control, as a user clicks their tabs.</summary>
        static Control SelectTab(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            return control;
        }

        static ToolStripItem MenuItem(Control c, string name)
        {
            return (c as ToolStrip ?? c.ContextMenuStrip)?.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == name || i.Name == name);
        }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control g in All(c)) yield return g;
            }
        }
    }
}
