// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.CanDeferredIndexing): whether the list may
// index its items later than they are added (the agenda turns it off, so that its appointments are found at once).
namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        private bool _canDeferredIndexing = true;

        public bool CanDeferredIndexing
        {
            get { return _canDeferredIndexing; }
            set { _canDeferredIndexing = value; }
        }
    }
}
