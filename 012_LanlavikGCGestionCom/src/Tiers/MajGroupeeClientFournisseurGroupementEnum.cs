using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum regroupant les groupements à afficher de l'écran MajGroupee de client/fournisseur
    /// </summary>
    [EnumDescription("GestionCom.Tiers.MajGroupeeClientFournisseurForm")]
    [Flags]
    public enum MajGroupeeClientFournisseurGroupementEnum
    {
        /// <summary>
        /// Aucun groupement
        /// </summary>
        [EnumValueDescription("Inconnu", "Inconnu")]
        Inconnu = 0x0001,

        /// <summary>
        /// Groupement coordonnées
        /// </summary>
        [EnumValueDescription("Coordonnees", "COORDONNEES")]
        Coordonnees = 0x0002,

        /// <summary>
        /// Groupement informations
        /// </summary>
        [EnumValueDescription("Informations", "INFOS")]
        Informations = 0x0004,

        /// <summary>
        /// Group des zones libres
        /// </summary>
        [EnumValueDescription("ZoneLibre", "ZONESLIBRES")]
        ZonesLibres = 0x0008,

        /// <summary>
        /// Groupement des entreprises
        /// </summary>
        [EnumValueDescription("Entreprises", "ENTREPRISES")]
        Entreprises = 0x0010,

        /// <summary>
        /// Groupement comptabilité
        /// </summary>
        [EnumValueDescription("Comptabilite", "COMPTABILITE")]
        Comptabilite = 0x0020,

        /// <summary>
        /// Groupement de l'adresse de livraison
        /// </summary>
        [EnumValueDescription("CoordAdresseLivraison", "COORDADRESSELIVRAISON")]
        CoordAdresseLivraison = 0x0040,

        /// <summary>
        /// Groupemtn des paramètres de transport et d'expedition
        /// </summary>
        [EnumValueDescription("TranspExpAdresseLivraison", "TRANSPEXPEDADRESSELIVRAISON")]
        TranspExpAdresseLivraison = 0x0080,

        /// <summary>
        /// Groupement paramètres GRC
        /// </summary>
        [EnumValueDescription("GRC", "GRC")]
        GRC = 0x0100,

        /// <summary>
        /// Groupement des paramètres documents éditables
        /// </summary>
        [EnumValueDescription("Documents", "DOCUMENTS")]
        Documents = 0x0200,

        /// <summary>
        /// Groupement des paramètres accises
        /// </summary>
        [EnumValueDescription("Accises", "ACCISES")]
        Accises = 0x0400,

        /// <summary>
        /// Groupement des paramètres de regroupement (document créer depuis un autre par exemple)
        /// </summary>
        [EnumValueDescription("Regroupement", "REGROUPEMENT")]
        Regroupement = 0x0800

        ,
        /// <summary>
        /// Groupement des paramètres Informations EDI
        /// </summary>
        [EnumValueDescription("InformationEDI", "INFORMATIONEDI")]
        InformationEDI = 0x1000
        ,
        /// <summary>
        /// Groupement Taxes
        /// </summary>
        [EnumValueDescription("Taxes", "TAXES")]
        Taxes = 0x2000
        ,

        /// <summary>
        /// Groupement des informations GRF
        /// </summary>
        [EnumValueDescription("GRF", "GRF")]
        GRF = 0x100000,

        // Named by the grouped update's module (015), the groups above under the names it gives them: the delivery address,
        // the carrier and its port billing, the documents' forms, the regroupings, the excise settings.
        Livraison = CoordAdresseLivraison,
        Transporteur = TranspExpAdresseLivraison,
        DocFacture = Documents,
        Regroupements = Regroupement,
        SoumisAccise = Accises,

        // Named by the grouped update's module (015); no file shows their codes: the next free bits.
        /// <summary>
        /// Groupement des informations communes aux clients et aux fournisseurs (type, titre, pays, famille...)
        /// </summary>
        [EnumValueDescription("GroupeClientEtFournisseur", "GROUPECLIENTETFOURNISSEUR")]
        GroupeClientEtFournisseur = 0x4000,

        /// <summary>
        /// Groupement facturation et taxation (pays de taxation, situation TVA, facturation, règlement...)
        /// </summary>
        [EnumValueDescription("FactureTaxation", "FACTURETAXATION")]
        FactureTaxation = 0x8000,

        /// <summary>
        /// Groupement identification (N° SIREN)
        /// </summary>
        [EnumValueDescription("Identification", "IDENTIFICATION")]
        Identification = 0x10000,

        /// <summary>
        /// Groupement expédition (étiquettes colis et palettes)
        /// </summary>
        [EnumValueDescription("Expedition", "EXPEDITION")]
        Expedition = 0x20000,

        /// <summary>
        /// Groupement enregistrement
        /// </summary>
        [EnumValueDescription("Enregistrement", "ENREGISTREMENT")]
        Enregistrement = 0x40000,

        /// <summary>
        /// Groupement fabrication
        /// </summary>
        [EnumValueDescription("Fabrication", "FABRICATION")]
        Fabrication = 0x80000
    }
}
