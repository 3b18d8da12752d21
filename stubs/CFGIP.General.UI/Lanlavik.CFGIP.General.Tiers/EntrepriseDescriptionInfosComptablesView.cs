// Stands in for the maker's CFGIP view of a company's accounting information (CFGIP.General.UI's
// EntrepriseDescriptionInfosComptablesView) and the company description view's reference to it (InformationsComptables).
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseDescriptionInfosComptablesView : EntityViewBase<EntrepriseDescriptionInfosComptables>
    {
        public static readonly EntityInstanceProperty<EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView> EntrepriseDescriptionInfosComptablesViewInstance = new EntityInstanceProperty<EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView>();
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView, string> LibelleDossierIsacomptaProperty = new EntityValueProperty<EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView, string>("LibelleDossierIsacompta");
        public string LibelleDossierIsacompta { get { return GetValue(LibelleDossierIsacomptaProperty); } set { SetValue(LibelleDossierIsacomptaProperty, value); } }
    }

    public partial class EntrepriseDescriptionView
    {
        public static readonly EntityReferenceProperty<EntrepriseDescription, EntrepriseDescriptionView, EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView> InformationsComptablesProperty = new EntityReferenceProperty<EntrepriseDescription, EntrepriseDescriptionView, EntrepriseDescriptionInfosComptables, EntrepriseDescriptionInfosComptablesView>("InformationsComptables");
        public EntrepriseDescriptionInfosComptablesView InformationsComptables { get { return GetValue(InformationsComptablesProperty); } }
    }
}
