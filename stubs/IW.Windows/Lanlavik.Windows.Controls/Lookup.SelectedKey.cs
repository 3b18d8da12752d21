// Stands in for the maker's lookup (Lanlavik.Windows.Controls.Lookup.SelectedKey): the key of the item chosen in a
// single-selection lookup, bound two-way to the screen's id.
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup
    {
        public static readonly DependencyProperty SelectedKeyProperty = DependencyProperty.Register("SelectedKey", typeof(object), typeof(Lookup),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object SelectedKey
        {
            get { return GetValue(SelectedKeyProperty); }
            set { SetValue(SelectedKeyProperty, value); }
        }
    }
}
