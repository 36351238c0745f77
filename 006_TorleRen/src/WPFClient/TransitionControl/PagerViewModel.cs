/*
 * Tracks which page of a bound collection is selected. Assigning Pages recomputes Count as the
 * last valid index. SelectNext and SelectPrev step SelectedIndex through 0 to Count, wrapping at
 * either end. Only changes to SelectedIndex raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace TorleRen.WPFClient.TransitionControl
{
    public class PagerViewModel : INotifyPropertyChanged
    {
        private int _selectedIndex;
        private int _count;
        private System.Collections.IEnumerable _pages;

        public int SelectedIndex
        { 
            get { return _selectedIndex; }
            set
            {
                // Raises no notification when the value is unchanged, so bound views only see real
                // changes.
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        public void SelectNext()
        {
            // Wraps from the last index back to the first: with Count 2, index 2 goes to 0.
            if (SelectedIndex == Count)
                SelectedIndex = 0;
            else
                ++SelectedIndex;
        }

        public void SelectPrev()
        {
            if (SelectedIndex == 0)
                SelectedIndex = Count;
            else
                --SelectedIndex;
        }

        public int Count 
        {
            get { return _count; }
            private set
            {
                _count = value;
            }
        }

        public System.Collections.IEnumerable Pages
        { 
            get { return _pages; }
            set
            {
                if (_pages != value)
                {
                    _pages = value;
                    // Count holds the highest index, not the number of pages, so three pages give
                    // Count 2.
                    Count = (from p in Pages.Cast<object>() select p).Count() - 1;
                }
            }
        }

        // INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, args);
            }
        }
    }
}
