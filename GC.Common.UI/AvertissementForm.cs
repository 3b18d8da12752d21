// GC's own window (GC.Common.UI), missing from the first commit, written from its callers (through AvertissementFormProxy):
// a warning shown modal with a button that goes on (OK) and one that gives up (Cancel).
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    public class AvertissementForm : Window
    {
        public AvertissementForm(string message, string libelleContinuer, string libelleAbandonner)
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var continuer = new Button { Content = libelleContinuer, IsDefault = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            var abandonner = new Button { Content = libelleAbandonner, IsCancel = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            continuer.Click += (s, e) => Fermer(Lanlavik.Windows.DialogResult.OK);
            abandonner.Click += (s, e) => Fermer(Lanlavik.Windows.DialogResult.Cancel);
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            boutons.Children.Add(continuer);
            boutons.Children.Add(abandonner);
            var contenu = new StackPanel { Margin = new Thickness(12), MaxWidth = 480 };
            contenu.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap });
            contenu.Children.Add(boutons);
            Content = contenu;
            Resultat = Lanlavik.Windows.DialogResult.Cancel;
        }

        /// <summary>The button that closed the window (Cancel when it was closed otherwise).</summary>
        public Lanlavik.Windows.DialogResult Resultat { get; private set; }

        private void Fermer(Lanlavik.Windows.DialogResult resultat)
        {
            Resultat = resultat;
            Close();
        }
    }
}
