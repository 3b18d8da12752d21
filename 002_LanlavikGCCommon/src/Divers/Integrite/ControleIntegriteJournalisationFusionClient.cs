/*
 * Data contract for one client-merge record derived from ControleIntegrite, holding the old and
 * new client ids and the merge time, keyed by Id.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers.Integrite
{
    [DataContract]
    public class ControleIntegriteJournalisationFusionClient : ControleIntegrite
    {
        #region Mapped properties
        [DataMember(Name = "AncienClientId")]
        public Guid AncienClientId { get; set; }
        [DataMember(Name = "DtFusion")]
        public DateTime DtFusion { get; set; }
        /// <summary>
        /// Key marks Id as the record's identifier, not either client id.
        /// </summary>
        [Key]
        [DataMember(Name = "Id")]
        public Guid Id { get; set; }
        [DataMember(Name = "NouvelClientId")]
        public Guid NouvelClientId { get; set; }
        #endregion
    }
}
