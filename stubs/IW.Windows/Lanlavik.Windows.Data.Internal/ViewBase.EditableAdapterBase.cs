// Stands in for the maker's view base as the editable adapter of its entity (Lanlavik.Data.EditableAdapterBase), which a
// module casts a view to when it reads the entity being edited.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity> : Lanlavik.Data.EditableAdapterBase<TEntity> { }
}
