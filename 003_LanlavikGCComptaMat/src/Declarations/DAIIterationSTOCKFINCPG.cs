/*
 * Data contract row for one VinAlc, identified by id and code, with a type and a sort key. It
 * carries twelve numbered StockDrm values, an end stock, entered losses and bottling losses, and
 * an StockAlc set that mirrors them. Text fields hold a detention code, a capsule and a taxable
 * category code. A CRD taxable volume and a month counter complete the row. It has no behaviour;
 * every value is set and read by callers.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DAIIterationSTOCKFINCPG
    {
        #region Propriétés public

        [DataMember()]
        public Guid VinAlcId { get; set; }

        [DataMember()]
        public string VinAlcCode { get; set; }

        [DataMember()]
        public string TypeAlcool { get; set; }

        [DataMember()]
        public int OrdreTri { get; set; }

        /// <summary>
        /// StockDrm01 to StockDrm12 are separate properties rather than an array. Code that fills
        /// them in a loop must map each number to its property by hand, and a missed month stays at
        /// 0.
        /// </summary>
        [DataMember()]
        public decimal StockDrm01 { get; set; }
        [DataMember()]
        public decimal StockDrm02 { get; set; }
        [DataMember()]
        public decimal StockDrm03 { get; set; }
        [DataMember()]
        public decimal StockDrm04 { get; set; }
        [DataMember()]
        public decimal StockDrm05 { get; set; }
        [DataMember()]
        public decimal StockDrm06 { get; set; }
        [DataMember()]
        public decimal StockDrm07 { get; set; }
        [DataMember()]
        public decimal StockDrm08 { get; set; }
        [DataMember()]
        public decimal StockDrm09 { get; set; }
        [DataMember()]
        public decimal StockDrm10 { get; set; }
        [DataMember()]
        public decimal StockDrm11 { get; set; }
        [DataMember()]
        public decimal StockDrm12 { get; set; }
        [DataMember()]
        public decimal StockFinCpg { get; set; }
        [DataMember()]
        public decimal TotalPertesSaisies { get; set; }
        [DataMember()]
        public decimal PertesEmbouteillage { get; set; }

        /// <summary>
        /// The Alc block repeats the volume block one for one, and each pair is filled
        /// independently. Adding a month or total to one block means adding its twin to the other.
        /// </summary>
        [DataMember()]
        public decimal StockAlcDrm01 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm02 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm03 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm04 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm05 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm06 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm07 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm08 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm09 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm10 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm11 { get; set; }
        [DataMember()]
        public decimal StockAlcDrm12 { get; set; }
        [DataMember()]
        public decimal StockAlcFinCpg { get; set; }
        [DataMember()]
        public decimal TotalAlcPertesSaisies { get; set; }
        [DataMember()]
        public decimal AlcPertesEmbouteillage { get; set; }
        /// <summary>
        /// TotalAlcEmbouteillage has its volume counterpart in the TotalEmbouteillage field below,
        /// not in a property.
        /// </summary>
        [DataMember()]
        public decimal TotalAlcEmbouteillage { get; set; }

        [DataMember()]
        public string DetentionDroitCode { get; set; }

        [DataMember()]
        public string Capsule { get; set; }

        [DataMember()]
        public decimal VolumeTaxableCRD { get; set; }

        [DataMember()]
        public string CodeCategorieImposable { get; set; }

        [DataMember()]
        public int NombreMoisDAIAvecStock { get; set; }

        /// <summary>
        /// This is a public field, not a property. DataContractSerializer still serializes it
        /// because of DataMember. Code that binds or reflects only on properties will miss it.
        /// </summary>
        [DataMember]
        public decimal TotalEmbouteillage;

        #endregion
    }
}
