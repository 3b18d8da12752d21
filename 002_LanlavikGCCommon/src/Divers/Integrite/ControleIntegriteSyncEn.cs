/*
 * Data contract for a synchronisation header row derived from ControleIntegrite, keyed by Guid.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers.Integrite
{
    [DataContract]
    public class ControleIntegriteSyncEn : ControleIntegrite
    {
        #region Mapped properties
        /// <summary>
        /// The member serialized as Id holds a DateTime and maps to DateId. The key is Guid, not
        /// this member.
        /// </summary>
        [DataMember(Name = "Id")]
        public System.DateTime DateId { get; set; }
        [Key]
        [DataMember(Name = "Guid")]
        public Guid Guid { get; set; }
        [DataMember(Name = "Rmq")]
        public string Rmq { get; set; }
        [DataMember(Name = "Site")]
        public string Site { get; set; }
        [DataMember(Name = "TypeLigne")]
        public string TypeLigne { get; set; }
        #endregion
    }
}
