// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.IsModified): a list is modified when one of
// its items was added or changed.
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public bool IsModified
        {
            get { return this.OfType<OwnedEditableObjectBase>().Any(v => v.EditState == EditState.Added || v.EditState == EditState.Edited); }
        }
    }
}
