// Stands in for the maker's insertion of a new item at a position of a list view (ListView<TView>.Insert(index)), as a
// grid's "insert line" does: a new item is built as Add builds it, then placed at that position (at the end past it).
namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public TView Insert(int index)
        {
            if (NewItem == null) throw new System.NotSupportedException("This list view builds no new item.");
            if (PreviewAdd != null && !PreviewAdd()) return default(TView);
            var view = NewItem();
            if (PreviewInsert != null && !PreviewInsert(view)) return default(TView);
            if (index < 0 || index > Count) index = Count;
            Insert(index, view);
            if (ItemAdded != null) ItemAdded(view);
            return view;
        }
    }
}
