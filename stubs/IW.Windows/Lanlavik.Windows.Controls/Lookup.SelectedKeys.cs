// Stands in for the maker's lookup (Lanlavik.Windows.Controls.Lookup.SelectedKeys): the keys of the items chosen in a
// multi-selection lookup, bound two-way to the screen's list of ids.
using System.Collections;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public partial class Lookup
    {
        public static readonly DependencyProperty SelectedKeysProperty = DependencyProperty.Register("SelectedKeys", typeof(IList), typeof(Lookup),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public IList SelectedKeys
        {
            get { return (IList)GetValue(SelectedKeysProperty); }
            set { SetValue(SelectedKeysProperty, value); }
        }
    }
}
