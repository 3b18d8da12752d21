// GC's own helper (GC.Common.UI), missing from the first commit, written from its callers (part 005's e-declaration error
// report, part 015's lists): a list shown in a grid pasted into a new Excel sheet, a header row of the grid's column titles,
// then one row per element given, each cell the element's value at the column's binding path (ExcelAutomation drives Excel;
// without Excel on the computer, the user is told so).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.GC.Common.Divers;

namespace Lanlavik.GC.Common
{
    public static class OfficeHelper
    {
        public static void PasteInExcelExecute(DependencyObject proprietaire, DataGrid grille, IEnumerable elements)
        {
            if (grille == null || !ExcelAutomation.EstExcelInstalle())
            {
                MessageBox.Show(Window.GetWindow(proprietaire), "Excel n'est pas installé.");
                return;
            }
            List<DataGridColumn> colonnes = grille.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var lignes = new List<DonneesAExporterDansExcel>();
            var entete = new DonneesAExporterDansExcel();
            entete.LigneExcel.AddRange(colonnes.Select(c => new CelluleExcel(Convert.ToString(c.Header), Convert.ToString(c.Header))));
            lignes.Add(entete);
            foreach (object element in elements ?? grille.ItemsSource ?? new object[0])
            {
                var ligne = new DonneesAExporterDansExcel();
                ligne.LigneExcel.AddRange(colonnes.Select(c => new CelluleExcel(Convert.ToString(c.Header), Valeur(element, Chemin(c)))));
                lignes.Add(ligne);
            }
            ExcelAutomation.ExporteListe(lignes);
        }

        /// <summary>The export can run when the grid shows a column and the list given holds an element.</summary>
        public static bool PasteInExcelCanExecute(DependencyObject proprietaire, DataGrid grille, IEnumerable elements)
        {
            return grille != null && grille.Columns.Any(c => c.Visibility == Visibility.Visible)
                && elements != null && elements.GetEnumerator().MoveNext();
        }

        private static string Chemin(DataGridColumn colonne)
        {
            var liee = colonne as DataGridBoundColumn;
            var liaison = liee == null ? null : liee.Binding as Binding;
            return liaison != null && liaison.Path != null ? liaison.Path.Path : colonne.SortMemberPath;
        }

        /// <summary>The value at a dotted property path of the element (null when a step is missing).</summary>
        private static object Valeur(object element, string chemin)
        {
            if (string.IsNullOrEmpty(chemin))
            {
                return null;
            }
            object valeur = element;
            foreach (string propriete in chemin.Split('.'))
            {
                var info = valeur == null ? null : valeur.GetType().GetProperty(propriete);
                valeur = info == null ? null : info.GetValue(valeur, null);
            }
            return valeur;
        }
    }
}
