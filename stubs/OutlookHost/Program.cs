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
//   answer BUTTON [NAME=VALUE...]       in the next window that opens, fill the fields, press BUTTON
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
        static readonly string[] Commands = { "wait", "click", "bar", "send", "answer" };
        static readonly string[] RibbonIds = { "Microsoft.Outlook.Explorer", "Microsoft.Outlook.Mail.Read", "Microsoft.Outlook.Appointment", "Microsoft.Outlook.Mail.Compose" };
        static Application _App;
        static object _Ribbon;
        static readonly Dictionary<string, XDocument> _CustomUI = new Dictionary<string, XDocument>();
        static readonly Queue<string[]> _Answers = new Queue<string[]>();
        static readonly HashSet<Form> _Answered = new HashSet<Form>();

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OutlookHost.exe <mailbox.json> [COMMAND ARGS...]... (wait, click, bar, send, answer)");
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

        /// <summary>Answers the next window that shows: fills NAME=VALUE fields, then presses the button of that text or name.</summary>
        static void AnswerWindow()
        {
            if (_Answers.Count == 0) return;
            Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !_Answered.Contains(f));
            if (form == null) return;
            _Answered.Add(form);
            string[] answer = _Answers.Dequeue();
            foreach (string field in answer.Skip(1))
            {
                string[] nv = field.Split(new[] { '=' }, 2);
                Control c = form.Controls.Find(nv[0], true).Single();
                if (c is CheckBox box) box.Checked = bool.Parse(nv[1]);
                else if (c is MonthCalendar cal) cal.SetDate(DateTime.Parse(nv[1]));
                else if (c is DateTimePicker picker) picker.Value = DateTime.Parse(nv[1]);
                else if (c is ComboBox combo) combo.SelectedItem = combo.Items.Cast<object>().First(o => o.ToString() == nv[1]);
                else c.Text = nv[1];
            }
            Console.WriteLine("window \"" + form.Text + "\": " + answer[0]);
            Button button = All(form).OfType<Button>().First(b => b.Text == answer[0] || b.Name == answer[0]);
            button.PerformClick();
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
