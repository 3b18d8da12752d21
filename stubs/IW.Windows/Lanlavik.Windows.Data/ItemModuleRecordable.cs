// Stands in for the maker's item module (Lanlavik.Windows.Data.UIItemModule): whether it has something to record (a
// save writes only then): it is not read-only and its current item is being edited or was changed.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        public bool IsRecordable
        {
            get { return !IsReadOnly && (IsEditing || IsModified); }
        }
    }
}
