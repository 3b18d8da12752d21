using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Paramètre interop
    /// </summary>
	[DataContract(Namespace = "")]
    public class ParamIsCompteursSaisieTicketParametresSocieteDate
    {
        /// <summary>
        /// Date de caisse
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime DtCaisse { get; set; }

        /// <summary>
        /// Code de la société
        /// </summary>
        [DataMember(Order = 1)]
        public String SocieteCode { get; set; }

        /// <summary>
        /// Code du site
        /// </summary>
        [DataMember(Order = 2)]
        public String SiteCode { get; set; }
    }

    /// <summary>
    /// Paramètre spécifique des documents
    /// </summary>
    public class DocumentParamInterop
    {
        /// <summary>
        /// Code société
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string SocieteId { get; set; }

        /// <summary>
        /// Identifiant de l'article de port
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ArticlePortId { get; set; }

        /// <summary>
        /// Z Libre Alpha
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ZLibreAlpha { get; set; }

        /// <summary>
        /// Z Liste Alpha
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ZListeAlpha { get; set; }

        /// <summary>
        /// 1er LIBRE DE LIGNE DOCUMENT
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ZLibreListe1LigneDoc { get; set; }

        /// <summary>
        /// 2nd LIBRE DE LIGNE DOCUMENT
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ZLibreListe2LigneDoc { get; set; }

        /// <summary>
        /// Identifiant de l'article de remise
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string ArticleRemiseId { get; set; }
    }
}
