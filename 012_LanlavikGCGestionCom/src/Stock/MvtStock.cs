/*
 * Header of a stock movement: a Guid key, a string nature code, date, piece number, comment and an
 * optional accounting-movement link. It owns its MvtStockDetail lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MvtStock
    {
        [DataMember, Key]
        public Guid MvtStockId { get; set; }

        [DataMember]
        public String Commentaire { get; set; }

        [DataMember]
        public String MvtStockNatureId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// Null when no accounting movement is linked.
        /// </summary>
        [DataMember]
        public Guid? MvtComptaMatId { get; set; }

        /// <summary>
        /// Starts empty, and only this class can replace the list; callers add lines through the
        /// getter.
        /// </summary>
        [DataMember]
        public List<MvtStockDetail> MvtStockDetail { get { return _MvtStockDetail; } private set { _MvtStockDetail = value; } }
        private List<MvtStockDetail> _MvtStockDetail = new List<MvtStockDetail>();
    }
}
