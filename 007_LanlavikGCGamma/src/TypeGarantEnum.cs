using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que le type de garant peut prendre;
    /// </summary>
    public enum TypeGarantEnum
    {
        /// <summary>
        /// Expediteur
        /// </summary>
        [XmlEnum(Name = "1")]
        [EnumValueDescription("Expediteur", "1")]
        Expediteur,

        /// <summary>
        /// Transporteur
        /// </summary>
        [XmlEnum(Name = "2")]
        [EnumValueDescription("Transporteur", "2")]
        Transporteur,

        /// <summary>
        /// Proprietaire de marchandises
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("ProprietaireMarchandises", "3")]
        ProprietaireMarchandises,

        /// <summary>
        /// Destinataire
        /// </summary>
        [XmlEnum(Name = "4")]
        [EnumValueDescription("Destinataire", "4")]
        Destinataire,

        //2 valeurs
        /// <summary>
        /// Expediteur et transporteur
        /// </summary>
        [XmlEnum(Name = "12")]
        [EnumValueDescription("ExpEtTransp", "12")]
        ExpEtTransp,

        /// <summary>
        /// Expediteur et proprietaire de marchandises
        /// </summary>
        [XmlEnum(Name = "13")]
        [EnumValueDescription("ExpEtProprio", "13")]
        ExpEtProprio,

        /// <summary>
        /// Expediteur et destinataire
        /// </summary>
        [XmlEnum(Name = "14")]
        [EnumValueDescription("ExpEtDest", "14")]
        ExpEtDest,

        /// <summary>
        /// Transporteur et proprietaire de marchandises
        /// </summary>
        [XmlEnum(Name = "23")]
        [EnumValueDescription("TranspEtProprio", "23")]
        TranspEtProprio,

        /// <summary>
        /// Transporteur et destinataire
        /// </summary>
        [XmlEnum(Name = "24")]
        [EnumValueDescription("TranspEtDest", "24")]
        TranspEtDest,

        /// <summary>
        /// Proprietaire de marchandises et destinataire
        /// </summary>
        [XmlEnum(Name = "34")]
        [EnumValueDescription("ProprioEtDest", "34")]
        ProprioEtDest,

        //3 valeurs

        /// <summary>
        /// Expediteur, destinataire et proprietaire de marchandises
        /// </summary>
        [XmlEnum(Name = "123")]
        [EnumValueDescription("ExpEtDestEtProprio", "123")]
        ExpEtDestEtProprio,

        /// <summary>
        /// Expediteur, transporteur et destinataire
        /// </summary>
        [XmlEnum(Name = "124")]
        [EnumValueDescription("ExpEtTranspEtDest", "124")]
        ExpEtTranspEtDest,

        /// <summary>
        ///  Expediteur, proprietaire de marchandises et destinataire
        /// </summary>
        [XmlEnum(Name = "134")]
        [EnumValueDescription("ExpEtProprioEtDest", "134")]
        ExpEtProprioEtDest,
 
        /// <summary>
        ///  Transporteur, proprietaire de marchandises et destinataire
        /// </summary>
        [XmlEnum(Name = "234")]
        [EnumValueDescription("TranspEtProprioEtDest", "234")]
        TranspEtProprioEtDest,

        // 4 valeurs

        /// <summary>
        ///  Expediteur, proprietaire, transporteur, destinataire
        /// </summary>
        [XmlEnum(Name = "1234")]
        [EnumValueDescription("Tous", "1234")]
        Tous
    }
}
