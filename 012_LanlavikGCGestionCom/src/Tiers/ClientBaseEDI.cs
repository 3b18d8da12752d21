using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités EDI de clients
    /// </summary>
    [DataContract]
    public class ClientBaseEDI
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        public Guid ClientId { get; set; }

        /// <summary>
        /// GLN facturation
        /// </summary>
        [DataMember]
        public string GLNFacturation { get; set; }

        /// <summary>
        /// GLN livraison
        /// </summary>
        [DataMember]
        public string GLNLivraison { get; set; }
    }
}
