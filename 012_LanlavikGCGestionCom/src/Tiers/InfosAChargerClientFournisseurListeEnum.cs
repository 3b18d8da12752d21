using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Informations supplémentaires déjà chargées dans <see cref="ITiersGC"/>
    /// à charger pour un ou plusieurs tiers client ou fournisseur.
    /// </summary>
    [Flags]
    [EnumDescription("GestionCom.Tiers.InfosAChargerClientFournisseurListe")]
    public enum InfosAChargerClientFournisseurListeEnum : long
    {
        /// <summary>
        /// Permet de spécifier qu'on ne chargera pas les coordonnées de facturation.
        /// Dans les retours de recherche les coordonnées de facturation sont toujours dans les tiers.
        /// </summary>
        [EnumValueDescription("CoordonneesFacturation")]
        None = 0,
        /// <summary>
        /// Permet de spécifier qu'on ne chargera pas pas les coordonnées
        /// alors que les données spécifiées ici sont chargées par défaut.
        /// </summary>
        [EnumValueDescription("Coordonnees")]
        Coordonnees = 1,
        /// <summary>
        /// Informations de facturation (conditions de règlement, etc...)
        /// </summary>
        [EnumValueDescription("InfosFacturation")]
        InformationsFacturation = 2,
        /// <summary>
        /// Informations comptables (journal, numéro de compte comptable)
        /// </summary>
        [EnumValueDescription("Comptabilite")]
        InformationsComptables = 4,
        /// <summary>
        /// Informations de regroupement/Transferts
        /// </summary>
        [EnumValueDescription("Regroupements")]
        RegroupementsTransfertsDocuments = 8,
        /// <summary>
        /// Informations GRC
        /// </summary>
        [EnumValueDescription("InfosGRC")]
        InformationsGRC = 16,
        /// <summary>
        /// Informations accises
        /// </summary>
        [EnumValueDescription("Accises")]
        InformationsAccises = 32,
        /// <summary>
        /// Informations EDI
        /// </summary>
        [EnumValueDescription("EDI")]
        InformationsEDI = 64,
        /// <summary>
        /// Valeurs des zones libres
        /// </summary>
        [EnumValueDescription("ZonesLibres")]
        ValeursZonesLibres = 128,
        /// <summary>
        /// Coordonnées bancaires
        /// </summary>
        [EnumValueDescription("CoordonneesBancaires")]
        CoordonneesBancaires = 256,
        /// <summary>
        /// Informations relatives a la forme des documents
        /// </summary>
        [EnumValueDescription("Documents")]
        FormesDocuments = 512,

        // si on charge la ListeAdresses ne pas utiliser à priori CoordonneesLivraison qui est gardé par webGC pour compatibilité ascendante
        [EnumValueDescription("CoordonneesLivraison")]
        CoordonneesLivraisonParDefaut = 1024,  // trabn_adr_liv

        /// <summary>
        /// Tout is the OR of every flag, 57343: all bits up to 32768 except 8192, which no member
        /// uses. A flag added later stays outside Tout until it is listed there. The numbers differ
        /// from InfosAChargerClientEnum (BlocNotes is 1024 there and 16384 here), so map between
        /// the two by name.
        /// </summary>
        [EnumValueDescription("Entreprise")]
        InformationsEntreprise = 2048,
        
        /// <summary>
        /// Coordonnées de transport
        /// </summary>
        [EnumValueDescription("Transport")]
        InformationsTransport = 4096,

        /// <summary>
        /// Bloc notes
        /// </summary>
        [EnumValueDescription("BlocNotes")]
        BlocNotes = 16384,
 
        /// <summary>
        /// Contacts
        /// </summary>
        [EnumValueDescription("NomContacts")]
        Contacts = 32768,

        /// <summary>
        /// Permet de spécifier qu'on veut que les coordonnées soient chargées (par défaut elles ne sont pas chargées).
        /// Tout sauf les données relatives à des caractéristiques multiples.
        /// Il faut juste que ce soit les dernières informations du type flag de cette énuméaration
        /// </summary>
        [EnumValueDescription("")]
        Tout = Coordonnees | Contacts | InformationsFacturation | InformationsComptables | RegroupementsTransfertsDocuments |
                 InformationsGRC | InformationsAccises | InformationsEDI | ValeursZonesLibres | CoordonneesBancaires |
                 FormesDocuments | CoordonneesLivraisonParDefaut | InformationsEntreprise | InformationsTransport | BlocNotes,
        // named by callers (part 013 ClientFournisseurListeRules, as the categories of its search fields); no file shows their codes
        [EnumValueDescription("Base")]
        Base = 65536,
        [EnumValueDescription("CoordonneesLivraisonDefaut")]
        CoordonneesLivraisonDefaut = 131072,
        [EnumValueDescription("Documents")]
        Documents = 262144,
        [EnumValueDescription("InfosAccises")]
        InfosAccises = 524288,
        [EnumValueDescription("InfosComptables")]
        InfosComptables = 1048576,
        [EnumValueDescription("InfosEDI")]
        InfosEDI = 2097152,
        [EnumValueDescription("InfosEntreprise")]
        InfosEntreprise = 4194304,
        [EnumValueDescription("InfosFacturation")]
        InfosFacturation = 8388608,
        [EnumValueDescription("InfosGRC")]
        InfosGRC = 16777216,
        [EnumValueDescription("InfosTransport")]
        InfosTransport = 33554432,
        [EnumValueDescription("Regroupements")]
        Regroupements = 67108864,
        [EnumValueDescription("ZonesLibres")]
        ZonesLibres = 134217728,
        // named by callers; no file shows its code: the next free bits
        Instruction = 268435456,
        Structure = 536870912,
        // named by callers: no information beyond the list's own (None under their names)
        Aucun = None,
        Aucune = None,
        // named by the connector's customer correspondences: the list's own information (code and name) (None)
        CLIENT = None,
        // named by callers (the client and supplier streaming services): the flags above under other names
        CoordonneesLivraison = CoordonneesLivraisonParDefaut,
        InfosGrc = InfosGRC,
        InformationsEdi = InfosEDI,
        InfosBancaires = CoordonneesBancaires,
        InformationBancaires = CoordonneesBancaires,
        InformationBlocNotes = BlocNotes,
        // named by callers (the campaign statistics' customers); no file shows its code: the next free bit
        InfosAffichageActionCommerciale = 1073741824,
        // named by the connector's reception summary (the customers it looks up); no file shows their codes: the next free
        // bits, beyond an int's (the enum is widened to long for them)
        Civilite = 2147483648,
        DomaineActivite = 4294967296,
        Site = 8589934592,
        // named by the customer/supplier lookup's columns (ClientFournisseurListeUIRules), each the part its columns bind
        // under (InfosFacturation, InfosEntreprise, InfosComptables, Regroupements, CoordonneesLivraisonDefaut,
        // InfosTransport, InfosEDI, InfosAccises), the bank details and the other contacts ("NomContacts")
        Commercial = InfosFacturation,
        Entreprise = InfosEntreprise,
        Comptable = InfosComptables,
        Regroupement = Regroupements,
        Livraison = CoordonneesLivraisonDefaut,
        Transport = InfosTransport,
        Edi = InfosEDI,
        Accises = InfosAccises,
        Bancaire = CoordonneesBancaires,
        AutresContacts = Contacts,
        // named by the customer and supplier lookups (their search by typed code): no information beyond the list's own (None)
        AucunInfo = None,
    }
}
