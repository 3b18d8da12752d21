using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les types de connecteurs possibles.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeConnecteur")]
    public enum TypeConnecteurEnum
    {
        /// <summary>
        /// Connecteur à Prestashop.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("PREST", "PREST")]
        Prestashop,

        /// <summary>
        /// Connecteur à Suivi ETA.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("SVETA", "SVETA")]
        SuiviETA,

        /// <summary>
        /// Connecteur à Plugwine.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("PLUGW", "PLUGW")]
        Plugwine,

        /// <summary> 
        /// Connecteur à Live Market.
        /// </summary> 
        [EnumMember]
        [EnumValueDescription("LIVE", "LIVE")]
        LiveMarket,

        /// <summary>
        /// Connecteur à KarnottWeb
        /// </summary>
        [EnumMember]
        [EnumValueDescription("KARNO", "KARNO")]
        Karnott,

        /// <summary>
        /// Connecteur à TWIL.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("TWIL", "TWIL")]
        Twil,

        /// <summary>
        /// Autre connecteur.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("AUTRE", "AUTRE")]
        Autre,
        // Named by the connector rules (part 013); no file shows their codes.
        [EnumMember] [EnumValueDescription("Isaweb", "Isaweb")] Isaweb,
        [EnumMember] [EnumValueDescription("Pgi", "Pgi")] Pgi,
        [EnumMember] [EnumValueDescription("SageWinCashCasino", "SageWinCashCasino")] SageWinCashCasino,
        [EnumMember] [EnumValueDescription("SageCiel", "SageCiel")] SageCiel,
        [EnumMember] [EnumValueDescription("SageAO", "SageAO")] SageAO,
        [EnumMember] [EnumValueDescription("Hub", "Hub")] Hub,
        [EnumMember] [EnumValueDescription("Consult", "Consult")] Consult,
        // Named by the connectors' data access (part 014); no file shows their codes.
        [EnumMember] [EnumValueDescription("Import", "Import")] Import,
        [EnumMember] [EnumValueDescription("Ecommerce", "Ecommerce")] Ecommerce,
        [EnumMember] [EnumValueDescription("Marketplace", "Marketplace")] Marketplace,

        // no file shows its code (the company-identification connector the tiers import names beside DUNS)
        [EnumMember]
        [EnumValueDescription("DIE", "DIE")]
        DIE,

        // named by callers; no file shows its code (the connector list's server connector)
        [EnumMember]
        [EnumValueDescription("Serveur", "Serveur")]
        Serveur,

        // named by callers; no file shows its code (the connector to the "cave a expedition" service)
        [EnumMember]
        [EnumValueDescription("CAVEX", "CAVEX")]
        ConnecteurCaveAExpedition,

        // named by callers; no file shows its code (the commercial-catalogue connector)
        [EnumMember]
        [EnumValueDescription("CATAL", "CATAL")]
        CatalogueCommercial,
        // named by the connector settings screen; no file shows their codes: the names stand as the codes
        [EnumMember] [EnumValueDescription("Webservice", "Webservice")] Webservice,
        [EnumMember] [EnumValueDescription("Standard", "Standard")] Standard,
        [EnumMember] [EnumValueDescription("ERPStandard", "ERPStandard")] ERPStandard,
        // named by the connector's sending summary (its CSV file connectors); no file shows their codes: the names stand as the codes
        [EnumMember] [EnumValueDescription("FichierCsvEcritureComptable", "FichierCsvEcritureComptable")] FichierCsvEcritureComptable,
        [EnumMember] [EnumValueDescription("FichierCsvTravauxGlobaux", "FichierCsvTravauxGlobaux")] FichierCsvTravauxGlobaux,
        [EnumMember] [EnumValueDescription("FichierCsvEtatSortie", "FichierCsvEtatSortie")] FichierCsvEtatSortie,
        [EnumMember] [EnumValueDescription("FichierCsvEcritureRegroupee", "FichierCsvEcritureRegroupee")] FichierCsvEcritureRegroupee,
        [EnumMember] [EnumValueDescription("FichierCsvDocumentsValides", "FichierCsvDocumentsValides")] FichierCsvDocumentsValides,
        // named by the connector's product correspondences: members above under other names (same value)
        prestashop = Prestashop,
        karnott = Karnott,
        PrestaShop = Prestashop,
        // named by the connector's reception summary; no file shows their codes: the names stand as the codes
        [EnumMember] [EnumValueDescription("Neptune", "Neptune")] Neptune = 29,
        [EnumMember] [EnumValueDescription("Shopopop", "Shopopop")] Shopopop = 30
    }
}
