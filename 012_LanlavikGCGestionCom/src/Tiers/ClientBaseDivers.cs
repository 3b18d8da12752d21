using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de données diverses de clients
    /// </summary>
    public class ClientBaseDivers
    {
        /// <summary>
        /// Identifiant du client associé
        /// </summary>
        [DataMember]
        public Guid ClientId { get; set; }

        /// <summary>
        /// Compte centralisateur
        /// </summary>
        [DataMember]
        public string CompteCentralisateur { get; set; }
    }
}
