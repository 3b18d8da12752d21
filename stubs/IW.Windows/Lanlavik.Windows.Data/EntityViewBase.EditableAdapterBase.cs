// Stands in for the maker's entity view as an editable adapter (Lanlavik.Data.EditableAdapterBase): the entity it edits is
// the one it shows.
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        protected override TEntity EntiteEnEdition
        {
            get { return Entity; }
        }
    }
}
