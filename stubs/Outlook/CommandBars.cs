// Stand-in for the Office command bars (Microsoft.Office.Core, office.dll) of an Outlook explorer,
// as the add-in's Outlook 2007 path uses them: named toolbars of controls that have a caption, a
// tag and a visibility. They live as long as the explorer, like Outlook's.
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
        readonly List<CommandBar> _Bars = new List<CommandBar>();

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
            CommandBar bar = new CommandBar { Name = (string)Name, Position = Position == null ? MsoBarPosition.msoBarTop : (MsoBarPosition)Position };
            _Bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator() { return _Bars.ToList().GetEnumerator(); }
    }

    public class CommandBar
    {
        public string Name { get; set; }
        public MsoBarPosition Position { get; set; }
        public MsoBarProtection Protection { get; set; }
        public bool Visible { get; set; } = true;
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarControls : IEnumerable
    {
        readonly List<CommandBarControl> _Controls = new List<CommandBarControl>();

        public int Count { get { return _Controls.Count; } }

        /// <summary>A new visible control of the given type at the end of the bar.</summary>
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            CommandBarControl control = new CommandBarControl { Type = Type == null ? MsoControlType.msoControlButton : (MsoControlType)Type };
            _Controls.Add(control);
            return control;
        }

        public IEnumerator GetEnumerator() { return _Controls.ToList().GetEnumerator(); }
    }

    public class CommandBarControl
    {
        public MsoControlType Type { get; set; }
        public string Caption { get; set; } = string.Empty;
        public string Tag { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
    }
}
