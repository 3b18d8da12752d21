// Stands in for more of the maker's item module (Lanlavik.Windows.Data.UIItemModule): the entity it edits
// (UpdatingEntity.CurrentItem), read when the module saves it.
namespace Lanlavik.Windows.Data
{
    public partial class ItemOfEntity<TEntity>
    {
        /// <summary>The entity edited.</summary>
        public TEntity CurrentItem { get; internal set; }
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>The item the module edits: the entity of its current view.</summary>
        public ItemOfEntity<TEntity> UpdatingEntity
        {
            get { return new ItemOfEntity<TEntity> { CurrentItem = CurrentEntity }; }
        }
    }
}
