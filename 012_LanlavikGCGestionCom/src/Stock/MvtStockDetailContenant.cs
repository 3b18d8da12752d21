/*
 * Links a container to a stock-movement line. The two Guids form a composite key, so one pair
 * appears only once, with an optional decimal volume.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Contenant d'un mouvement de stock
    /// </summary>
    public partial class MvtStockDetailContenant
    {
        [Key, DataMember]
        public Guid ContenantId { get; set; }

        [Key, DataMember]
        public Guid MvtStockDetailId { get; set; }

        [DataMember]
        public decimal? Volume { get; set; }
    }
}
