// Stands in for more of the maker's list view (Lanlavik.Windows.Data.ListView<TView>): whether it holds no item.
namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>True when the list holds no item.</summary>
        public bool IsEmpty { get { return Count == 0; } }
    }
}
