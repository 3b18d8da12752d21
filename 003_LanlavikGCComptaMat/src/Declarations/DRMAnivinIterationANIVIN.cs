/*
 * Data contract row linking an int Marche and a VinAlc id to a decimal VolEffSortie.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMAnivinIterationANIVIN
    {
        #region Propriétés

        [DataMember()]
        public int Marche { get; set; }
        [DataMember()]
        public Guid VinAlcId { get; set; }
        [DataMember()]
        public decimal VolEffSortie { get; set; }

        #endregion
    }
}
