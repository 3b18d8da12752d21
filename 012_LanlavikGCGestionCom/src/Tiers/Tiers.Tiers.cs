/*
 * A data-contract record for one tiers, holding its Id, code, email and a coordinates reference;
 * TiersRequeteCache uses it as its element type.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    #region Entités

    /// <summary>
    /// Objet tiers
    /// </summary>
    [DataContract]
    public class Tiers
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string EMail { get; set; }

        /// <summary>
        /// This is a non-nullable Guid, so when no coordinates are set it holds Guid.Empty rather
        /// than null.
        /// </summary>
        [DataMember]
        public Guid CoordonneesId { get; set; }
    }

    #endregion

}
