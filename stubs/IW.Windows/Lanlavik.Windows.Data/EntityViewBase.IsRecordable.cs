// Stands in for the maker's EntityViewBase.IsRecordable: whether a view of an entity has something to record (a save of
// it writes only then): its entity is being edited or was added or changed.
namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public bool IsRecordable
        {
            get { return IsEditing || IsModified; }
        }
    }
}
