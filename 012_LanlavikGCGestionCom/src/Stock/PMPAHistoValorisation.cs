/*
 * A dated Pmpa valuation record for a depot, company and product, optionally narrowed by the
 * nullable VinAlc, CondiProduit, Millesime and Cuvee ids. It also carries a second figure
 * excluding inventory valuation and the recalculation state.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class PMPAHistoValorisation
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public Guid? VinAlcId { get; set; }

        [DataMember]
        public Guid? CondiProduitId { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }

        [DataMember]
        public string EtatFiscalLogeId { get; set; }

        [DataMember]
        public double Pmpa { get; set; }

        [DataMember]
        public double PmpaHorsInvValo { get; set; }

        [DataMember]
        public StockCst.EtatRecalculPmpa EtatRecalculPmpaId { get; set; }

        /// <summary>
        /// The three figures here have no DataMember, so they never cross the service boundary. A
        /// deserialized instance has them at 0, and they hold values only when set within the same
        /// process.
        /// </summary>
        public double StockDebutQt { get; set; }

        public double PmpaDebut { get; set; }

        public double StockFinQt { get; set; }
    }
}
