// Stands in for the maker's ViewBase.IsModifying (Lanlavik.Windows.Data.Internal): the view's entity is being edited.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public bool IsModifying { get { return IsEditing; } }
    }
}
