/*
 * Serializable line naming a required added product with a decimal volume and optional depot and
 * lot ids, keyed by Id.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MisesBtProduitAdditionnel
    {
        [DataMember]
        public Guid? DepotId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public Guid ProduitAdditionnelId { get; set; }

        [DataMember]
        public decimal Volume { get; set; }

        [Key, DataMember]
        public Guid Id { get; set; }
    }
}
