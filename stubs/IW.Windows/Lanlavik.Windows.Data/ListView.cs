// Stands in for more of the maker's list view (Lanlavik.Windows.Data.ListView<TView>) and entity view: whether an item
// of the list is being edited, the end of those edits and whether a view holds its entity yet.
using System;
using System.Linq;
using System.Windows.Data;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>True while an item of the list is being edited.</summary>
        public bool IsEditing
        {
            get { return this.OfType<OwnedEditableObjectBase>().Any(v => v.IsEditing); }
        }

        /// <summary>Ends the edit of every item being edited.</summary>
        public void EndEdit()
        {
            foreach (var vue in this.OfType<OwnedEditableObjectBase>().Where(v => v.IsEditing).ToList())
            {
                vue.EndEdit();
            }
        }
    }

    public partial class EntityViewBase<TEntity>
    {
        /// <summary>True once the view holds its entity (its Initialized has been raised).</summary>
        public bool IsInitialized
        {
            get { return Entity != null; }
        }
    }
}
