/*
 * Serializable supply line: a product drawn from a depot, with a quantity in a stock unit, a unit
 * cost (Pmpa) and an available quantity (QtDispo). It also has optional supplier, location and lot
 * ids, and Id as its key.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MisesBtFournitures
    {
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Nullable, so "no supplier" stays distinct from Guid.Empty; EmplacementId and LotId
        /// follow the same rule.
        /// </summary>
        [DataMember]
        public Guid? FournisseurId { get; set; }

        /// <summary>
        /// Code unité de stock
        /// </summary>
        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public double Qt { get; set; }

        [DataMember]
        public double Pmpa { get; set; }

        [DataMember]
        public Guid? EmplacementId { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public double QtDispo { get; set; }
    }
}
