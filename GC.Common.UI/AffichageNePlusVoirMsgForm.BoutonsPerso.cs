// GC's own window (GC.Common.UI), missing from the first commit, written from its callers (part 015's EU VAT export check,
// through AffichageNePlusVoirMsgFormProxy.OuvrirModaleAvecBoutonsPerso): the message shown with the caller's own buttons;
// the "don't show again" box takes the caller's text, or is hidden when the caller asks so.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.Common
{
    public partial class AffichageNePlusVoirMsgForm
    {
        public AffichageNePlusVoirMsgForm(NePlusVoirMsgUI message, IEnumerable<DialogButtonDescription> boutonsPersos)
        {
            _message = message;
            Title = message.Titre;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _nePlusVoir.Content = string.IsNullOrEmpty(message.NePlusVoirMsgTexte)
                ? ApplicationResources.Instance.GetString("Common.AideUtilisateur.NePlusVoirMsg")
                : message.NePlusVoirMsgTexte;
            _nePlusVoir.Visibility = message.EstMasquerNePlusVoir ? Visibility.Collapsed : Visibility.Visible;
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var bouton in boutonsPersos)
            {
                var description = bouton;
                description.Margin = new Thickness(4, 0, 0, 0);
                description.MinWidth = 75;
                description.Click += (s, e) => Fermer(ResultatDuBouton(description.Button));
                boutons.Children.Add(description);
            }
            var contenu = new StackPanel { Margin = new Thickness(12), MaxWidth = 480 };
            contenu.Children.Add(new TextBlock { Text = message.MessagePrincipal, TextWrapping = TextWrapping.Wrap });
            contenu.Children.Add(_nePlusVoir);
            contenu.Children.Add(boutons);
            Content = contenu;
            Resultat = Lanlavik.Windows.DialogResult.Cancel;
        }

        /// <summary>The result a button of the dialog gives: the result of its name (YesButton gives Yes, CancelButton Cancel...).</summary>
        private static Lanlavik.Windows.DialogResult ResultatDuBouton(DialogHostFlags bouton)
        {
            string nom = bouton.ToString();
            if (nom.EndsWith("Button"))
            {
                nom = nom.Substring(0, nom.Length - "Button".Length);
            }
            Lanlavik.Windows.DialogResult resultat;
            return System.Enum.TryParse(nom, true, out resultat) ? resultat : Lanlavik.Windows.DialogResult.None;
        }
    }
}
