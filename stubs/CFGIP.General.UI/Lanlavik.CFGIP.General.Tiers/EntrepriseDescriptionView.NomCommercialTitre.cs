// Stand-in for the maker's CFGIP view of a company description (CFGIP.General.UI): the trade name and legal category
// that EntrepriseDescriptionViewUIRules clears by kind and the title the representatives' views read, bound to the entity's own NomCommercial, CategorieJuridique and Titre.
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseDescriptionView
    {
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> NomCommercialProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("NomCommercial");
        public string NomCommercial { get { return GetValue(NomCommercialProperty); } set { SetValue(NomCommercialProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> CategorieJuridiqueProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("CategorieJuridique");
        public string CategorieJuridique { get { return GetValue(CategorieJuridiqueProperty); } set { SetValue(CategorieJuridiqueProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, System.Guid?> TitreProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, System.Guid?>("Titre");
        public System.Guid? Titre { get { return GetValue(TitreProperty); } set { SetValue(TitreProperty, value); } }
    }
}
