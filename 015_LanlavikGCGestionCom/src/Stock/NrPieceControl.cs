using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Numéro de pièce de la saisie de stock affichée (lecture seule, lu sur le DataContext de l'écran). Aucun fichier ne
    /// montre son XAML : il est écrit dans sa forme la plus simple.
    /// </summary>
    public class NrPieceControl : UserControl
    {
        public NrPieceControl()
        {
            var texte = new TextBlock();
            texte.SetBinding(TextBlock.TextProperty, new Binding("NrPiece"));
            Content = texte;
        }
    }
}
