/*
 * Shows an eight-image feature wizard in a pager that slides and zooms between pages over 750
 * milliseconds. The left and right buttons move PagerViewModel's selection, and every navigation,
 * including mouse-up on the image list, raises OnSelectedIndexChanged with SelectedIndex plus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using TorleRen.WPFClient.TransitionControl;

namespace TorleRen.WPFClient
{
    /// <summary>
    /// Interaction logic for ImageTransition.xaml
    /// </summary>
    public partial class ImageTransition : UserControl

    {
        /// <summary>
        /// Listeners get SelectedIndex plus one, matching the page names 1 to 8.
        /// </summary>
        public delegate void SelectedIndexDel(int currentIndex);
        public event SelectedIndexDel OnSelectedIndexChanged;
        PagerViewModel pagerViewModel;
        public ImageTransition()
        {
            this.InitializeComponent();
            pagerViewModel = new PagerViewModel();
            pagerViewModel.Pages = LoadPages();
            Pager.DataContext = pagerViewModel;
            TransitionControl.Transition = new Telerik.Windows.Controls.TransitionEffects.SlideAndZoomTransition();
            TransitionControl.Duration = new TimeSpan(0, 0, 0, 0, 750);
        }
        private IEnumerable<PageViewModel> LoadPages()
        {
            // The query is deferred, so each enumeration of Pages builds new page objects and
            // images.
            return Enumerable.Range(1, 8).Select(i => PageViewModelFromIndex(i));
        }
        private static PageViewModel PageViewModelFromIndex(int i)
        {
            // Relative pack URI into the TorleRen.WPFClient assembly; page 1 maps to
            // WizardFeatureContent1.png.
            return new PageViewModel { Name = i.ToString(), Image = new BitmapImage(new Uri(string.Format("/TorleRen.WPFClient;component/Images/WizardFeatureContent{0}.png", i), UriKind.Relative)) };
        }

        private void ButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            // The selection changes first, so the event reports the new position.
            pagerViewModel.SelectPrev();
            if (OnSelectedIndexChanged != null) {
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex+1);
            }

        }


        private void ButtonRight_Click(object sender, RoutedEventArgs e)
        {
            pagerViewModel.SelectNext();
            if (OnSelectedIndexChanged != null) {
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex+1);
            }

        }

        /// <summary>
        /// Reports the current selection without moving it, so listeners also hear about list
        /// clicks.
        /// </summary>
        private void ImagesList_MouseUp(object sender, MouseButtonEventArgs e) {
            if (OnSelectedIndexChanged != null) {
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex + 1);
            }
        }
    }
}
