// Stands in for the maker's view layer (Lanlavik.Windows.Data.ListView's grouping): a list view's groups and
// group descriptions are those of its default collection view, which the bound controls show.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public ReadOnlyObservableCollection<object> Groups { get { return CollectionViewSource.GetDefaultView(this).Groups; } }

        public ObservableCollection<GroupDescription> GroupDescriptions { get { return CollectionViewSource.GetDefaultView(this).GroupDescriptions; } }
    }
}
