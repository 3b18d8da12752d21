// Stands in for the maker's directory view (Lanlavik.CFGIP.General.Tiers.EntrepriseDescriptionInfosFiscalesView): the view
// of a company's tax references, whose entries the invoicing company's entry screen (015) checks as they change.
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseDescriptionInfosFiscalesView : EntityViewBase<EntrepriseDescriptionInfosFiscales>
    {
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> SIEProperty = new EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string>("SIE");
        public string SIE { get { return GetValue(SIEProperty); } set { SetValue(SIEProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> NumeroDeDossierProperty = new EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string>("NumeroDeDossier");
        public string NumeroDeDossier { get { return GetValue(NumeroDeDossierProperty); } set { SetValue(NumeroDeDossierProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> CleProperty = new EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string>("Cle");
        public string Cle { get { return GetValue(CleProperty); } set { SetValue(CleProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> CodeCDIProperty = new EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string>("CodeCDI");
        public string CodeCDI { get { return GetValue(CodeCDIProperty); } set { SetValue(CodeCDIProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string> CodeServiceImpotsProperty = new EntityValueProperty<EntrepriseDescriptionInfosFiscales, EntrepriseDescriptionInfosFiscalesView, string>("CodeServiceImpots");
        public string CodeServiceImpots { get { return GetValue(CodeServiceImpotsProperty); } set { SetValue(CodeServiceImpotsProperty, value); } }
    }
}
