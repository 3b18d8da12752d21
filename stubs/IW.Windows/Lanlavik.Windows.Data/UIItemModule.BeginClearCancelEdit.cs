// Stands in for the maker's hook of an item module (Lanlavik.Windows.Data.UIItemModule.BeginClearCancelEdit): called
// when the module starts cancelling the edit of its current item, before the item's changes are put back, so that a
// module can mark what follows (for instance as a load rather than a user's edit).
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        protected virtual void BeginClearCancelEdit() { }
    }
}
