// Stand-in for the Office command bars (Microsoft.Office.Core, office.dll) of an Outlook explorer,
// as the add-in's Outlook 2007 path uses them: named toolbars of controls that have a caption, a
// tag and a visibility. They live as long as the explorer, like Outlook's. Also the ribbon's
// interfaces (Outlook 2010: IRibbonExtensibility, IRibbonUI, IRibbonControl, IMsoContactCard),
// stdole's IPictureDisp and Word's Document, the last two as types only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoBarPosition { msoBarLeft = 0, msoBarTop = 1, msoBarRight = 2, msoBarBottom = 3, msoBarFloating = 4, msoBarPopup = 5, msoBarMenuBar = 6 }
    public enum MsoBarProtection { msoBarNoProtection = 0, msoBarNoCustomize = 1, msoBarNoResize = 2, msoBarNoMove = 4, msoBarNoChangeVisible = 8, msoBarNoChangeDock = 16, msoBarNoVerticalDock = 32, msoBarNoHorizontalDock = 64 }
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public class CommandBars : IEnumerable
    {
        /// <summary>An explorer's bars start with Outlook's own "Standard" toolbar.</summary>
        readonly List<CommandBar> _Bars = new List<CommandBar> { new CommandBar { Name = "Standard", Position = MsoBarPosition.msoBarTop, RowIndex = 1 } };

        internal static bool Given(object argument) { return argument != null && !(argument is System.Reflection.Missing); }

        /// <summary>The bar of that name; as in Office, a name no bar has throws ArgumentException.</summary>
        public CommandBar this[object Index]
        {
            get
            {
                CommandBar bar = _Bars.FirstOrDefault(b => b.Name == (string)Index);
                if (bar == null)
                    throw new ArgumentException("No command bar named " + Index);
                return bar;
            }
        }

        public CommandBar Add(object Name = null, object Position = null, object MenuBar = null, object Temporary = null)
        {
            CommandBar bar = new CommandBar { Name = (string)Name, Position = !Given(Position) ? MsoBarPosition.msoBarTop : (MsoBarPosition)Position };
            _Bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator() { return _Bars.ToList().GetEnumerator(); }
    }

    public interface IRibbonExtensibility { string GetCustomUI(string RibbonID); }
    public interface IRibbonUI { void Invalidate(); void InvalidateControl(string ControlID); }
    public interface IRibbonControl { string Id { get; } object Context { get; } string Tag { get; } }
    public enum MsoContactCardAddressType { msoContactCardAddressTypeUnknown = 0, msoContactCardAddressTypeOutlook = 1, msoContactCardAddressTypeSMTP = 2, msoContactCardAddressTypeIM = 3 }
    public interface IMsoContactCard { string Address { get; } MsoContactCardAddressType AddressType { get; } }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBar
    {
        public string Name { get; set; }
        public int RowIndex { get; set; }

        /// <summary>The first control (searching popups too when Recursive) with that tag, or null.</summary>
        public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
        {
            return Controls.Find(c => (!CommandBars.Given(Tag) || c.Tag == (string)Tag) && (!CommandBars.Given(Type) || c.Type == (MsoControlType)Type), CommandBars.Given(Recursive) && (bool)Recursive);
        }
        public MsoBarPosition Position { get; set; }
        public MsoBarProtection Protection { get; set; }
        public bool Visible { get; set; } = true;
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarControls : IEnumerable
    {
        readonly List<CommandBarControl> _Controls = new List<CommandBarControl>();

        public int Count { get { return _Controls.Count; } }

        /// <summary>One-based, as in Office.</summary>
        public CommandBarControl this[object Index] { get { return _Controls[Convert.ToInt32(Index) - 1]; } }

        /// <summary>A new visible control of the given type at the end of the bar (before the Before'th when given): a CommandBarButton or, for msoControlPopup, a CommandBarPopup.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            MsoControlType type = !CommandBars.Given(Type) ? MsoControlType.msoControlButton : (MsoControlType)Type;
            CommandBarControl control = type == MsoControlType.msoControlPopup ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            control.Type = type;
            if (CommandBars.Given(Before)) _Controls.Insert(Convert.ToInt32(Before) - 1, control);
            else _Controls.Add(control);
            control.Owner = this;
            return control;
        }

        internal int IndexOf(CommandBarControl control) { return _Controls.IndexOf(control) + 1; }

        internal CommandBarControl Find(Func<CommandBarControl, bool> match, bool recursive)
        {
            foreach (CommandBarControl c in _Controls)
            {
                if (match(c)) return c;
                CommandBarControl inner = recursive && c is CommandBarPopup popup ? popup.Controls.Find(match, true) : null;
                if (inner != null) return inner;
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return _Controls.ToList().GetEnumerator(); }
    }

    public class CommandBarControl
    {
        public MsoControlType Type { get; set; }
        public string Caption { get; set; } = string.Empty;
        public string Tag { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public string TooltipText { get; set; } = string.Empty;
        internal CommandBarControls Owner { get; set; }
        public int Index { get { return Owner == null ? 0 : Owner.IndexOf(this); } }
    }

    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }

    public class CommandBarButton : CommandBarControl
    {
        public MsoButtonStyle Style { get; set; }
        public object Picture { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>What a user's click does (stand-in only: the host's part); false when the control is hidden or disabled.</summary>
        public bool Execute()
        {
            if (!Visible || !Enabled) return false;
            bool cancel = false;
            Click?.Invoke(this, ref cancel);
            return true;
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }
}

namespace stdole
{
    public interface IPictureDisp { }
}

namespace Microsoft.Office.Interop.Word
{
    public interface Document { }
}
