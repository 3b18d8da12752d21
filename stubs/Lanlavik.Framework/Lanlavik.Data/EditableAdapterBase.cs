// Stand-in for the maker's framework (Lanlavik.Data.EditableAdapterBase): the editable adapter over an entity that the
// screens' views are; a module reads through it the entity being edited (UpdatingEntity).
namespace Lanlavik.Data
{
    public abstract class EditableAdapterBase<TEntity> where TEntity : class
    {
        /// <summary>The entity being edited.</summary>
        public TEntity UpdatingEntity
        {
            get { return EntiteEnEdition; }
        }

        /// <summary>The entity that the adapter edits (read by the customer and supplier lookups for the code they show).</summary>
        public TEntity Entity
        {
            get { return EntiteEnEdition; }
        }

        /// <summary>The entity that the adapter edits; an adapter that edits none of its own gives none.</summary>
        protected virtual TEntity EntiteEnEdition
        {
            get { return null; }
        }
    }
}
