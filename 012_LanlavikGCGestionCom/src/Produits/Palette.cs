/*
 * Two serializable records: Palette holds a code, short label, stock unit, QtColis, deposit flag
 * and Tare. PaletteStd holds a code, short label and PaletteId, a Guid of the same type as
 * Palette.Id.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    [DataContract]
    public class Palette
    {
        [DataMember, Key]
        public Guid Id { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LibCourt { get; set; }
        [DataMember]
        public string UniteStockId { get; set; }
        [DataMember]
        public double QtColis { get; set; }
        [DataMember]
        public bool AConsigner { get; set; }
        /// <summary>
        /// Tare is decimal while QtColis above is double.
        /// </summary>
        [DataMember]
        public decimal Tare { get; set; }
    }

    [DataContract]
    public class PaletteStd
    {
        [DataMember, Key]
        public Guid Id { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string LibCourt { get; set; }
        [DataMember]
        public Guid PaletteId { get; set; }
    }
}
