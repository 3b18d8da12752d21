// Stands in for the maker's form host: the buttons a form adds to its dialog (SpecificButtonDescriptions, part 005's DRM
// CIEL-label entries), shown after the asked ones with their icon; the one clicked gives the result of its name and closes
// the window.
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Host
{
    public partial class DialogButtonDescription
    {
        /// <summary>The icon shown before the button's text.</summary>
        public System.Windows.Media.ImageSource Icon { get; set; }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        private readonly Collection<DialogButtonDescription> _boutonsSpecifiques = new Collection<DialogButtonDescription>();

        public Collection<DialogButtonDescription> SpecificButtonDescriptions
        {
            get { return _boutonsSpecifiques; }
        }

        private void AjouterBoutonsSpecifiques(Panel barre)
        {
            foreach (DialogButtonDescription description in _boutonsSpecifiques)
            {
                DialogResult resultat;
                if (!Enum.TryParse(description.Button.ToString(), true, out resultat))
                {
                    resultat = DialogResult.Cancel;
                }
                var bouton = description;
                if (bouton.Icon != null && !(bouton.Content is Panel))
                {
                    bouton.Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { new Image { Source = bouton.Icon, Height = 16 }, new TextBlock { Text = Convert.ToString(bouton.Content) } } };
                }
                bouton.Click += (s, e) =>
                {
                    // The form's DialogButtonClick handlers hear the button and may change the result (None keeps the window open).
                    _result = OnDialogButtonClick(resultat);
                    if (_result != DialogResult.None) _host.Close();
                };
                if (bouton.Parent is Panel ancienne)
                {
                    ancienne.Children.Remove(bouton);
                }
                barre.Children.Add(bouton);
            }
        }
    }
}
