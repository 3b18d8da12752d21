/*
 * Data contract row with a capsule type, a taxable category and a centilisation, plus theoretical
 * and real stock.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DAIIterationRecapCRD
    {
        #region Propriétés

        [DataMember()]
        public string TypeCapsule { get; set; }

        [DataMember()]
        public string CategPdtImposable { get; set; }
        [DataMember()]
        public decimal Centilisation { get; set; }
        /// <summary>
        /// Both stock values are double while Centilisation is decimal, so arithmetic mixing them
        /// needs an explicit conversion.
        /// </summary>
        [DataMember()]
        public double StockTheorique { get; set; }
        [DataMember()]
        public double StockReel { get; set; }

        #endregion
    }
}
