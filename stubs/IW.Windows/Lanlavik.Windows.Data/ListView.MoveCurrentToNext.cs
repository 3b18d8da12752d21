// Stands in for more of the maker's list view (Lanlavik.Windows.Data.ListView<TView>): moves of the current item to the
// next, previous or last item of its default collection view (which the bound controls follow), a view of an entity
// inserted at a position, and the validation of the items being edited in the current UI culture.
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public bool MoveCurrentToNext() { return CollectionViewSource.GetDefaultView(this).MoveCurrentToNext(); }

        public bool MoveCurrentToPrevious() { return CollectionViewSource.GetDefaultView(this).MoveCurrentToPrevious(); }

        public bool MoveCurrentToLast() { return CollectionViewSource.GetDefaultView(this).MoveCurrentToLast(); }

        /// <summary>Inserts a view of the entity at this index of the list.</summary>
        public void InsertEntity(int index, object entity)
        {
            TView vue = Activator.CreateInstance<TView>();
            typeof(TView).GetProperty("Entity").SetValue(vue, entity, null);
            Insert(index, vue);
        }

        /// <summary>Validates the items being edited in the current UI culture (as a view validates itself); true when none breaks a rule.</summary>
        public bool Validate() { return Validate(CultureInfo.CurrentUICulture); }
    }
}
