/*
 * Pairs a display string with an arbitrary value for a combo box: ToString returns the text shown,
 * and ComboValue returns the stored object.
 */
using System.Windows.Forms;

namespace TorleRen.Client.Controls
{
    internal class ComboItemWithValue
    {
        private string _text;
        private object _value;

        public ComboItemWithValue(string text, object value)
        {
            _text = text;
            _value = value;
        }

        public object ComboValue
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
