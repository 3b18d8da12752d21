// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>): where the list stands in its edit (the
// state of its items: an item being added, else one being edited, else one added, else one changed), and an entity added
// as an item view while the list's current item stays where it was.
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public EditState EditState
        {
            get
            {
                var etats = this.OfType<OwnedEditableObjectBase>().Select(v => v.EditState).ToList();
                foreach (var etat in new[] { EditState.Adding, EditState.Editing, EditState.Added, EditState.Edited })
                {
                    if (etats.Contains(etat)) return etat;
                }
                return EditState.None;
            }
        }

        public void AddEntityWithoutMove<TEntity>(TEntity entity)
        {
            AddRangeEntityWithoutMove(new[] { entity }, 0);
        }
    }
}
