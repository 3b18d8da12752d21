using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que le type organisateur transport peut prendre;
    /// </summary>
    public enum TypeOrganisateurTransportsEnum
    {
        /// <summary>
        /// Expediteur
        /// </summary>
        [XmlEnum(Name = "1")]
        [EnumValueDescription("Expediteur", "1")]
        Expediteur,

        /// <summary>
        /// Destinataire
        /// </summary>
        [XmlEnum(Name = "2")]
        [EnumValueDescription("Destinataire", "2")]
        Destinataire,

        /// <summary>
        /// Proprietaire marchandise
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("ProprietaireMarchandise", "3")]
        ProprietaireMarchandise,

        /// <summary>
        /// Autre
        /// </summary>
        [XmlEnum(Name = "4")]
        [EnumValueDescription("Autre", "4")]
        Autre,

        // named by callers; no file shows its code
        [EnumValueDescription("TransporteurTitulaireDAOuDAC", "TransporteurTitulaireDAOuDAC")]
        TransporteurTitulaireDAOuDAC,
        [EnumValueDescription("EntrepositaireOuDestinataireTitulaireDAOuDAC", "EntrepositaireOuDestinataireTitulaireDAOuDAC")]
        EntrepositaireOuDestinataireTitulaireDAOuDAC
    }
}
