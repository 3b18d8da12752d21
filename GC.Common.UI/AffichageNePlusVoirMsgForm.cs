// GC's own window (GC.Common.UI), missing from the first commit, written from its callers (part 009's till-settings interop,
// through AffichageNePlusVoirMsgFormProxy): a message the user may choose not to see again, shown modal with an OK button and
// a second button whose text is the resource its caller names; the box ticked is written back in NePlusVoirMsgUI.NePlusVoirMsg.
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
