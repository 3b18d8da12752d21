using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités Interop de livraison de clients
    /// </summary>
    [DataContract]
    public class ClientBaseLivraisonInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// Remarque
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Remarque { get; set; }
    }
}
