// Stands in for the maker's master/detail display (Lanlavik.Windows.Controls.DisplayDataControl.MasterVisibility):
// whether the master part (the first child, the list of the master table) is shown.
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public partial class DisplayDataControl
    {
        private Visibility _masterVisibility = Visibility.Visible;

        /// <summary>The visibility of the master part (the first child); the detail fills the rest.</summary>
        public Visibility MasterVisibility
        {
            get { return _masterVisibility; }
            set
            {
                _masterVisibility = value;
                if (_panel.Children.Count > 0)
                {
                    _panel.Children[0].Visibility = value;
                }
            }
        }
    }
}
