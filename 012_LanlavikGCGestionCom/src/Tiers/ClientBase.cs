using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base pour les entités de clients
    /// </summary>
    [DataContract]
    public class ClientBase
    {
        /// <summary>
        /// Identifiant du client
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Code du client
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Raison Sociale
        /// </summary>
        [DataMember]
        public string Nom { get; set; }

        /// <summary>
        /// Adresse Email
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Id de la famille tiers
        /// </summary>
        [DataMember]
        public Guid FamTiersId { get; set; }

        /// <summary>
        /// Le client est parmi les inutilisables O/N
        /// </summary>
        [DataMember]
        public bool EstInutilisable { get; set; }

        /// <summary>
        /// Le client est parmi les visibles O/N
        /// </summary>
        [DataMember]
        public bool EstVisible { get; set; }

        /// <summary>
        /// Données de facturation du client
        /// </summary>
        [DataMember]
        public ClientBaseFacturation Facturation { get; set; }

        /// <summary>
        /// Adresse de facturation du client
        /// </summary>
        [DataMember]
        public ClientBaseAdresse AdresseFacturation { get; set; }

        /// <summary>
        /// Adresse de livraison du client
        /// </summary>
        [DataMember]
        public ClientBaseAdresse AdresseLivraison { get; set; }

        /// <summary>
        /// Données de livraison du client
        /// </summary>
        [DataMember]
        public ClientBaseLivraison Livraison { get; set; }

        /// <summary>
        /// Zone libre du client
        /// </summary>
        [DataMember]
        public ClientBaseZoneLibre ZoneLibre { get; set; }

        /// <summary>
        /// EDI du client
        /// </summary>
        [DataMember]
        public ClientBaseEDI EDI { get; set; }

        /// <summary>
        /// Données diverses du client
        /// </summary>
        [DataMember]
        public ClientBaseDivers Divers { get; set; }
    }
}
