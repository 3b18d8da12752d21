// Stands in for the maker's base of a view list (Lanlavik.Windows.Data.ListViewBase<TView>): the collection of item views
// that ListView<TView> is, which a screen may handle as such (to empty it before refilling it).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Data
{
    public abstract partial class ListViewBase<TView> : ObservableCollection<TView>
    {
        protected ListViewBase() { }

        protected ListViewBase(IEnumerable<TView> views) : base(views) { }
    }
}
