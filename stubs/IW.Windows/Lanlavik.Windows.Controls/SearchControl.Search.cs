// Stands in for the maker's search control (Lanlavik.Windows.Controls.SearchControl, QueryColumnDescription,
// SearchOperatorType): a text box whose text filters the items of the attached grid on the described columns (the value
// at each column's Path holds the text), at each keystroke when the search is incremental.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>How a column's value is compared with the text searched.</summary>
    public enum SearchOperatorType
    {
        /// <summary>The value holds the text anywhere (case ignored).</summary>
        Contains,
    }

    /// <summary>A column a search control looks in.</summary>
    public class QueryColumnDescription
    {
        public string Path { get; set; }
        public int Index { get; set; }
        public bool IsDefault { get; set; }
        public bool CanUserChoose { get; set; }
        public string Label { get; set; }
    }

    public partial class SearchControl
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SearchControl)d).TexteChange()));

        private readonly List<QueryColumnDescription> _columns = new List<QueryColumnDescription>();
        private DataGrid _grid;

        public SearchControl()
        {
            var zone = new FrameworkElementFactory(typeof(TextBox));
            zone.SetBinding(TextBox.TextProperty, new Binding("SearchText") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Template = new ControlTemplate(typeof(SearchControl)) { VisualTree = zone };
            Focusable = true;
        }

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>The grid whose items the search filters.</summary>
        public DataGrid AttachedDataGrid
        {
            get { return _grid; }
            set
            {
                if (_grid != null) _grid.Items.Filter = null;
                _grid = value;
                Search();
            }
        }

        public IList<QueryColumnDescription> ColumnDescriptions { get { return _columns; } }

        public SearchOperatorType SearchOperator { get; set; }

        public Lanlavik.Data.Query.SearchOrientation Orientation { get; set; }

        public bool WithIncrementalSearch { get; set; }

        private void TexteChange()
        {
            if (WithIncrementalSearch) Search();
        }

        /// <summary>Filters the attached grid with the text searched (all its items when the text is empty).</summary>
        public void Search()
        {
            if (_grid == null) return;
            string texte = SearchText;
            _grid.Items.Filter = string.IsNullOrEmpty(texte) ? null : new Predicate<object>(item => Accepte(item, texte));
        }

        private bool Accepte(object item, string texte)
        {
            foreach (var colonne in _columns.OrderBy(c => c.Index))
            {
                object valeur = Valeur(item, colonne.Path);
                if (valeur == null) continue;
                if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(Convert.ToString(valeur, CultureInfo.CurrentCulture), texte, CompareOptions.IgnoreCase) >= 0) return true;
            }
            return false;
        }

        /// <summary>The value at a column's Path (properties separated by dots), null where one is missing.</summary>
        internal static object Valeur(object item, string path)
        {
            object valeur = item;
            foreach (var nom in (path ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (valeur == null) return null;
                var propriete = valeur.GetType().GetProperty(nom);
                if (propriete == null) return null;
                valeur = propriete.GetValue(valeur, null);
            }
            return valeur;
        }
    }
}
