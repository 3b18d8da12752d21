using System;
using Lanlavik.Data;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Liste des valeurs que le type organisateur transport peut prendre;
    /// </summary>
    public enum TypeOrganisateurTransportsDSAEnum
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
        /// Autre
        /// </summary>
        [XmlEnum(Name = "3")]
        [EnumValueDescription("Autre", "3")]
        Autre,

        // named by callers; no file shows its code
        [EnumValueDescription("TransporteurTitulaireDSA", "TransporteurTitulaireDSA")]
        TransporteurTitulaireDSA,
        [EnumValueDescription("EntrepositaireOuDestinataireTitulaireDSA", "EntrepositaireOuDestinataireTitulaireDSA")]
        EntrepositaireOuDestinataireTitulaireDSA
    }
}
