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
        GRF = 0x2001
    }
}
