// Stands in for the maker's view layer and agenda support (Lanlavik.Windows.Data.EnumView, ListView.SelectionChanged,
// Lanlavik.Windows.Support.Agenda.DayOfWeekEnumLookupModule): the view of one enum value of a list, the list's signal
// that its selected items changed, and the lookup of the week's days, limited to the days its parameters make visible.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Data
{
    public partial class EnumView<T> : EntityViewBase<EnumEntity<T>> where T : struct
    {
        public T Value { get { return Entity == null ? default(T) : Entity.Value; } }
    }

    public partial class ListView<TView>
    {
        /// <summary>The items selected in the controls that show the list changed.</summary>
        public event NotifyCollectionChangedEventHandler SelectionChanged
        {
            add { SelectedItems.CollectionChanged += value; }
            remove { SelectedItems.CollectionChanged -= value; }
        }
    }
}

namespace Lanlavik.Windows.Support.Agenda
{
    public partial class DayOfWeekEnumLookupParams
    {
        private readonly List<DayOfWeek> _visibleDays = new List<DayOfWeek>();

        /// <summary>The days offered; all the week's days when empty.</summary>
        public List<DayOfWeek> VisibleDays { get { return _visibleDays; } }
    }

    public partial class DayOfWeekEnumLookupModule : EnumLookupModule<DayOfWeekEnumLookupModule, DayOfWeek, DayOfWeekEnumLookupParams>
    {
        protected override IEnumerable<DayOfWeek> LoadValues()
        {
            var jours = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>();
            var visibles = Entity.Params.VisibleDays;
            return visibles.Count == 0 ? jours : jours.Where(visibles.Contains);
        }
    }
}
