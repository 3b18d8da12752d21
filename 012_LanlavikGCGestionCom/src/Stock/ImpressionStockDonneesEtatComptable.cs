/*
 * Holds the accounting-state totals of a stock print row, exposed as DonneesEtatComptable on
 * ImpressionStockIterationARTICLE. Each category pairs a double quantity with a decimal EnVol
 * volume. The categories are opening and closing stock, harvest, entries and exits by kind, sales
 * in France, UE and outside UE, depot transfers, tasting or consumption, and annual losses.
 * Following that pairing, a new category needs both a double and a decimal member.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ImpressionStockDonneesEtatComptable
    {
        #region Public Properties

        [DataMember]
        public double StockFin { get; set; }

        [DataMember]
        public decimal StockFinEnVol { get; set; }

        [DataMember]
        public double StockDebut { get; set; }

        [DataMember]
        public decimal StockDebutEnVol { get; set; }

        [DataMember]
        public double QteRecolte { get; set; }

        [DataMember]
        public decimal QteRecolteEnVol { get; set; }

        [DataMember]
        public double QteEntreesMises { get; set; }

        [DataMember]
        public decimal QteEntreesMisesEnVol { get; set; }

        /// <summary>
        /// The Autres members break the quantity-then-volume order, with both quantities declared
        /// before both volumes. This has no effect on serialization, since members are written by
        /// name order.
        /// </summary>
        [DataMember]
        public double QteAutresEntrees { get; set; }

        [DataMember]
        public double QteAutresSorties { get; set; }

        [DataMember]
        public decimal QteAutresEntreesEnVol { get; set; }

        [DataMember]
        public decimal QteAutresSortiesEnVol { get; set; }

        [DataMember]
        public double QteVentesFrance { get; set; }

        [DataMember]
        public decimal QteVentesFranceEnVol { get; set; }

        [DataMember]
        public double QteVentesUE { get; set; }

        [DataMember]
        public decimal QteVentesUEEnVol { get; set; }

        [DataMember]
        public double QteVentesHorsUE { get; set; }

        [DataMember]
        public decimal QteVentesHorsUEEnVol { get; set; }

        [DataMember]
        public double QteTransfertDepot { get; set; }

        [DataMember]
        public decimal QteTransfertDepotEnVol { get; set; }

        [DataMember]
        public double QteSortiesMises { get; set; }

        [DataMember]
        public decimal QteSortiesMisesEnVol { get; set; }

        [DataMember]
        public double QteDegustConso { get; set; }

        [DataMember]
        public decimal QteDegustConsoEnVol { get; set; }

        [DataMember]
        public double QtePertesAnnuelles { get; set; }

        [DataMember]
        public decimal QtePertesAnnuellesEnVol { get; set; }

        #endregion Public Properties
    }
}
