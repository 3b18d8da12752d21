using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Structure permettant de remonter une info TVA (linéarisé) pour export document italie.
    /// </summary>
    [DataContract]
    public class DocumentTVA
    {
        /// <summary>
        /// Récupère ou définit le code TVA.
        /// </summary>
        [DataMember]
        public string CodeTVA { get; set; }
        
        /// <summary>
        /// Récupère ou définit le montant HT.
        /// </summary>
        [DataMember]
        public decimal MtHT { get; set; }
        
        /// <summary>
        /// Récupère ou définit le montant TVA.
        /// </summary>
        [DataMember]
        public decimal MtTVA { get; set; }
        
        /// <summary>
        /// Récupère ou définit le taux TVA.
        /// </summary>
        [DataMember]
        public decimal Taux { get; set; }
    }

    /// <summary>
    /// Structure permettant de remonter une info TVA (linéarisé) pour export document italie.
    /// </summary>
    [DataContract]
    public class DocumentTVAInterop
    {
        /// <summary>
        /// Récupère ou définit le code TVA.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public string CodeTVA { get; set; }

        /// <summary>
        /// Récupère ou définit le montant HT.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal MtHT { get; set; }

        /// <summary>
        /// Récupère ou définit le montant TVA.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal MtTVA { get; set; }

        /// <summary>
        /// Récupère ou définit le taux TVA.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement]
        public decimal Taux { get; set; }
    }
}
