using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Concerto.Enums
{
    #region Enumerations Type Message

    /// <summary>
    /// _nom_ Enumérateur des types de message possibles
    /// </summary>
    public enum TypeMouvementEnum
    {
        /// <summary>
        /// Vente France DAA
        /// </summary>
        [XmlEnum("VFRA1")]
        [EnumValueDescription("Vente France DAA", "VFRA1")]
        VFRA1,

        /// <summary>
        /// Vente France DSA
        /// </summary>
        [XmlEnum("VFRA2")]
        [EnumValueDescription("Vente France DSA", "VFRA2")]
        VFRA2,

        /// <summary>
        /// Vente Etranger MI
        /// </summary>
        [XmlEnum("VET")]
        [EnumValueDescription("Vente Etranger MI", "VET")]
        VET,

        /// <summary>
        /// Vente Etranger DSA
        /// </summary>
        [XmlEnum("VET2")]
        [EnumValueDescription("Vente Etranger DSA", "VET2")]
        VET2,

        /// <summary>
        /// Mutation Diverses France
        /// </summary>
        [XmlEnum("MUTFR")]
        [EnumValueDescription("Mutations France diverses", "MUTFR")]
        MUTFR,
        // no file shows its code
        [XmlEnum("Divers")]
        [EnumValueDescription("Divers", "Divers")]
        Divers,
        [XmlEnum("Normal")]
        [EnumValueDescription("Normal", "Normal")]
        Normal,
        [XmlEnum("Mutation")]
        [EnumValueDescription("Mutation", "Mutation")]
        Mutation,
        [XmlEnum("MarcheInterieur")]
        [EnumValueDescription("MarcheInterieur", "MarcheInterieur")]
        MarcheInterieur,
        [XmlEnum("Collectif")]
        [EnumValueDescription("Collectif", "Collectif")]
        Collectif
    }

    #endregion

    #region Enumerations Type Scenario

    /// <summary>
    /// _nom_ Enumérateur des types de scénario possibles
    /// </summary>
    public enum TypeScenarioConcertoEnum
    {
        /// <summary>
        /// Vente / France / Mise à la consommation
        /// </summary>
        [XmlEnum("VENTE/FR/MI/0")]
        [EnumValueDescription("VENTE/FR/MI/0", "VENTE/FR/MI/0")]
        VENTE_FR_MI_0,

        /// <summary>
        /// Vente / France / Antiquité
        /// </summary>
        [XmlEnum("VENTE/FR/AQ/0")]
        [EnumValueDescription("VENTE/FR/AQ/0", "VENTE/FR/AQ/0")]
        VENTE_FR_AQ_0,

        /// <summary>
        /// Vente / Intra-UE / Mise à la consommation
        /// </summary>
        [XmlEnum("VENTE/UE/MI/0")]
        [EnumValueDescription("VENTE/UE/MI/0", "VENTE/UE/MI/0")]
        VENTE_UE_MI_0,

        /// <summary>
        /// Vente / Intra-UE / Antiquité
        /// </summary>
        [XmlEnum("VENTE/UE/AQ/0")]
        [EnumValueDescription("VENTE/UE/AQ/0", "VENTE/UE/AQ/0")]
        VENTE_UE_AQ_0,

        /// <summary>
        /// Vente / Export / Mise à la consommation
        /// </summary>
        [XmlEnum("VENTE/EX/MI/0")]
        [EnumValueDescription("VENTE/EX/MI/0", "VENTE/EX/MI/0")]
        VENTE_EX_MI_0,

        /// <summary>
        /// Mutation / France / Antiquité
        /// </summary>
        [XmlEnum("MUTATION/FR/AQ/0")]
        [EnumValueDescription("MUTATION/FR/AQ/0", "MUTATION/FR/AQ/0")]
        MUTATION_FR_AQ_0,
        // no file shows its code
        [XmlEnum("DMP")]
        [EnumValueDescription("DMP", "DMP")]
        DMP,
        [XmlEnum("Export")]
        [EnumValueDescription("Export", "Export")]
        Export,
        [XmlEnum("VitiVinicole")]
        [EnumValueDescription("VitiVinicole", "VitiVinicole")]
        VitiVinicole,
        [XmlEnum("DAA")]
        [EnumValueDescription("DAA", "DAA")]
        DAA,
        [XmlEnum("VersLaMetropole")]
        [EnumValueDescription("VersLaMetropole", "VersLaMetropole")]
        VersLaMetropole,
        [XmlEnum("VersLaCirco")]
        [EnumValueDescription("VersLaCirco", "VersLaCirco")]
        VersLaCirco,
        // named by the movement-title Concerto message (state wines); no file shows their codes: their names stand as their codes
        [XmlEnum("VinDEtatUniCir_Entre_Etat_Membre")]
        [EnumValueDescription("VinDEtatUniCir_Entre_Etat_Membre", "VinDEtatUniCir_Entre_Etat_Membre")]
        VinDEtatUniCir_Entre_Etat_Membre = 12,
        [XmlEnum("VinDEtat_DiverCir_Export")]
        [EnumValueDescription("VinDEtat_DiverCir_Export", "VinDEtat_DiverCir_Export")]
        VinDEtat_DiverCir_Export = 13,
        [XmlEnum("VinDEtat_UniCir_Export")]
        [EnumValueDescription("VinDEtat_UniCir_Export", "VinDEtat_UniCir_Export")]
        VinDEtat_UniCir_Export = 14,
        [XmlEnum("VinDEtat_UniCir_Entre_Etat_Membre_Sortie")]
        [EnumValueDescription("VinDEtat_UniCir_Entre_Etat_Membre_Sortie", "VinDEtat_UniCir_Entre_Etat_Membre_Sortie")]
        VinDEtat_UniCir_Entre_Etat_Membre_Sortie = 15,
    }

    #endregion

    #region Enumerations Type Produit

    /// <summary>
    /// _nom_ Enumérateur des types de produits possibles
    /// </summary>
    public enum TypeProduitConcertoEnum
    {
        /// <summary>
        /// Cognac
        /// </summary>
        [XmlEnum("COG")]
        [EnumValueDescription("COG", "Cognac")]
        Cognac,

        /// <summary>
        /// Pineau
        /// </summary>
        [XmlEnum("PIN")]
        [EnumValueDescription("PIN", "Pineau")]
        Pineau,

        /// <summary>
        /// Armagnac
        /// </summary>
        [XmlEnum("ARM")]
        [EnumValueDescription("ARM", "Armagnac")]
        Armagnac,

        /// <summary>
        /// Floc de Gascogne
        /// </summary>
        [XmlEnum("FLO")]
        [EnumValueDescription("FLO", "Floc de Gasgogne")]
        FlocGasgogne,

        /// <summary>
        /// Autres
        /// </summary>
        [XmlEnum("DIV")]
        [EnumValueDescription("DIV", "Divers")]
        Divers,
        // no file shows its code
        [XmlEnum("BRSVinicole")]
        [EnumValueDescription("BRSVinicole", "BRSVinicole")]
        BRSVinicole,
        [XmlEnum("BRSViti")]
        [EnumValueDescription("BRSViti", "BRSViti")]
        BRSViti,
        [XmlEnum("FMV")]
        [EnumValueDescription("FMV", "FMV")]
        FMV,
        // named by the movement-title Concerto message; no file shows their codes: their names stand as their codes
        [XmlEnum("CidrePoire")]
        [EnumValueDescription("CidrePoire", "CidrePoire")]
        CidrePoire = 8,
        [XmlEnum("VinEtat")]
        [EnumValueDescription("VinEtat", "VinEtat")]
        VinEtat = 9,
    }

    #endregion

    #region Enumerations Type Récipient

    /// <summary>
    /// _nom_ Enumérateur des types de récipients possibles
    /// </summary>
    public enum TypeRecipientEnum
    {
        /// <summary>
        /// Bouteilles
        /// </summary>
        [XmlEnum("BOUT")]
        [EnumValueDescription("Bouteilles", "BOUT")]
        Bouteilles,

        /// <summary>
        /// Citerne
        /// </summary>
        [XmlEnum("CITER")]
        [EnumValueDescription("Citerne", "CITER")]
        Citerne,

        /// <summary>
        /// Cubitenaire
        /// </summary>
        [XmlEnum("CUBI")]
        [EnumValueDescription("Cubitenaire", "CUBI")]
        Cubitenaire,

        /// <summary>
        /// Fût
        /// </summary>
        [XmlEnum("FUT")]
        [EnumValueDescription("Fût", "FUT")]
        Fut,

        /// <summary>
        /// Grand Récipient Vrac
        /// </summary>
        [XmlEnum("GRV")]
        [EnumValueDescription("Grand Récipient Vrac", "GRV")]
        GrandRecipientVrac,
        // named by the movement-title Concerto message; no file shows their codes: their names stand as their codes
        [XmlEnum("EgazotOuDolium")]
        [EnumValueDescription("EgazotOuDolium", "EgazotOuDolium")]
        EgazotOuDolium = 5,
        [XmlEnum("BouteilleOuAutre")]
        [EnumValueDescription("BouteilleOuAutre", "BouteilleOuAutre")]
        BouteilleOuAutre = 6,
    }


    #endregion

    #region Enumerations Durées

    /// <summary>
    /// _nom_ Enumérateur des types d'unités possibles
    /// </summary>
    public enum UniteDureeEnum
    {
        /// <summary>
        /// Jour
        /// </summary>
        [XmlEnum("JOUR")]
        [EnumValueDescription("Jour", "JOUR")]
        Jour,

        /// <summary>
        /// Heure
        /// </summary>
        [XmlEnum("HEURE")]
        [EnumValueDescription("Heure", "HEURE")]
        Heure
    }

    #endregion

    #region Enumerations Unités

    /// <summary>
    /// _nom_ Enumérateur des types d'unités possibles
    /// </summary>
    public enum UniteMesurageEnum
    {
        /// <summary>
        /// Litre
        /// </summary>
        [XmlEnum("LTR")]
        [EnumValueDescription("Litres", "LTR")]
        Litres,

        /// <summary>
        /// Litre d\'alcool pur
        /// </summary>
        [XmlEnum("LPA")]
        [EnumValueDescription("Litres d'alcool pur", "LPA")]
        LitresAlcoolPur,
        // named by the movement-title Concerto message; no file shows its code: its name stands as its code
        [XmlEnum("Hectolitres")]
        [EnumValueDescription("Hectolitres", "Hectolitres")]
        Hectolitres = 2
    }

    #endregion
}
