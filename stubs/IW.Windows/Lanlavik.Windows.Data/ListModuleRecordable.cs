// Stands in for the maker's list module (Lanlavik.Windows.Data.UIListModule): whether it has something to
// record (a save writes only then): it is not read-only and some entity was added, changed or removed.
using System.Linq;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIListModule<TEntity, TView>
    {
        public bool IsRecordable
        {
            get { return !IsReadOnly && (AddedEntities.Any() || ModifiedEntities.Any() || DeletedEntities.Any()); }
        }
    }
}
