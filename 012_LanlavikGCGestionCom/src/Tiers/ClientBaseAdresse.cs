using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités d'adresse de clients
    /// </summary>
    [DataContract]
    public class ClientBaseAdresse
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        public Guid ClientId { get; set; }

        /// <summary>
        /// L'adresse postale d'un client
        /// </summary>
        [DataMember]
        public AdressePostale AdressePostale { get; set; }
    }
}
