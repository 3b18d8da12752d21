using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Structure permettant de remonter une info taxe/tva pour un doc italie.
    /// </summary>
    [DataContract]
    public class DocumentTaxe
    {
        /// <summary>
        /// Récupère ou définit le code taxe.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Récupère ou définit le code tva associé à cette taxe.
        /// </summary>
        [DataMember]
        public string CodeTVA { get; set; }

        /// <summary>
        /// Récupère ou définit le montant de la taxe.
        /// </summary>
        [DataMember]
        public decimal Montant { get; set; }

        /// <summary>
        /// Récupère ou définit le taux de la taxe.
        /// </summary>
        [DataMember]
        public decimal Taux { get; set; }
        /// <summary>
        /// Récupère ou définit le taux de TVA.
        /// </summary>
        [DataMember]
        public decimal TauxTVA { get; set; }
    }

    /// <summary>
    /// Structure permettant de remonter une info taxe/tva pour un doc italie.
    /// </summary>
    [DataContract]
    public class DocumentTaxeInterop
    {
        /// <summary>
        /// Récupère ou définit le code taxe.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public string Code { get; set; }

        /// <summary>
        /// Récupère ou définit le code tva associé à cette taxe.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public string CodeTVA { get; set; }

        /// <summary>
        /// Récupère ou définit le montant de la taxe.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal Montant { get; set; }

        /// <summary>
        /// Récupère ou définit le taux de la taxe.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal Taux { get; set; }
        /// <summary>
        /// Récupère ou définit le taux de TVA.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal TauxTVA { get; set; }
    }
}
