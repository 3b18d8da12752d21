// Stands in for the maker's input box (Lanlavik.Windows.InputBox.InputBoxService): the forms that take the right on the
// text (Read: shown, not changed) and its longest length; it gives the text as left when the user confirms (the
// confirming result is OK or Yes), null when cancelled.
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.InputBox
{
    public partial class InputBoxService
    {
        public string ShowInputBox(string titre, string libelle, string valeur, MessageBoxResult resultatValidation, RightType droit, DialogHostButton inputButton)
        {
            return ShowInputBox(titre, libelle, valeur, resultatValidation, 0, droit, inputButton);
        }

        public string ShowInputBox(string titre, string libelle, string valeur, MessageBoxResult resultatValidation, int longueurMax, RightType droit, DialogHostButton inputButton)
        {
            var zone = new TextBox { Text = valeur ?? string.Empty, AcceptsReturn = true, TextWrapping = TextWrapping.Wrap,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto, MinWidth = 400, MinHeight = 120,
                IsReadOnly = droit == RightType.Read, MaxLength = longueurMax > 0 ? longueurMax : 0 };
            var fenetre = new Window { Title = titre, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            var ok = new Button { Content = "OK", IsDefault = true, MinWidth = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) => fenetre.DialogResult = resultatValidation == MessageBoxResult.OK || resultatValidation == MessageBoxResult.Yes;
            var boutons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            boutons.Children.Add(ok);
            if (inputButton == DialogHostButton.OkCancel || inputButton == DialogHostButton.YesNo || inputButton == DialogHostButton.YesNoCancel)
            {
                boutons.Children.Add(new Button { Content = "Annuler", IsCancel = true, MinWidth = 80, Margin = new Thickness(4) });
            }
            var contenu = new StackPanel { Margin = new Thickness(8) };
            if (!string.IsNullOrEmpty(libelle)) contenu.Children.Add(new TextBlock { Text = libelle, Margin = new Thickness(0, 0, 0, 4) });
            contenu.Children.Add(zone);
            contenu.Children.Add(boutons);
            fenetre.Content = contenu;
            return fenetre.ShowDialog() == true ? zone.Text : null;
        }
    }
}
