using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités EDI de clients
    /// </summary>
    [DataContract]
    public class ClientBaseEDIInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// GLN facturation
        /// </summary>
        [DataMember]
        [XmlElement]
        public string GLNFacturation { get; set; }

        /// <summary>
        /// GLN livraison
        /// </summary>
        [DataMember]
        [XmlElement]
        public string GLNLivraison { get; set; }
    }
}
