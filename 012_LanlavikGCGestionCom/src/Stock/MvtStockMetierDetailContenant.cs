/*
 * Has the shape of MvtStockDetailContenant but is tied to a MvtStockMetierDetailId. The composite
 * key is that id plus the container id, with an optional volume.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MvtStockMetierDetailContenant
    {
        [Key, DataMember]
        public Guid ContenantId { get; set; }

        [Key, DataMember]
        public Guid MvtStockMetierDetailId { get; set; }

        [DataMember]
        public decimal? Volume { get; set; }

    }
}
