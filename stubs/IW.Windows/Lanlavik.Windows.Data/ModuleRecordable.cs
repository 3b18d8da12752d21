// Stands in for the maker's module as its views see it (Lanlavik.Windows.Data.IUIModule): an editable object that says
// whether it has something to record (item and list modules: see ItemModuleRecordable and ListModuleRecordable; a
// custom module while its entity is being edited or was changed; a lookup records nothing).
namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule : Lanlavik.Data.IEditableObject { }

    public partial class UICustomModule<TEntity>
    {
        public bool IsRecordable
        {
            get { return IsEditing || IsModified; }
        }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        bool Lanlavik.Data.IEditableObject.IsRecordable
        {
            get { return false; }
        }
    }
}
