using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Informations supplémentaires déjà chargées dans <see cref="ITiersGC"/>
    /// à charger pour un ou plusieurs tiers client ou fournisseur.
    /// </summary>
    [Flags]
    public enum InfosAChargerFournisseurEnum
    {
        /// <summary>
        /// Permet de spécifier qu'on ne chargera pas les coordonnées.
        /// Dans les retours de recherche les coordonnées sont toujours dans les tiers.
        /// </summary>
        None = 1,

        /// <summary>
        /// Informations de facturation (conditions de règlement, etc...)
        /// </summary>
        InformationsFacturation = 1 << 1,

        /// <summary>
        /// Informations comptables (journal, numéro de compte comptable)
        /// </summary>
        InformationsComptables = 1 << 2,

        /// <summary>
        /// Informations de regroupement/Transferts
        /// </summary>
        RegroupementsTransfertsDocuments = 1 << 3,

        /// <summary>
        /// Informations GRC
        /// </summary>
        InformationsGRC = 1 << 4,

        /// <summary>
        /// Informations accises
        /// </summary>
        InformationsAccises = 1 << 5,

        /// <summary>
        /// Informations EDI
        /// </summary>
        InformationsEDI = 1 << 6,

        /// <summary>
        /// Valeurs des zones libres
        /// </summary>
        ValeursZonesLibres = 1 << 7,

        /// <summary>
        /// Coordonnées bancaires
        /// </summary>
        ComptesBancaires = 1 << 8,

        /// <summary>
        /// Informations relatives a la forme des documents
        /// </summary>
        FormesDocuments = 1 << 9,

        /// <summary>
        /// BlocNotes is 1 &lt;&lt; 10 = 1024 here but 16384 in
        /// InfosAChargerClientFournisseurListeEnum, so values cannot be cast between these enums.
        /// None is 1, a real bit, so None | InformationsFacturation = 3, and
        /// default(InfosAChargerFournisseurEnum), 0, matches no member.
        /// </summary>
        BlocNotes = 1 << 10,

        /// <summary>
        /// Informations TPV
        /// </summary>
        Tpv = 1 << 11,

        /// <summary>
        /// Informations sur la livraison
        /// </summary>
        Livraison = 1 << 12,

        // named by callers; no file shows its code
        Principal = 1 << 13,
        AchatGeneral = 1 << 14,
        // named by callers; no file shows its code: the blocks above under the names callers give them
        AucuneInfo = None,
        Aucun = None,
        InfosFournisseur = None,
        InfosFacturation = InformationsFacturation,
        InfosAccises = InformationsAccises,
        AccisesParametres = InformationsAccises,
        InformationGrc = InformationsGRC,
        ZonesLibres = ValeursZonesLibres,
        ZonesLibresTiers = ValeursZonesLibres,
        CoordonneesBancaires = ComptesBancaires,
        AdresseLivraison = Livraison,
        AdressesLivraison = Livraison,
        FournisseurComplet = InformationsFacturation | InformationsComptables | RegroupementsTransfertsDocuments | InformationsGRC |
               InformationsAccises | InformationsEDI | ValeursZonesLibres | ComptesBancaires | FormesDocuments | BlocNotes | Tpv | Livraison,
        // named by callers; no file shows its code: the next free bits
        GestionRolesTiers = 1 << 15,
        CoordonneesInformationsContactPrincipal = 1 << 16,
        // named by callers (part 014 DepotService); no file shows its code: the description only, as None
        Description = None,
        // named by callers (the address interop of part 015): the billing and delivery blocks under other names
        DonneesFacturation = InformationsFacturation,
        DonneesLivraison = Livraison,
        // named by callers (ClientFournisseurUIRules: the reference data a section of the supplier record loads); no file shows their codes: the next free bits
        Groupement = 1 << 17,
        GroupementAchat = 1 << 18,
        Transporteur = 1 << 19,
        Representant = 1 << 20,
        CodesLibelles = 1 << 21,
        Titre = 1 << 22,
        ModelePresentationImpression = 1 << 23,
        Traduction = 1 << 24,
        DelaiReglement = 1 << 25,
        // named by the customer/supplier record (015): the document forms and the free-field values, under other names
        DonneesDocument = FormesDocuments,
        ValeurZonesLibresTiers = ValeursZonesLibres,
        // named by the supplier record's module (015), the blocks it loads a supplier with: all of them, as FournisseurComplet
        Tout = FournisseurComplet,
    }
}
