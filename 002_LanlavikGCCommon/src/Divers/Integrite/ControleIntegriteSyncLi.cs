/*
 * Data contract for a synchronisation line row. It keeps the Id-to-DateId and Guid key layout of
 * ControleIntegriteSyncEn and adds document, line number, company and data-type members.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Divers.Integrite
{
    [DataContract]
    public class ControleIntegriteSyncLi : ControleIntegrite
    {
        #region Mapped properties
        /// <summary>
        /// Serialized under the name Id but typed DateTime; the Key is Guid.
        /// </summary>
        [DataMember(Name = "Id")]
        public System.DateTime DateId { get; set; }
        [DataMember(Name = "Docen")]
        public string Docen { get; set; }
        [Key]
        [DataMember(Name = "Guid")]
        public Guid Guid { get; set; }
        /// <summary>
        /// Nr is the only integer member; the other codes are strings.
        /// </summary>
        [DataMember(Name = "Nr")]
        public int Nr { get; set; }
        [DataMember(Name = "Site")]
        public string Site { get; set; }
        [DataMember(Name = "Socie")]
        public string Socie { get; set; }
        [DataMember(Name = "TypDoc")]
        public string TypDoc { get; set; }
        [DataMember(Name = "TypeDonnee")]
        public string TypeDonnee { get; set; }
        [DataMember(Name = "TypeLigne")]
        public string TypeLigne { get; set; }
        #endregion
    }
}
