using System.Drawing;
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    /// <summary>
    /// The shapes and styles of InlookButton.
    /// </summary>
    public class InlookButtonEnums
    {
        public enum BtnShape
        {
            Rectangle
        }

        public enum Style
        {
            NotSelected
        }
    }

    /// <summary>
    /// The button of the add-in's windows. A rectangle that is not selected, with its image at
    /// AdjustImageLocation, is a plain button.
    /// </summary>
    public class InlookButton : Button
    {
        private Point _AdjustImageLocation = new Point(0, 0);
        private InlookButtonEnums.BtnShape _BtnShape = InlookButtonEnums.BtnShape.Rectangle;
        private InlookButtonEnums.Style _BtnStyle = InlookButtonEnums.Style.NotSelected;

        public Point AdjustImageLocation
        {
            get { return _AdjustImageLocation; }
            set { _AdjustImageLocation = value; }
        }

        public InlookButtonEnums.BtnShape BtnShape
        {
            get { return _BtnShape; }
            set { _BtnShape = value; }
        }

        public InlookButtonEnums.Style BtnStyle
        {
            get { return _BtnStyle; }
            set { _BtnStyle = value; }
        }
    }
}
