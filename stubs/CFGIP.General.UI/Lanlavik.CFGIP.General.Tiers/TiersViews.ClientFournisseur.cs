// Stand-in for the maker's CFGIP views (CFGIP.General.UI): the members the customer/supplier record reads and writes when
// it turns a company into a person and back (the company's id, the export identity of the company and of the person, its
// view TiersExportView, the ids the description and the establishment keep of their company), and the postal-code and
// town ids an address view keeps beside its address (they are not part of the Adresse entity).
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class TiersExportView : EntityViewBase<TiersExport>
    {
        public static readonly EntityValueProperty<TiersExport, TiersExportView, string> NrIdentificationProperty = new EntityValueProperty<TiersExport, TiersExportView, string>("NrIdentification");
        public string NrIdentification { get { return GetValue(NrIdentificationProperty); } set { SetValue(NrIdentificationProperty, value); } }
    }

    public partial class EntrepriseView
    {
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, Guid> IdProperty = new EntityValueProperty<Entreprise, EntrepriseView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityReferenceProperty<Entreprise, EntrepriseView, TiersExport, TiersExportView> TiersExportProperty = new EntityReferenceProperty<Entreprise, EntrepriseView, TiersExport, TiersExportView>("TiersExport");
        public TiersExportView TiersExport { get { return GetValue(TiersExportProperty); } set { SetValue(TiersExportProperty, value); } }
    }

    public partial class PersonnePhysiqueView
    {
        public static readonly EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, TiersExport, TiersExportView> TiersExportProperty = new EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, TiersExport, TiersExportView>("TiersExport");
        public TiersExportView TiersExport { get { return GetValue(TiersExportProperty); } set { SetValue(TiersExportProperty, value); } }
    }

    public partial class EntrepriseDescriptionView
    {
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, Guid> EntrepriseIdProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, Guid>("EntrepriseId");
        public Guid EntrepriseId { get { return GetValue(EntrepriseIdProperty); } set { SetValue(EntrepriseIdProperty, value); } }
    }

    public partial class EtablissementView
    {
        public static readonly EntityValueProperty<Etablissement, EtablissementView, Guid> EntrepriseTiersIdProperty = new EntityValueProperty<Etablissement, EtablissementView, Guid>("EntrepriseTiersId");
        public Guid EntrepriseTiersId { get { return GetValue(EntrepriseTiersIdProperty); } set { SetValue(EntrepriseTiersIdProperty, value); } }
    }

    public partial class AdresseView
    {
        public static readonly ViewValueProperty<Adresse, AdresseView, Guid?> IdCodePostalProperty = new ViewValueProperty<Adresse, AdresseView, Guid?>("IdCodePostal");
        public Guid? IdCodePostal { get { return GetValue(IdCodePostalProperty); } set { SetValue(IdCodePostalProperty, value); } }
        public static readonly ViewValueProperty<Adresse, AdresseView, string> IdVilleProperty = new ViewValueProperty<Adresse, AdresseView, string>("IdVille");
        public string IdVille { get { return GetValue(IdVilleProperty); } set { SetValue(IdVilleProperty, value); } }
    }
}
