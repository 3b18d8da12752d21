// Stands in for the maker's grid column helper (Lanlavik.Windows.Controls.DataGridColumnHelper.CopyPreviousData): copies
// into an item the value that a grid column shows for the item of the row above it.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    public static partial class DataGridColumnHelper
    {
        /// <summary>
        /// Copies into the item the value that the column shows for the item of the previous row of its grid (the
        /// property its binding, or else its sort member path, names). False when nothing was copied: no previous row,
        /// a read-only column, no property path, or a property the item cannot write.
        /// </summary>
        public static bool CopyPreviousData(DataGridColumn column, object item)
        {
            if (column == null || item == null || column.IsReadOnly)
            {
                return false;
            }
            DataGrid grid = GrilleDe(column, item);
            if (grid == null)
            {
                return false;
            }
            int index = grid.Items.IndexOf(item);
            if (index <= 0)
            {
                return false;
            }
            object precedent = grid.Items[index - 1];
            string chemin = CheminDe(column);
            if (string.IsNullOrEmpty(chemin))
            {
                return false;
            }
            object cibleValeur;
            PropertyInfo proprieteCible = Propriete(item, chemin, out cibleValeur);
            object sourceValeur;
            PropertyInfo proprieteSource = Propriete(precedent, chemin, out sourceValeur);
            if (proprieteCible == null || proprieteSource == null || !proprieteCible.CanWrite || !proprieteSource.CanRead)
            {
                return false;
            }
            proprieteCible.SetValue(cibleValeur, proprieteSource.GetValue(sourceValeur, null), null);
            return true;
        }

        private static string CheminDe(DataGridColumn column)
        {
            DataGridBoundColumn liee = column as DataGridBoundColumn;
            Binding binding = liee == null ? null : liee.Binding as Binding;
            if (binding != null && binding.Path != null && !string.IsNullOrEmpty(binding.Path.Path))
            {
                return binding.Path.Path;
            }
            return column.SortMemberPath;
        }

        /// <summary>The property the dotted path ends on, and the object that holds it.</summary>
        private static PropertyInfo Propriete(object source, string chemin, out object porteur)
        {
            porteur = source;
            string[] noms = chemin.Split('.');
            for (int i = 0; i < noms.Length; i++)
            {
                if (porteur == null)
                {
                    return null;
                }
                PropertyInfo propriete = porteur.GetType().GetProperty(noms[i], BindingFlags.Public | BindingFlags.Instance);
                if (propriete == null)
                {
                    return null;
                }
                if (i == noms.Length - 1)
                {
                    return propriete;
                }
                porteur = propriete.GetValue(porteur, null);
            }
            return null;
        }

        /// <summary>The grid that shows the column: the one that holds the cell of the item's row.</summary>
        private static DataGrid GrilleDe(DataGridColumn column, object item)
        {
            DependencyObject element = column.GetCellContent(item);
            while (element != null && !(element is DataGrid))
            {
                element = VisualTreeHelper.GetParent(element);
            }
            return element as DataGrid;
        }
    }
}
