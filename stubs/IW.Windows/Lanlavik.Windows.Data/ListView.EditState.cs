// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>: AddEntityWithoutMove, EditState, IsModified):
// an entity added as an item view while the list's current item stays where it was; the edit state of a list is the one
// of its items (an item added, being edited or changed makes the list so).
using System.Linq;
using System.Windows.Data;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>Adds the entity as an item view, the current item staying where it was; gives the new item view.</summary>
        public TView AddEntityWithoutMove(object entity)
        {
            var vue = CollectionViewSource.GetDefaultView(this);
            int position = vue.CurrentPosition;
            TView item = AddEntityItem != null ? AddEntityItem(entity) : System.Activator.CreateInstance<TView>();
            if (AddEntityItem == null) typeof(TView).GetProperty("Entity").SetValue(item, entity, null);
            Add(item);
            if (vue.CurrentPosition != position) vue.MoveCurrentToPosition(position);
            return item;
        }

        private EditState EtatDe(TView item)
        {
            var info = item == null ? null : item.GetType().GetProperty("EditState");
            return info == null ? EditState.None : (EditState)info.GetValue(item, null);
        }

        /// <summary>Adding or editing when one item is, else added or edited when one item was, else not edited.</summary>
        public EditState EditState
        {
            get
            {
                var etats = this.Select(EtatDe).ToList();
                foreach (var etat in new[] { EditState.Adding, EditState.Editing, EditState.Added, EditState.Edited })
                    if (etats.Contains(etat)) return etat;
                return EditState.None;
            }
        }

        /// <summary>True when an item was added or changed.</summary>
        public bool IsModified
        {
            get { return this.Select(EtatDe).Any(e => e == EditState.Added || e == EditState.Edited); }
        }
    }
}
