// Stands in for the CFGIP company-denomination control (Lanlavik.CFGIP.General.Parametres.Tiers.DenominationEntrepriseControl,
// assembly CFGIP.General.UI, as the third-party screens' XAML names it): the name fields of the company it is bound to
// (its DataContext: the company's description, with Denomination, Nom and Prenom), named xDenomination, xNomLong and xNom
// as the screens that put the focus on them name them, and the kind of denomination they are entered for.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    public partial class DenominationEntrepriseControl : UserControl
    {
        public static readonly DependencyProperty TypeDeDenominationProperty =
            DependencyProperty.Register("TypeDeDenomination", typeof(TypeDenomination), typeof(DenominationEntrepriseControl),
                new FrameworkPropertyMetadata(default(TypeDenomination), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DenominationEntrepriseControl()
        {
            var portee = new NameScope();
            NameScope.SetNameScope(this, portee);
            var panneau = new StackPanel();
            panneau.Children.Add(CreerChamp(portee, "xDenomination", "Denomination"));
            panneau.Children.Add(CreerChamp(portee, "xNomLong", "Nom"));
            panneau.Children.Add(CreerChamp(portee, "xNom", "Prenom"));
            Content = panneau;
        }

        /// <summary>The kind of denomination the fields are entered for (a person, a company...).</summary>
        public TypeDenomination TypeDeDenomination
        {
            get { return (TypeDenomination)GetValue(TypeDeDenominationProperty); }
            set { SetValue(TypeDeDenominationProperty, value); }
        }

        private static TextBox CreerChamp(NameScope portee, string nom, string chemin)
        {
            var champ = new TextBox { Name = nom };
            champ.SetBinding(TextBox.TextProperty, new Binding(chemin) { Mode = BindingMode.TwoWay });
            portee.RegisterName(nom, champ);
            return champ;
        }
    }
}
