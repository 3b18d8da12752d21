using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de données diverses Interop de clients
    /// </summary>
    [DataContract]
    public class ClientBaseDiversInterop
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        [XmlElement]
        public System.Guid ClientId { get; set; }

        /// <summary>
        /// Compte centralisateur
        /// </summary>
        [DataMember]
        [XmlElement]
        public string CompteCentralisateur { get; set; }
    }
}
