/*
 * Runs a four-page image guide. The constructor builds page view models for images 1 to 4, binds
 * them through a pager view model to the Pager element, and sets a 750 ms slide-and-zoom
 * transition. The left and right buttons move the pager's selection, and all three handlers raise
 * OnSelectedIndexChanged with the selection plus one. The pager view model is the selection state
 * shared by those handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace TorleRen.WPFClient.FeatureGuides
{
    public partial class PrioritiesImageTransition : UserControl
    {
        private TransitionControl.PagerViewModel pagerViewModel;

        public delegate void SelectedIndexDel(int currentIndex);
        public event SelectedIndexDel OnSelectedIndexChanged;


        public PrioritiesImageTransition()
        {
            this.InitializeComponent();
            pagerViewModel = new TransitionControl.PagerViewModel();
            // The range is evaluated lazily, so each enumeration of Pages creates new BitmapImage
            // objects.
            pagerViewModel.Pages = LoadPages();
            this.Pager.DataContext = pagerViewModel;
            this.TransitionControl.Transition = new Telerik.Windows.Controls.TransitionEffects.SlideAndZoomTransition();
            this.TransitionControl.Duration = new TimeSpan(0, 0, 0, 0, 750);
        }

        private IEnumerable<TransitionControl.PageViewModel> LoadPages()
        {
            return Enumerable.Range(1, 4).Select(PageViewModelFromIndex);
        }

        private static TransitionControl.PageViewModel PageViewModelFromIndex(int i)
        {
            // For i = 2 the relative pack URI points at Images/AutoPriorityGuid2.png inside the
            // TorleRen.WPFClient assembly.
            return new TransitionControl.PageViewModel()
            {
                Name = i.ToString(),
                Image = new BitmapImage(new Uri(string.Format("/TorleRen.WPFClient;component/Images/AutoPriorityGuid{0}.png", i), UriKind.Relative))
            };
        }

        private void ButtonLeft_Click(object sender, RoutedEventArgs e)
        {
            this.pagerViewModel.SelectPrev();
            // The null check skips the call when nobody has subscribed, because invoking a null
            // event would throw.
            if (OnSelectedIndexChanged != null)
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex + 1);
        }

        private void ButtonRight_Click(object sender, RoutedEventArgs e)
        {
            this.pagerViewModel.SelectNext();
            if (OnSelectedIndexChanged != null)
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex + 1);
        }

        /// <summary>
        /// Changes no selection itself; it only reports the index the pager view model holds at
        /// mouse-up.
        /// </summary>
        private void ImagesList_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (OnSelectedIndexChanged != null)
                OnSelectedIndexChanged(pagerViewModel.SelectedIndex + 1);
        }
    }
}
