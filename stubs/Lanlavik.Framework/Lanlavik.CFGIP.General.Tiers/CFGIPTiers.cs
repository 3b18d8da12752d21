// Stand-in for the maker's CFGIP framework (Lanlavik.CFGIP.General.Tiers and
// Lanlavik.CFGIP.General.Parametres.Tiers): the shared third-party entities (address, contact
// details, natural person, bank account, contact) and parameters (title, kind of name) that the
// GestionCom entities hold.
using System.Runtime.Serialization;

namespace Lanlavik.CFGIP.General.Tiers
{
    [DataContract]
    public partial class Adresse
    {
    }

    [DataContract]
    public partial class Coordonnees
    {
    }

    [DataContract]
    public partial class PersonnePhysique
    {
    }

    [DataContract]
    public partial class CompteBancaire
    {
    }

    [DataContract]
    public partial class ContactTiers
    {
    }
}

namespace Lanlavik.CFGIP.General.Parametres.Tiers
{
    [DataContract]
    public partial class Titre
    {
    }

    /// <summary>Whether a third party is a person or a company; the values come with their callers.</summary>
    public enum TypeDenomination
    {
        PersonnePhysique,
        Entreprise,
        Association,
        // The kinds of a company (EntrepriseDescription.TypeEntreprise): a company known by its
        // trade name, or a sole trader known by a person's name; the other names are the same kinds.
        Societe,
        EntrepriseIndividuelle,
        RaisonSociale = Societe,
        TypeEntrepriseMorale = Societe,
        Nom = EntrepriseIndividuelle,
        Individuelle = EntrepriseIndividuelle,
        // named by the transport note lines (LigneBonTransportUIView), which show the Nom of such a company: a company known by a person's name
        AutrePersonne = EntrepriseIndividuelle,
        Denomination = Societe,
        // Other names the callers give the same kinds.
        Physique = PersonnePhysique,
        ePersonnePhysique = PersonnePhysique,
        PERSONNE_PHYSIQUE = PersonnePhysique,
        // named by the movement-title entry (a carrier that is a natural person gives a last and a first name)
        PP = PersonnePhysique,
        eEntreprise = Entreprise,
        eAssociation = Association,
        Personne_Physique = PersonnePhysique,
        Personne_Morale = Entreprise,
        // A kind not known (the import of third parties gives it to a code it does not read).
        Inconnu = -1,
        // No kind given (the settings duplication's callers); a value of its own, after EntrepriseIndividuelle.
        NONE = 5,
        PasDeDenomination = NONE,
        // named by callers; no file shows its code
        PersonneMorale = 6,
        // Named by PrestashopRules (part 013), whose switch maps them as ClientFournisseurRules maps PersonnePhysique, Entreprise, Association.
        Particulier = PersonnePhysique,
        PME = Entreprise,
        PMI = Association,
        // named by callers (ReceptionDonneesDocumentConnecteurRules): the natural person under another name
        PersPhysique = PersonnePhysique,
        Personne = PersonnePhysique,
        // named by callers (part 014 ClientService, GestionRolesTiersService); no file shows its code
        ClientChorusPro = 9,
        ClientPublic = 10,
        Entreprise_Personne = 11,
        // named by EntrepriseDescriptionViewUIRules (part 015), whose switch keeps per kind the name fields it describes:
        // a company known by its name (Societe), a sole trader known by a person's name (EntrepriseIndividuelle), and a
        // person who is also a legal entity; no file shows the last one's code
        NonPhysique = Societe,
        PhysiqueNonMorale = EntrepriseIndividuelle,
        PhysiqueMorale = 12,
        // named by RepresentantFiscalUIView (part 015): the choice between appearing under a name and first name (a sole
        // trader's kind) or under a trade name (a company's kind)
        ApparaitreNom = EntrepriseIndividuelle,
        ApparaitreDenomination = Societe,
        // named by RepresentantView (part 015): a company shown under its trade name, or under a person's name and first name
        EntrepriseComplete = Societe,
        EntrepriseIncomplete = EntrepriseIndividuelle,
        // named by ClientFournisseurUIRules (part 015), the company kind a family's identification gives: a company known by
        // its trade name (Commercial), and none for a private person (PersonneMoraleIndispo); no file shows the latter's code
        Commercial = Societe,
        PersonneMoraleIndispo = 13,
        // named by the customer/supplier record's view (015): a private person (Part), a professional known by its trade
        // name (Professionnel), a legal person (Morale); Mixte, a company known by both a person's name and a trade name,
        // has no code in any file
        Part = PersonnePhysique,
        Professionnel = Societe,
        Morale = PersonneMorale,
        Mixte = 14,
        // named by the depot entry (015), the level at which a depot's name is kept: a depot of an invoicing company, a depot
        // that is also a carrier, a plain depot; no file shows their codes: the next free values
        TiersDepotEntFact = 15,
        TiersTransporteurDepot = 16,
        TiersDepot = 17,
        // named by the representative's view (015's RepresentantUIView), its three kinds: a natural person (PP, above), a company
        // known by a person's name and first name (SARL: the view carries them over from the person) and a company known by
        // its trade name (EURL)
        SARL = EntrepriseIndividuelle,
        EURL = Societe,
    }
}
