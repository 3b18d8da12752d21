// Stands in for the maker's external lookup module (Lanlavik.Windows.Lookups.ExternalLookupModule): a lookup whose
// list is shown outside the GC (the module's Show opens it and gives the chosen keys back through AddSelection); the
// module's items are the entities of the chosen keys, shown by the module's EntityToText, and a typed text is read
// through its TextToEntity.
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
    public abstract partial class ExternalLookupModule<TSelf, TEntity, TKey, TParams>
        : UICustomLookupModule<TSelf, TEntity, TKey, TParams>
        where TEntity : class where TParams : class, new()
    {
        private readonly List<TKey> _selection = new List<TKey>();

        /// <summary>Opens the outside list; true when the user chose (the choice is given through AddSelection).</summary>
        protected abstract bool Show();

        /// <summary>The text shown for an entity.</summary>
        protected abstract string EntityToText(TEntity entity);

        /// <summary>The entity of a typed text; none by default.</summary>
        protected virtual TEntity TextToEntity(string text) { return null; }

        /// <summary>Adds a key chosen in the outside list.</summary>
        protected void AddSelection(TKey key)
        {
            _selection.Add(key);
        }

        /// <summary>Shows the outside list; once the user has chosen, the chosen keys' entities become the items, all selected.</summary>
        public bool ShowList()
        {
            _selection.Clear();
            if (!Show())
            {
                return false;
            }
            LoadItems();
            foreach (var view in Items)
            {
                view.IsSelected = true;
            }
            SelectedItem = Items.FirstOrDefault();
            return true;
        }

        protected override IEnumerable<TEntity> LoadEntities()
        {
            return _selection.Select(KeyToEntity).Where(e => e != null).ToList();
        }

        protected override string ViewToText(EntityViewBase<TEntity> view)
        {
            return view == null || view.Entity == null ? string.Empty : EntityToText(view.Entity);
        }

        protected override TEntity UnknownValueToNewEntity(string text)
        {
            return TextToEntity(text);
        }
    }
}
