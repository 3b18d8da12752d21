// Stand-in for the maker's list-view totals (ListView<TView>.RemoveDataTotal): the list forgets its declared sums, so that
// they can be declared again (HasDataTotal is false until then).
namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public void RemoveDataTotal()
        {
            _dataTotal = null;
        }
    }
}
