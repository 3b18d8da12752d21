// Stand-in for the maker's list totals (Lanlavik.Data.Totalization.DataTotal): sums, by name, a property
// path (dotted for a nested value) over the items of a list; a sum over no value is null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanlavik.Data.Totalization
{
    public class TotalChangedEventArgs : EventArgs
    {
        public TotalChangedEventArgs(string name, decimal? total) { Name = name; Total = total; }
        public string Name { get; private set; }
        public decimal? Total { get; private set; }
    }

    public partial class DataTotal : INotifyPropertyChanged
    {
        private IEnumerable _items;
        private readonly Dictionary<string, string> _chemins = new Dictionary<string, string>();
        private readonly Dictionary<string, decimal?> _totaux = new Dictionary<string, decimal?>();

        public DataTotal(IEnumerable items) { _items = items; }

        public event EventHandler<TotalChangedEventArgs> TotalChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The number of sums declared.</summary>
        public int Count { get { return _chemins.Count; } }

        /// <summary>The sums declared, by name, with the path each adds up.</summary>
        public IEnumerable<KeyValuePair<string, string>> Sums { get { return _chemins; } }

        public void AddSum(string path) { AddSum(path, path); }

        public void AddSum(string name, string path) { _chemins[name] = path; }

        public decimal? GetTotal(string name)
        {
            decimal? total;
            return _totaux.TryGetValue(name, out total) ? total : null;
        }

        /// <summary>Sums every declared path again, and tells of each total that changed.</summary>
        public void Compute()
        {
            foreach (var chemin in _chemins)
            {
                decimal? total = null;
                foreach (var item in _items)
                {
                    var valeur = Lire(item, chemin.Value);
                    if (valeur != null) total = (total ?? 0m) + Convert.ToDecimal(valeur);
                }
                decimal? ancien;
                var connu = _totaux.TryGetValue(chemin.Key, out ancien);
                _totaux[chemin.Key] = total;
                if (connu && ancien == total) continue;
                if (TotalChanged != null) TotalChanged(this, new TotalChangedEventArgs(chemin.Key, total));
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(chemin.Key));
            }
        }

        private static object Lire(object item, string chemin)
        {
            foreach (var nom in chemin.Split('.'))
            {
                var propriete = item == null ? null : item.GetType().GetProperty(nom);
                if (propriete == null) return null;
                item = propriete.GetValue(item, null);
            }
            return item;
        }
    }
}
