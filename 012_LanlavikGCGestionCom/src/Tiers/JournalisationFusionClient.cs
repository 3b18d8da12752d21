using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Message de journalisation des fusions des clients
    /// </summary>
    [DataContract]
    public class JournalisationFusionClient
    {
        #region Propriétés

        /// <summary>
        /// Identifiant de la journalisation.
        /// </summary>
        [DataMember, Lanlavik.Data.Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du client origine.
        /// </summary>
        [DataMember]
        public Guid TiersOrigineId { get; set; }

        /// <summary>
        /// Identifiant du client destination.
        /// </summary>
        [DataMember]
        public Guid TiersDestinationId { get; set; }

        /// <summary>
        /// Date de la fusion.
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        #endregion
    }
}
