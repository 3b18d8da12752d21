// Stands in for the maker's UIItemModule.Entity: what an item module edits (its current entity, as UpdatingEntity gives
// it), read by the customer/supplier record for the third party it shows.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>What the module edits: its current entity.</summary>
        public ItemOfEntity<TEntity> Entity
        {
            get { return UpdatingEntity; }
        }
    }
}
