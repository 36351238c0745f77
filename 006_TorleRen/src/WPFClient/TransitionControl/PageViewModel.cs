/*
 * Holds one page of a pager: the image it shows and a name, both freely settable with no checks.
 */
using System.Windows.Media;

namespace TorleRen.WPFClient.TransitionControl
{
    public class PageViewModel
    {
        private ImageSource image;

        public ImageSource Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        /// <summary>
        /// The image guide sets this to the page number as text, for example "3".
        /// </summary>
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
    }
}
