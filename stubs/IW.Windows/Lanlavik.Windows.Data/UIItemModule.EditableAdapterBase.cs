// Stands in for the maker's item and list modules as editable adapters (Lanlavik.Data.EditableAdapterBase): what they edit is
// their UpdatingEntity (the current entity, or the list of their lines).
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        protected override ItemOfEntity<TEntity> EntiteEnEdition
        {
            get { return UpdatingEntity; }
        }
    }

    public abstract partial class UIListModule<TEntity, TView>
    {
        protected override ListOfEntities<TEntity> EntiteEnEdition
        {
            get { return UpdatingEntity; }
        }
    }
}
