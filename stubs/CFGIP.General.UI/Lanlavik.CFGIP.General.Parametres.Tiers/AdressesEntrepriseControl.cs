// Stands in for the CFGIP company-addresses control (Lanlavik.CFGIP.General.Parametres.Tiers.AdressesEntrepriseControl, assembly
// CFGIP.General.UI, as the invoicing company's identification XAML names it): the fields of the registered office's address of
// the company description it is bound to (its DataContext: AdresseSiegeSocial, with its label, complement, postcode, town and country).
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial class AdressesEntrepriseControl : UserControl
    {
        public AdressesEntrepriseControl()
        {
            var panneau = new StackPanel();
            panneau.Children.Add(CreerChamp("AdresseSiegeSocial.LibelleAdresse"));
            panneau.Children.Add(CreerChamp("AdresseSiegeSocial.Complement"));
            panneau.Children.Add(CreerChamp("AdresseSiegeSocial.CodePostal"));
            panneau.Children.Add(CreerChamp("AdresseSiegeSocial.Commune"));
            panneau.Children.Add(CreerChamp("AdresseSiegeSocial.Pays"));
            Content = panneau;
        }

        private static TextBox CreerChamp(string chemin)
        {
            var champ = new TextBox();
            champ.SetBinding(TextBox.TextProperty, new Binding(chemin) { Mode = BindingMode.TwoWay });
            return champ;
        }
    }
}
