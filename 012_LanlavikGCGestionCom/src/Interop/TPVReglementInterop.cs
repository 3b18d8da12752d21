/*
 * TPVReglementInterop holds Id, NrReglement, SocieteId, TiersId, ModeReglementCode, a decimal
 * Montant, Dt, DeviseCode, SiteId and Reference, in element order 0 to 9.
 * TPVReglementInteropCollection lists these records, and TPVReglementInteropCollectionContainer
 * exposes that list as Items, the same layout as the TPVMtReglement types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class TPVReglementInterop
    {
        /// <summary>
        /// Both Id and NrReglement carry the Key attribute.
        /// </summary>
        [Key]
        [DataMember(IsRequired = false, Order = 0)]
        public Guid Id { get; set; }

        [DataMember(IsRequired = false, Order = 1)]
        [Key]
        public int NrReglement { get; set; }

        /// <summary>
        /// Non-nullable Guid and DateTime members fall back to Guid.Empty and DateTime.MinValue
        /// when their optional elements are missing.
        /// </summary>
        [DataMember(IsRequired = false, Order = 2)]
        public Guid SocieteId { get; set; }

        [DataMember(IsRequired = false, Order = 3)]
        public Guid TiersId { get; set; }

        [DataMember(IsRequired = false, Order = 4)]
        public string ModeReglementCode { get; set; }

        [DataMember(IsRequired = false, Order = 5)]
        public decimal Montant { get; set; }

        [DataMember(IsRequired = false, Order = 6)]
        public DateTime Dt { get; set; }

        [DataMember(IsRequired = false, Order = 7)]
        public string DeviseCode { get; set; }

        [DataMember(IsRequired = false, Order = 8)]
        public Guid SiteId { get; set; }

        [DataMember(IsRequired = false, Order = 9)]
        public string Reference { get; set; }
    }

    [CollectionDataContract(Namespace = "")]
    public class TPVReglementInteropCollection : List<TPVReglementInterop>
    {
    }

    [DataContract(Namespace = "")]
    public class TPVReglementInteropCollectionContainer
    {
        #region Attributs privés

        /// <summary>
        /// The collection is empty for new instances, and the private setter leaves replacing it to
        /// deserialization.
        /// </summary>
        private TPVReglementInteropCollection _items = new TPVReglementInteropCollection();

        #endregion

        #region Attributs publiques

        /// <summary>
        /// Collection des objets
        /// </summary>
        [DataMember]
        public TPVReglementInteropCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }
        #endregion
    }
}
