// Stands in for members of the maker's module layer (Lanlavik.Windows.Data, Lanlavik.Windows.Lookups.Internal) that the till
// screens call: an item module's manager moved onto a given entity, and a lookup's reload on demand.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        public partial class ItemModuleManager
        {
            /// <summary>Makes the entity the module's current item.</summary>
            public void MoveCurrentTo(TEntity entity)
            {
                ((UIItemModule<TEntity, TView>)Owner).CurrentEntity = entity;
            }
        }
    }
}

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        /// <summary>Loads the items again; this stand-in keeps no items between loads, so every call reloads them all
        /// (the callers pass no loading context).</summary>
        public void LoadItems(bool rechargerTout, object contexte)
        {
            LoadItems();
        }
    }
}
