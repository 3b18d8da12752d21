using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Informations supplémentaires à charger pour un ou plusieurs clients.
    /// </summary>
    [Flags]
    public enum InfosAChargerClientEnum
    {
        /// <summary>
        /// Aucune information supplémentaire
        /// </summary>
        None = 1,

        /// <summary>
        /// Informations de facturation
        /// </summary>
        InformationsFacturation = 1 << 1,

        /// <summary>
        /// Informations comptables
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
        /// Bloc notes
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

        /// <summary>
        /// Toutes les informations supplémentaires
        /// </summary>
        Tout = InformationsFacturation | InformationsComptables | RegroupementsTransfertsDocuments | InformationsGRC |
               InformationsAccises | InformationsEDI | ValeursZonesLibres | ComptesBancaires | FormesDocuments |
               BlocNotes | Tpv | Livraison,
        // named by callers; no file shows its code
        Complet,
        ADDITIONALINFO = 1 << 13,
        // named by the connector's sending summary; no file shows them: chosen, the customer itself (None), its complement
        // (ADDITIONALINFO), its address book and carrier (delivery), its free values
        Client = None,
        ClientFournisseurCompl = ADDITIONALINFO,
        CarnetAdresse = Livraison,
        Transporteur = Livraison,
        Valeur = ValeursZonesLibres,
        // named by callers; no file shows its code: the blocks above under the names callers give them
        AucuneInfo = None,
        Aucun = None,
        Adresse = None,
        InfosClient = None,
        Facturation = InformationsFacturation,
        InfosFacturation = InformationsFacturation,
        InfosAccises = InformationsAccises,
        GestionAccisesEtCarburantDetaxe = InformationsAccises,
        InformationGrc = InformationsGRC,
        InfosEDI = InformationsEDI,
        ZonesLibres = ValeursZonesLibres,
        ZonesLibresTiers = ValeursZonesLibres,
        ValeursDesZonesLibres = ValeursZonesLibres,
        CoordonneesBancaires = ComptesBancaires,
        Documents = FormesDocuments,
        PourTPV = Tpv,
        AdressesLivraison = Livraison,
        InformationsTransport = Livraison,
        // named by callers; no file shows its code: the next free bits
        Contacts = 1 << 14,
        ForcerAChargerLeClientDepot = 1 << 15,
        // named by callers (part 014 DepotService); no file shows its code: the description only, as None
        Description = None,
        // named by callers (the address interop of part 015): the billing and delivery blocks under other names
        DonneesFacturation = InformationsFacturation,
        DonneesLivraison = Livraison,
        // named by callers (ClientFournisseurUIRules: the reference data a section of the customer record loads); no file shows their codes: the next free bits
        Groupement = 1 << 16,
        GroupementAchat = 1 << 17,
        Transport = 1 << 18,
        Representant = 1 << 19,
        CodesLibelles = 1 << 20,
        Titre = 1 << 21,
        ModelePresentationImpression = 1 << 22,
        Traduction = 1 << 23,
        Regroupement = 1 << 24,
        DelaiReglement = 1 << 25,
        // named by the customer/supplier record (015): the document forms and the free-field values, under other names
        DonneesDocument = FormesDocuments,
        ValeurZonesLibresTiers = ValeursZonesLibres,
        // named by the customer record's module (015), the blocks it loads a customer with: all of them, as Tout
        ClientFournisseurCoordEntrepriseReglementEchG = Tout,
        // named by the connector's reception summary (the customers it updates); no file shows them: the next free bits
        Adresses = 1 << 26,
        MarqueActivite = 1 << 27,
        Province = 1 << 28,
        // named by the document interop manager (a customer read with its lines of settings: billing and delivery); no file shows it
        Lignes = InformationsFacturation | Livraison,
        // named by the customer works module (015: the customer read for the stock view, with its third-party roles); no file shows it: the next free bit
        GestionRolesTiers = 1 << 29,
    }
}
