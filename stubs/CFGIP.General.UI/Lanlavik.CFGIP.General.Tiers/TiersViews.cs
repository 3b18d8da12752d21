// Stands in for the maker's views of the shared third-party entities (Lanlavik.CFGIP.General.Tiers: EntrepriseView,
// EntrepriseDescriptionView, ContactTiersView, PersonnePhysiqueDescriptionView, EtablissementView, DossierView, CompteBancaireView,
// PersonnePhysiqueView's id and description;
// assembly CFGIP.General.UI), beside AdresseView...: each reads and writes its entity's properties that the GC screens use.
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseView : TiersView<Entreprise>
    {
        public static readonly EntityReferenceProperty<Entreprise, EntrepriseView, EntrepriseDescription, EntrepriseDescriptionView> DescriptionProperty = new EntityReferenceProperty<Entreprise, EntrepriseView, EntrepriseDescription, EntrepriseDescriptionView>("Description");
        public EntrepriseDescriptionView Description { get { return GetValue(DescriptionProperty); } set { SetValue(DescriptionProperty, value); } }
        public static readonly EntityInstanceProperty<Entreprise, EntrepriseView> EntrepriseViewInstance = new EntityInstanceProperty<Entreprise, EntrepriseView>();
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> SirenProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("Siren");
        public string Siren { get { return GetValue(SirenProperty); } set { SetValue(SirenProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> NrTvaIntracommunautaireProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("NrTvaIntracommunautaire");
        public string NrTvaIntracommunautaire { get { return GetValue(NrTvaIntracommunautaireProperty); } set { SetValue(NrTvaIntracommunautaireProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> LieuInscriptionRCSProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("LieuInscriptionRCS");
        public string LieuInscriptionRCS { get { return GetValue(LieuInscriptionRCSProperty); } set { SetValue(LieuInscriptionRCSProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> NrRCSProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("NrRCS");
        public string NrRCS { get { return GetValue(NrRCSProperty); } set { SetValue(NrRCSProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> LieuInscriptionRMProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("LieuInscriptionRM");
        public string LieuInscriptionRM { get { return GetValue(LieuInscriptionRMProperty); } set { SetValue(LieuInscriptionRMProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> NrRMProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("NrRM");
        public string NrRM { get { return GetValue(NrRMProperty); } set { SetValue(NrRMProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> IcsProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("Ics");
        public string Ics { get { return GetValue(IcsProperty); } set { SetValue(IcsProperty, value); } }
        public static readonly EntityValueProperty<Entreprise, EntrepriseView, string> NrNationalEmetteurProperty = new EntityValueProperty<Entreprise, EntrepriseView, string>("NrNationalEmetteur");
        public string NrNationalEmetteur { get { return GetValue(NrNationalEmetteurProperty); } set { SetValue(NrNationalEmetteurProperty, value); } }
    }

    public partial class EntrepriseDescriptionView : EntityViewBase<EntrepriseDescription>
    {
        public static readonly EntityReferenceProperty<EntrepriseDescription, EntrepriseDescriptionView, Adresse, AdresseView> AdresseSiegeSocialProperty = new EntityReferenceProperty<EntrepriseDescription, EntrepriseDescriptionView, Adresse, AdresseView>("AdresseSiegeSocial");
        public AdresseView AdresseSiegeSocial { get { return GetValue(AdresseSiegeSocialProperty); } set { SetValue(AdresseSiegeSocialProperty, value); } }
        public static readonly EntityInstanceProperty<EntrepriseDescription, EntrepriseDescriptionView> EntrepriseDescriptionViewInstance = new EntityInstanceProperty<EntrepriseDescription, EntrepriseDescriptionView>();
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> NomProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("Nom");
        public string Nom { get { return GetValue(NomProperty); } set { SetValue(NomProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> PrenomProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("Prenom");
        public string Prenom { get { return GetValue(PrenomProperty); } set { SetValue(PrenomProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> DenominationProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("Denomination");
        public string Denomination { get { return GetValue(DenominationProperty); } set { SetValue(DenominationProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> CodeApe2Property = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("CodeApe2");
        public string CodeApe2 { get { return GetValue(CodeApe2Property); } set { SetValue(CodeApe2Property, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string> LibelleActiviteProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, string>("LibelleActivite");
        public string LibelleActivite { get { return GetValue(LibelleActiviteProperty); } set { SetValue(LibelleActiviteProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, decimal?> MontantCapitalProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, decimal?>("MontantCapital");
        public decimal? MontantCapital { get { return GetValue(MontantCapitalProperty); } set { SetValue(MontantCapitalProperty, value); } }
        public static readonly EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination> TypeEntrepriseProperty = new EntityValueProperty<EntrepriseDescription, EntrepriseDescriptionView, TypeDenomination>("TypeEntreprise");
        public TypeDenomination TypeEntreprise { get { return GetValue(TypeEntrepriseProperty); } set { SetValue(TypeEntrepriseProperty, value); } }
    }

    public partial class ContactTiersView : EntityViewBase<ContactTiers>
    {
        public static readonly EntityReferenceProperty<ContactTiers, ContactTiersView, PersonnePhysique, PersonnePhysiqueView> ContactProperty = new EntityReferenceProperty<ContactTiers, ContactTiersView, PersonnePhysique, PersonnePhysiqueView>("Contact");
        public PersonnePhysiqueView Contact { get { return GetValue(ContactProperty); } set { SetValue(ContactProperty, value); } }
        public static readonly EntityValueProperty<ContactTiers, ContactTiersView, Guid> PersonnePhysiqueTiersIdProperty = new EntityValueProperty<ContactTiers, ContactTiersView, Guid>("PersonnePhysiqueTiersId");
        public Guid PersonnePhysiqueTiersId { get { return GetValue(PersonnePhysiqueTiersIdProperty); } set { SetValue(PersonnePhysiqueTiersIdProperty, value); } }
        public static readonly EntityValueProperty<ContactTiers, ContactTiersView, Guid?> FonctionInterlocuteurIdProperty = new EntityValueProperty<ContactTiers, ContactTiersView, Guid?>("FonctionInterlocuteurId");
        public Guid? FonctionInterlocuteurId { get { return GetValue(FonctionInterlocuteurIdProperty); } set { SetValue(FonctionInterlocuteurIdProperty, value); } }
        public static readonly EntityInstanceProperty<ContactTiers, ContactTiersView> ContactTiersViewInstance = new EntityInstanceProperty<ContactTiers, ContactTiersView>();
    }

    public partial class PersonnePhysiqueDescriptionView : EntityViewBase<PersonnePhysiqueDescription>
    {
        public static readonly EntityReferenceProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, Adresse, AdresseView> AdresseProperty = new EntityReferenceProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, Adresse, AdresseView>("Adresse");
        public AdresseView Adresse { get { return GetValue(AdresseProperty); } set { SetValue(AdresseProperty, value); } }
        public static readonly EntityInstanceProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView> PersonnePhysiqueDescriptionViewInstance = new EntityInstanceProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView>();
        public static readonly EntityValueProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, string> NomUsageProperty = new EntityValueProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, string>("NomUsage");
        public string NomUsage { get { return GetValue(NomUsageProperty); } set { SetValue(NomUsageProperty, value); } }
        public static readonly EntityValueProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, Guid?> TitreProperty = new EntityValueProperty<PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView, Guid?>("Titre");
        public Guid? Titre { get { return GetValue(TitreProperty); } set { SetValue(TitreProperty, value); } }
    }

    public partial class EtablissementView : EntityViewBase<Etablissement>
    {
        public static readonly EntityInstanceProperty<Etablissement, EtablissementView> EtablissementViewInstance = new EntityInstanceProperty<Etablissement, EtablissementView>();
        public static readonly EntityValueProperty<Etablissement, EtablissementView, string> NicProperty = new EntityValueProperty<Etablissement, EtablissementView, string>("Nic");
        public string Nic { get { return GetValue(NicProperty); } set { SetValue(NicProperty, value); } }
    }

    public partial class DossierView : EntityViewBase<Dossier>
    {
        public static readonly EntityInstanceProperty<Dossier, DossierView> DossierViewInstance = new EntityInstanceProperty<Dossier, DossierView>();
        public static readonly EntityValueProperty<Dossier, DossierView, string> CodeProperty = new EntityValueProperty<Dossier, DossierView, string>("Code");
        public string Code { get { return GetValue(CodeProperty); } set { SetValue(CodeProperty, value); } }
    }

    public partial class CompteBancaireView : EntityViewBase<CompteBancaire>
    {
        public static readonly EntityInstanceProperty<CompteBancaire, CompteBancaireView> CompteBancaireViewInstance = new EntityInstanceProperty<CompteBancaire, CompteBancaireView>();
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> CodeBanqueProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("CodeBanque");
        public string CodeBanque { get { return GetValue(CodeBanqueProperty); } set { SetValue(CodeBanqueProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> CodeGuichetProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("CodeGuichet");
        public string CodeGuichet { get { return GetValue(CodeGuichetProperty); } set { SetValue(CodeGuichetProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> NumeroCompteProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("NumeroCompte");
        public string NumeroCompte { get { return GetValue(NumeroCompteProperty); } set { SetValue(NumeroCompteProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> CleRibProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("CleRib");
        public string CleRib { get { return GetValue(CleRibProperty); } set { SetValue(CleRibProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> CodeBicProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("CodeBic");
        public string CodeBic { get { return GetValue(CodeBicProperty); } set { SetValue(CodeBicProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> IbanProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("Iban");
        public string Iban { get { return GetValue(IbanProperty); } set { SetValue(IbanProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> DomiciliationProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("Domiciliation");
        public string Domiciliation { get { return GetValue(DomiciliationProperty); } set { SetValue(DomiciliationProperty, value); } }
        public static readonly EntityValueProperty<CompteBancaire, CompteBancaireView, string> TitulaireProperty = new EntityValueProperty<CompteBancaire, CompteBancaireView, string>("Titulaire");
        public string Titulaire { get { return GetValue(TitulaireProperty); } set { SetValue(TitulaireProperty, value); } }
    }

    public partial class PersonnePhysiqueView
    {
        public static readonly EntityValueProperty<PersonnePhysique, PersonnePhysiqueView, Guid> IdProperty = new EntityValueProperty<PersonnePhysique, PersonnePhysiqueView, Guid>("Id");
        public Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
        public static readonly EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView> DescriptionProperty = new EntityReferenceProperty<PersonnePhysique, PersonnePhysiqueView, PersonnePhysiqueDescription, PersonnePhysiqueDescriptionView>("Description");
        public PersonnePhysiqueDescriptionView Description { get { return GetValue(DescriptionProperty); } set { SetValue(DescriptionProperty, value); } }
    }
}
