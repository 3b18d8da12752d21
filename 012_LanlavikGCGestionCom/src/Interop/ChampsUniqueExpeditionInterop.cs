using System;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Expedition : Champs unique (hors detail)
    /// </summary>
    public class ChampsUniqueExpeditionInterop
	{
        /// <summary>
        /// Mise à jour du poids net d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double PoidsNet { get; set; }

        /// <summary>
        /// Mise à jour du poids brut d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double PoidsBrut { get; set; }

        /// <summary>
        /// Mise à jour des consignes de preparation d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ConsignesPreparation { get; set; }

        /// <summary>
        /// Mise à jour des consignes d'expedition d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ConsignesExpedition { get; set; }

        /// <summary>
        /// Mise à jour du nombre de palette de l'ordre de chargement
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int NbPalette { get; set; }

        /// <summary>
        /// Mise à jour du nombre de colis d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int NbColis { get; set; }

        /// <summary>
        /// Mise à jour du volume net d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double Volume { get; set; }

        /// <summary>
        /// Mise à jour de l'équivalent 75 d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public double Equivalent75 { get; set; }

        /// <summary>
        /// Mise à jour du code volume d'une expedition
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodeVolume { get; set; }

        /// <summary>
        /// Mise à jour du code Qt Colis
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CodeQtColis { get; set; }

        /// <summary>
        /// Mise à jour du commentaire commun palette
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string CommentaireCommunPalette { get; set; }
    }
}
