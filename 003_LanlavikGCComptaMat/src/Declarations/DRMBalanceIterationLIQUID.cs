/*
 * Describes one line of the duties liquidation. A tax code has a rate and a rate basis with its
 * label, and a duty type with its label and a column number. There are the duty amount, carry-over
 * amount and taxed volume, plus string indicators for annualisation and deferred payment and the
 * taxable product category. It is a plain data contract with no calculations of its own.
 */
using System;

using Lanlavik.GC.ComptaMat.Stock;
using System.Runtime.Serialization;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;


namespace Lanlavik.GC.ComptaMat.Declarations
{
    [DataContract]
    public class DRMBalanceIterationLIQUID
    {
        [DataMember]
        public String TaxeCode
        {
            get;
            set;
        }

        /// <summary>
        /// Rate, amounts and volume are all Decimal, so a product such as Taux times VolumeTaxe
        /// stays in exact decimal arithmetic.
        /// </summary>
        [DataMember]
        public Decimal Taux
        {
            get;
            set;
        }

        [DataMember]
        public String BaseTaux
        {
            get;
            set;
        }

        [DataMember]
        public String BaseTauxLib
        {
            get;
            set;
        }

        [DataMember]
        public String TypeDroit
        {
            get;
            set;
        }

        [DataMember]
        public String TypeDroitLib
        {
            get;
            set;
        }

        /// <summary>
        /// An integer column number stored next to the duty type; nothing here checks that it
        /// matches TypeDroit.
        /// </summary>
        [DataMember]
        public Int32 NrColonneTypeDroit
        {
            get;
            set;
        }

        [DataMember]
        public Decimal MtDroit
        {
            get;
            set;
        }

        /// <summary>
        /// Held apart from MtDroit; this class does not add the two, so any total including the
        /// carry-over is computed elsewhere.
        /// </summary>
        [DataMember]
        public Decimal ReportDroit
        {
            get;
            set;
        }

        [DataMember]
        public Decimal VolumeTaxe
        {
            get;
            set;
        }

        /// <summary>
        /// The annualisation and deferred-payment indicators are strings rather than bools, so
        /// their allowed values are not enforced here.
        /// </summary>
        [DataMember]
        public String Annualisation
        {
            get;
            set;
        }

        [DataMember]
        public String PaiementReport
        {
            get;
            set;
        }

        [DataMember]
        public String CategPdtImposable
        {
            get;
            set;
        }
    }
}
