// Stands in for the maker's UIListModule.Entity: the list a list module edits (the entities of its current views, as
// UpdatingEntity gives them), read by a module that checks a line against the other lines of its grid.
namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        /// <summary>The list the module edits: the entities of its current views.</summary>
        public ListOfEntities<TEntity> Entity
        {
            get { return UpdatingEntity; }
        }
    }
}
