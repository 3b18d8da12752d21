/*
 * Three contracts with empty namespaces. TPVMtReglement pairs SocieteId and SiteId with a decimal
 * Montant, TPVMtReglementCollection is a List of them, and TPVMtReglementCollectionContainer wraps
 * that list in an Items member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract(Namespace = "")]
    public class TPVMtReglement
    {
        [DataMember(IsRequired = false, Order = 0)]
        public Guid SocieteId { get; set; }

        [DataMember(IsRequired = false, Order = 1)]
        public Guid SiteId { get; set; }

        [DataMember(IsRequired = false, Order = 2)]
        public decimal Montant { get; set; }
    }

    [CollectionDataContract(Namespace = "")]
    public class TPVMtReglementCollection : List<TPVMtReglement>
    {
    }

    [DataContract(Namespace = "")]
    public class TPVMtReglementCollectionContainer
    {
        #region Attributs privés

        /// <summary>
        /// The collection starts empty for new instances. The private setter lets deserialization
        /// swap the collection, while callers can only change its items.
        /// </summary>
        private TPVMtReglementCollection _items = new TPVMtReglementCollection();

        #endregion

        #region Attributs publiques

        /// <summary>
        /// Collection des objets
        /// </summary>
        [DataMember]
        public TPVMtReglementCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }
        #endregion
    }
}
