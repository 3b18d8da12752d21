// GC's own window (GC.Common.UI), missing from the first commit, written from its callers (part 009's till-settings interop,
// through AffichageNePlusVoirMsgFormProxy): a message the user may choose not to see again, shown modal with an OK button and
// a second button whose text is the resource its caller names, or with the buttons its caller gives (part 015's EU VAT export
// check); the box ticked is written back in NePlusVoirMsgUI.NePlusVoirMsg.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    public partial class AffichageNePlusVoirMsgForm : Window
    {
        private readonly NePlusVoirMsgUI _message;
        private readonly CheckBox _nePlusVoir = new CheckBox { Margin = new Thickness(0, 8, 0, 8) };

        public AffichageNePlusVoirMsgForm(NePlusVoirMsgUI message, string libelleBoutonCustom)
        {
            _message = message;
            Title = message.Titre;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _nePlusVoir.Content = ApplicationResources.Instance.GetString("Common.AideUtilisateur.NePlusVoirMsg");
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            var custom = new Button { Content = libelleBoutonCustom, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
            ok.Click += (s, e) => Fermer(Lanlavik.Windows.DialogResult.OK);
            custom.Click += (s, e) => Fermer(Lanlavik.Windows.DialogResult.Custom5);
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            boutons.Children.Add(custom);
            boutons.Children.Add(ok);
            var contenu = new StackPanel { Margin = new Thickness(12), MaxWidth = 480 };
            contenu.Children.Add(new TextBlock { Text = message.MessagePrincipal, TextWrapping = TextWrapping.Wrap });
            contenu.Children.Add(_nePlusVoir);
            contenu.Children.Add(boutons);
            Content = contenu;
            Resultat = Lanlavik.Windows.DialogResult.Cancel;
        }

        /// <summary>
        /// The message with the caller's own buttons (EU VAT export warning): each closes the window with the result its
        /// DialogHostFlags names (YesButton: Yes, OKButton: OK, CancelButton or NoButton: No, the stop asked for); the box
        /// takes the message's own text, and is hidden when the message asks so.
        /// </summary>
        public AffichageNePlusVoirMsgForm(NePlusVoirMsgUI message, System.Collections.Generic.IEnumerable<Lanlavik.Windows.Host.DialogButtonDescription> boutonsPersos)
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
                description.Click += (s, e) => Fermer(ResultatDe(description.Button));
                boutons.Children.Add(description);
            }
            var contenu = new StackPanel { Margin = new Thickness(12), MaxWidth = 480 };
            contenu.Children.Add(new TextBlock { Text = message.MessagePrincipal, TextWrapping = TextWrapping.Wrap });
            contenu.Children.Add(_nePlusVoir);
            contenu.Children.Add(boutons);
            Content = contenu;
            Resultat = Lanlavik.Windows.DialogResult.Cancel;
        }

        private static Lanlavik.Windows.DialogResult ResultatDe(Lanlavik.Windows.Host.DialogHostFlags bouton)
        {
            switch (bouton)
            {
                case Lanlavik.Windows.Host.DialogHostFlags.YesButton:
                case Lanlavik.Windows.Host.DialogHostFlags.Yes:
                    return Lanlavik.Windows.DialogResult.Yes;
                case Lanlavik.Windows.Host.DialogHostFlags.OKButton:
                case Lanlavik.Windows.Host.DialogHostFlags.OK:
                    return Lanlavik.Windows.DialogResult.OK;
                case Lanlavik.Windows.Host.DialogHostFlags.CancelButton:
                case Lanlavik.Windows.Host.DialogHostFlags.Cancel:
                case Lanlavik.Windows.Host.DialogHostFlags.No:
                    return Lanlavik.Windows.DialogResult.No;
                default:
                    return Lanlavik.Windows.DialogResult.None;
            }
        }

        /// <summary>The button that closed the window (Cancel when it was closed otherwise).</summary>
        public Lanlavik.Windows.DialogResult Resultat { get; private set; }

        private void Fermer(Lanlavik.Windows.DialogResult resultat)
        {
            Resultat = resultat;
            _message.NePlusVoirMsg = _nePlusVoir.IsChecked == true;
            Close();
        }
    }
}
