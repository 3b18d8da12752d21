/*
 * Holds a stock print row's stock split into Nu, CRD and Neutre, each as a double quantity with a
 * decimal EnVol volume. ImpressionStockIterationARTICLE exposes it as DonneesEtatFiscalise.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ImpressionStockDonneesEtatFiscalise
    {
        #region Public Properties

        [DataMember]
        public double StockNu { get; set; }

        [DataMember]
        public decimal StockNuEnVol { get; set; }

        [DataMember]
        public double StockCRD { get; set; }

        [DataMember]
        public decimal StockCRDEnVol { get; set; }

        [DataMember]
        public double StockNeutre { get; set; }

        [DataMember]
        public decimal StockNeutreEnVol { get; set; }

        #endregion Public Properties
    }
}
