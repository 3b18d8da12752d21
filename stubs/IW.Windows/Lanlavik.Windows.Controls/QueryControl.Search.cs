// Stands in for the maker's query control (Lanlavik.Windows.Controls.QueryControl: AttachPlugin, AttachedDataGrid): a text
// box whose text filters the items of the attached grid through its search plugins (an item stays when one plugin column's
// value, read at the column's Path, matches the text with the plugin's operator), at each keystroke when the plugin
// searches as the text is typed, else when Enter is pressed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Data.Expressions;

namespace Lanlavik.Windows.Controls
{
    public partial class QueryControl
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(QueryControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((QueryControl)d).TexteChange()));

        private readonly List<SearchPlugin> _plugins = new List<SearchPlugin>();
        private ItemsControl _grid;

        public QueryControl()
        {
            var zone = new FrameworkElementFactory(typeof(TextBox));
            zone.SetBinding(TextBox.TextProperty, new Binding("SearchText") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Template = new ControlTemplate(typeof(QueryControl)) { VisualTree = zone };
            Focusable = true;
            PreviewKeyDown += (s, e) => { if (e.Key == Key.Enter) Search(); };
        }

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>The grid (or list) whose items the search filters.</summary>
        public ItemsControl AttachedDataGrid
        {
            get { return _grid; }
            set
            {
                if (_grid != null) _grid.Items.Filter = null;
                _grid = value;
                Search();
            }
        }

        /// <summary>Adds a plugin: its columns are searched from then on.</summary>
        public void AttachPlugin(SearchPlugin plugin)
        {
            if (plugin == null) throw new ArgumentNullException("plugin");
            _plugins.Add(plugin);
            Search();
        }

        private void TexteChange()
        {
            if (_plugins.Any(p => p.AutoCompletion)) Search();
        }

        /// <summary>Filters the attached grid with the text searched (all its items when the text is empty).</summary>
        public void Search()
        {
            if (_grid == null) return;
            string texte = SearchText;
            _grid.Items.Filter = string.IsNullOrEmpty(texte) || _plugins.Count == 0 ? null : new Predicate<object>(item => Accepte(item, texte));
        }

        private bool Accepte(object item, string texte)
        {
            foreach (var plugin in _plugins)
            {
                foreach (var colonne in plugin.ColumnDescriptions.OrderBy(c => c.Index))
                {
                    object valeur = SearchControl.Valeur(item, colonne.Path);
                    if (valeur != null && Correspond(plugin.DefaultOperator, Convert.ToString(valeur, CultureInfo.CurrentCulture), texte)) return true;
                }
            }
            return false;
        }

        private static bool Correspond(OperatorType operateur, string valeur, string texte)
        {
            switch (operateur)
            {
                case OperatorType.Contains:
                    return CultureInfo.CurrentCulture.CompareInfo.IndexOf(valeur, texte, CompareOptions.IgnoreCase) >= 0;
                case OperatorType.StartsWith:
                    return CultureInfo.CurrentCulture.CompareInfo.IsPrefix(valeur, texte, CompareOptions.IgnoreCase);
                default:
                    throw new NotSupportedException(operateur.ToString());
            }
        }
    }
}
