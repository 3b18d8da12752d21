using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    /// <summary>
    /// Certificat article Concerto
    /// </summary>
    [DataContract]
    public class CertificatArticleConcerto
    {
        #region Properties

        /// <summary>
        /// Properties.Description
        /// </summary>
        [XmlAttribute("description")]
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Properties.Reference
        /// </summary>
        [XmlAttribute("reference")]
        [DataMember]
        public string Reference { get; set; }

        #endregion
    }
    
    /// <summary>
    /// Certificat d'exemption Concerto
    /// </summary>
    [DataContract]
    public class CertificatExemptionConcerto
    {
        #region Properties

        /// <summary>
        /// Properties.Numero
        /// </summary>
        [XmlAttribute("numero")]
        [DataMember]
        public string Numero { get; set; }

        /// <summary>
        /// Properties.Date
        /// </summary>
        [XmlAttribute("date")]
        [DataMember]
        public string Date { get; set; }

        /// <summary>
        /// Properties.CodePays
        /// </summary>
        [XmlAttribute("codePays")]
        [DataMember]
        public string CodePays { get; set; }

        #endregion
    }
}
