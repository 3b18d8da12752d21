using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Imprime le contenu d'une grille de données : un tableau dont les colonnes sont les colonnes visibles de la grille
    /// (leurs en-têtes) et les lignes ses éléments (les valeurs que leurs liaisons lisent), sous un titre.
    /// </summary>
    public class ImpressionExtendedDataGrid : IDisposable
    {
        /// <summary>
        /// Imprime la grille par la boîte de dialogue d'impression (rien si l'utilisateur l'annule).
        /// </summary>
        /// <param name="grille">La grille.</param>
        /// <param name="titre">Le titre imprimé au-dessus du tableau.</param>
        /// <param name="imprimerTitre">Imprime le titre (choisi : aucun fichier ne nomme ce paramètre ; tous ses appelants passent true).</param>
        /// <param name="ligneCouranteSeulement">N'imprime que la ligne courante de la grille.</param>
        public void PrintGrid(DataGrid grille, string titre, bool imprimerTitre = true, bool ligneCouranteSeulement = false)
        {
            if (grille == null)
            {
                throw new ArgumentNullException("grille");
            }
            PrintDialog dialogue = new PrintDialog();
            if (dialogue.ShowDialog() != true)
            {
                return;
            }
            FlowDocument document = CreerDocument(grille, titre, imprimerTitre, ligneCouranteSeulement);
            document.PageWidth = dialogue.PrintableAreaWidth;
            document.PageHeight = dialogue.PrintableAreaHeight;
            document.ColumnWidth = dialogue.PrintableAreaWidth;
            dialogue.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, titre ?? string.Empty);
        }

        private static FlowDocument CreerDocument(DataGrid grille, string titre, bool imprimerTitre, bool ligneCouranteSeulement)
        {
            FlowDocument document = new FlowDocument { FontSize = 10 };
            if (imprimerTitre && !string.IsNullOrEmpty(titre))
            {
                document.Blocks.Add(new Paragraph(new Run(titre)) { FontSize = 14, FontWeight = FontWeights.Bold });
            }
            var colonnes = grille.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();
            Table table = new Table { CellSpacing = 0 };
            foreach (var colonne in colonnes)
            {
                table.Columns.Add(new TableColumn());
            }
            TableRowGroup groupe = new TableRowGroup();
            TableRow entete = new TableRow { FontWeight = FontWeights.Bold };
            foreach (var colonne in colonnes)
            {
                entete.Cells.Add(new TableCell(new Paragraph(new Run(Convert.ToString(colonne.Header)))));
            }
            groupe.Rows.Add(entete);
            IEnumerable elements = ligneCouranteSeulement
                ? (grille.CurrentItem == null ? new object[0] : new[] { grille.CurrentItem })
                : (grille.ItemsSource ?? grille.Items);
            foreach (object element in elements)
            {
                if (element == null || element == CollectionView.NewItemPlaceholder)
                {
                    continue;
                }
                TableRow ligne = new TableRow();
                foreach (var colonne in colonnes)
                {
                    ligne.Cells.Add(new TableCell(new Paragraph(new Run(LireValeur(colonne, element)))));
                }
                groupe.Rows.Add(ligne);
            }
            table.RowGroups.Add(groupe);
            document.Blocks.Add(table);
            return document;
        }

        // The value a column shows for an item: what its binding reads (through a throwaway element, as the grid's cell would).
        private static string LireValeur(DataGridColumn colonne, object element)
        {
            DataGridBoundColumn colonneLiee = colonne as DataGridBoundColumn;
            BindingBase liaison = colonneLiee != null ? colonneLiee.Binding : colonne.ClipboardContentBinding;
            if (liaison == null)
            {
                return string.Empty;
            }
            TextBlock lecteur = new TextBlock { DataContext = element };
            lecteur.SetBinding(TextBlock.TextProperty, liaison);
            return lecteur.Text;
        }

        public void Dispose()
        {
        }
    }
}
