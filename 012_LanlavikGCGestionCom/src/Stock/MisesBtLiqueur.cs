/*
 * Serializable line holding a decimal volume with optional container, content and used-product
 * ids. Only Id is required, and it is the key.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MisesBtLiqueur
    {
        [DataMember]
        public Guid? ContenantId { get; set; }

        [DataMember]
        public Guid? ContenuId { get; set; }

        [DataMember]
        public Guid? ProduitUtiliseId { get; set; }

        [DataMember]
        public decimal Volume { get; set; }

        [Key, DataMember]
        public Guid Id { get; set; }

    }
}
