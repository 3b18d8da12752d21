// Stand-in for the maker's list-view totals (ListView<TView>.DataTotal, HasDataTotal, InitTotals,
// InitDataTotalSelectedItems): the declared sums follow the list (or its selected items) as items come,
// go or change.
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanlavik.Data.Totalization;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        private DataTotal _dataTotal;
        private readonly ObservableCollection<TView> _selectedItems = new ObservableCollection<TView>();

        public bool HasDataTotal { get { return _dataTotal != null && _dataTotal.Count > 0; } }

        public DataTotal DataTotal { get { return _dataTotal ?? (_dataTotal = new DataTotal(this)); } }

        /// <summary>The items selected in the controls that show the list.</summary>
        public ObservableCollection<TView> SelectedItems { get { return _selectedItems; } }

        /// <summary>The sums declared in DataTotal, over the selected items (once InitDataTotalSelectedItems ran).</summary>
        public DataTotal DataTotalSelectedItems { get; private set; }

        /// <summary>Computes the declared sums and keeps them up to date.</summary>
        public void InitTotals()
        {
            Suivre(this, DataTotal);
        }

        /// <summary>Keeps the declared sums over the selected items too.</summary>
        public void InitDataTotalSelectedItems()
        {
            DataTotalSelectedItems = new DataTotal(_selectedItems);
            foreach (var somme in DataTotal.Sums) DataTotalSelectedItems.AddSum(somme.Key, somme.Value);
            Suivre(_selectedItems, DataTotalSelectedItems);
        }

        private static void Suivre(ObservableCollection<TView> items, DataTotal total)
        {
            PropertyChangedEventHandler itemChange = (s, e) => total.Compute();
            foreach (var item in items) Abonner(item, itemChange, true);
            items.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null) foreach (var item in e.OldItems) Abonner(item, itemChange, false);
                if (e.NewItems != null) foreach (var item in e.NewItems) Abonner(item, itemChange, true);
                total.Compute();
            };
            total.Compute();
        }

        private static void Abonner(object item, PropertyChangedEventHandler handler, bool abonner)
        {
            var notifiant = item as INotifyPropertyChanged;
            if (notifiant == null) return;
            if (abonner) notifiant.PropertyChanged += handler; else notifiant.PropertyChanged -= handler;
        }
    }
}
