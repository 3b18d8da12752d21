// Stands in for the maker's form host: the buttons a form adds to its dialog (SpecificButtonDescriptions, part 005's DRM
// CIEL-label entry), shown after the asked ones; the one clicked gives the result of its name and closes the window.
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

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
                bouton.Click += (s, e) => { _result = resultat; _host.Close(); };
                if (bouton.Parent is Panel ancienne)
                {
                    ancienne.Children.Remove(bouton);
                }
                barre.Children.Add(bouton);
            }
        }
    }
}
