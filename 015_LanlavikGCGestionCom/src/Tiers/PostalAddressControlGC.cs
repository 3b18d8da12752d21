using System.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Tiers
{
    // Missing from the first commit, written from its caller (the delivery addresses' control, ListeAdressesLivraisonsControl.xaml,
    // which places it under the addressee's name, before the coordinates): the GC's postal address block, whose fields edit the
    // address view it is given as data context (AdressePostaleView: its label, postcode, town and country).
    public class PostalAddressControlGC : UIControl
    {
        public PostalAddressControlGC()
        {
            var panneau = new TablePanel();
            panneau.Children.Add(Champ("Libelle"));
            panneau.Children.Add(Champ("CodePostal"));
            panneau.Children.Add(Champ("Ville"));
            panneau.Children.Add(Champ("Pays"));
            Content = panneau;
        }

        private static ExtendedTextBox Champ(string chemin)
        {
            var champ = new ExtendedTextBox();
            champ.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding(chemin) { Mode = BindingMode.TwoWay });
            return champ;
        }
    }
}
