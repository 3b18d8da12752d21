// Written from its callers (part 015's history purge, which names the companies by their file's code; part 015's
// invoicing company screen, which edits the file's company, its establishment, telephones and e-mails through their views):
// the members of the company shown, each read and written on its entity.
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteView
    {
        public static readonly EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Dossier, DossierView> DossierProperty = new EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Dossier, DossierView>("Dossier");
        /// <summary>The company's file.</summary>
        public DossierView Dossier { get { return GetValue(DossierProperty); } }

        public static readonly EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Etablissement, EtablissementView> EtablissementProperty = new EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Etablissement, EtablissementView>("Etablissement");
        public EtablissementView Etablissement { get { return GetValue(EtablissementProperty); } }

        public static readonly EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Email, EmailView> EmailsProperty = new EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Email, EmailView>("Emails");
        public ListView<EmailView> Emails { get { return GetValue(EmailsProperty); } }

        public static readonly EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Telephone, TelephoneView> TelephonesProperty = new EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Telephone, TelephoneView>("Telephones");
        public ListView<TelephoneView> Telephones { get { return GetValue(TelephonesProperty); } }

        public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> NrAcciseOperateurGammaProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("NrAcciseOperateurGamma");
        public string NrAcciseOperateurGamma { get { return GetValue(NrAcciseOperateurGammaProperty); } set { SetValue(NrAcciseOperateurGammaProperty, value); } }

        public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> NrHabilitationFranceAgriMerProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("NrHabilitationFranceAgriMer");
        public string NrHabilitationFranceAgriMer { get { return GetValue(NrHabilitationFranceAgriMerProperty); } set { SetValue(NrHabilitationFranceAgriMerProperty, value); } }

        public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> EmailChorusProProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("EmailChorusPro");
        public string EmailChorusPro { get { return GetValue(EmailChorusProProperty); } set { SetValue(EmailChorusProProperty, value); } }

        public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> MotPasseChorusProProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("MotPasseChorusPro");
        public string MotPasseChorusPro { get { return GetValue(MotPasseChorusProProperty); } set { SetValue(MotPasseChorusProProperty, value); } }
    }
}
