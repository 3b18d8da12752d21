// Stands in for more of the maker's item module (Lanlavik.Windows.Data.UIItemModule): the entity it edits
// (UpdatingEntity.CurrentItem), read by the settings modules when they check or save what is being edited.
namespace Lanlavik.Windows.Data
{
    public partial class ItemOfEntity<TEntity>
    {
        /// <summary>The entity being edited.</summary>
        public TEntity CurrentItem { get; internal set; }
    }

    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>What the module edits: its current entity.</summary>
        public ItemOfEntity<TEntity> UpdatingEntity
        {
            get { return new ItemOfEntity<TEntity> { CurrentItem = CurrentEntity }; }
        }
    }
}
