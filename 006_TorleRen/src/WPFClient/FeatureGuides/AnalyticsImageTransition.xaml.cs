/*
 * Shows a three-page image guide in a transition control with a slide-and-zoom effect, and pages
 * through it with a pager view model bound to the Pager element. The constructor builds the pages
 * and binds them. The left and right button handlers move the selection through the view model,
 * then report it through OnSelectedIndexChanged. A mouse-up on the image list reports the current
 * selection without moving it. Every reported number is SelectedIndex plus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using TorleRen.WPFClient.TransitionControl;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TransitionEffects;

namespace TorleRen.WPFClient.FeatureGuides
{
    public partial class AnalyticsImageTransition : UserControl
    {
        private PagerViewModel pagerViewModel;

        public delegate void SelectedIndexDel(int currentIndex);

        /// <summary>
        /// Raised only when at least one handler is attached. The argument is SelectedIndex plus
        /// one, so index 0 is reported as 1.
        /// </summary>
        public event SelectedIndexDel OnSelectedIndexChanged;

        public AnalyticsImageTransition()
        {
            InitializeComponent();
            pagerViewModel = new PagerViewModel();
            pagerViewModel.Pages = LoadPages();
            Pager.DataContext = pagerViewModel;
            this.TransitionControl.Transition = new SlideAndZoomTransition();
            // Each transition runs for 750 milliseconds.
            this.TransitionControl.Duration = new TimeSpan(0, 0, 0, 0, 750);
        }

        private IEnumerable<PageViewModel> LoadPages()
        {
            // Range(1, 3) yields 1, 2 and 3, one page per number. The Select is lazy, so each
            // enumeration of the result builds new page and image objects.
            return Enumerable.Range(1, 3).Select(new Func<int, PageViewModel>(PageViewModelFromIndex));
        }

        private static PageViewModel PageViewModelFromIndex(int i)
        {
            return new PageViewModel()
            {
                Name = i.ToString(),
                Image = new BitmapImage(new Uri(string.Format("/TorleRen.WPFClient;component/Images/AnalyticsFeatureGuide{0}.png", i), UriKind.Relative))
            };
        }

        private void ButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            pagerViewModel.SelectPrev();
            if (OnSelectedIndexChanged != null)
            {
                OnSelectedIndexChanged.Invoke(pagerViewModel.SelectedIndex+1);
            }
           
        }

        private void ButtonRight_Click(object sender, RoutedEventArgs e)
        {
            pagerViewModel.SelectNext();
            if (OnSelectedIndexChanged != null)
            {
                OnSelectedIndexChanged.Invoke(pagerViewModel.SelectedIndex + 1);
            }
        }

        private void ImagesList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (OnSelectedIndexChanged != null)
            {
                OnSelectedIndexChanged.Invoke(pagerViewModel.SelectedIndex + 1);
            }
            
        }
    }
}
