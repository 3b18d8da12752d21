// Stands in for the maker's hook of a view's edit (Lanlavik.Windows.Data.Internal.ViewBase.BeginEditInternal): run when the
// view enters its edit, with the state it entered (Adding or Editing); a module adds what the edit means for it.
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        protected virtual void BeginEditInternal(EditState state) { }
    }
}
