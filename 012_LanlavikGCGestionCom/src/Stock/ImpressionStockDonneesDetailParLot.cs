/*
 * Carries one lot's stock figures for a stock print as a serializable data contract. It holds the
 * lot number and movement data (date, origin, nature id, piece number), then opening and closing
 * stock, inbound and outbound movements, and the available, reserved and ordered quantities. It
 * ends with the fiscal and movement-category breakdown. ImpressionStockIterationARTICLE keeps
 * instances in its LstDetailParLot list, so each one is a child row of an article iteration.
 * Quantities are double and the LAP and EnVol figures are decimal, so any arithmetic mixing the
 * two needs an explicit cast.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Every member is an auto-property with no default. Unset numbers therefore serialize as zero
    /// and DateMvt as DateTime.MinValue, and a zero total cannot be told apart from one that was
    /// never filled in.
    /// </summary>
    [DataContract]
    public class ImpressionStockDonneesDetailParLot
    {
        #region Public Properties

        [DataMember]
        public string NrLot { get; set; }

        [DataMember]
        public DateTime DateMvt { get; set; }

        [DataMember]
        public string Origine { get; set; }

        [DataMember]
        public string MvtStockNatureId { get; set; }

        [DataMember]
        public int NrPiece { get; set; }

        /// <summary>
        /// Degre is the only nullable number in this class, so null keeps "no degree" apart from a
        /// degree of zero.
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }

        /// <summary>
        /// The opening, closing, inbound and outbound groups each pair a double quantity with
        /// decimal LAP and EnVol figures. The members from LotStockNu through LotAutresSorties are
        /// double only and have no decimal companion.
        /// </summary>
        [DataMember]
        public double LotStockDebut { get; set; }

        [DataMember]
        public decimal LotStockDebutLAP { get; set; }

        [DataMember]
        public decimal LotStockDebutEnVol { get; set; }

        [DataMember]
        public double LotStockFin { get; set; }

        [DataMember]
        public decimal LotStockFinLAP { get; set; }

        [DataMember]
        public decimal LotStockFinEnVol { get; set; }

        [DataMember]
        public double LotMvtEntreeQt { get; set; }

        [DataMember]
        public decimal LotNbMvtEntreeEnVol { get; set; }

        [DataMember]
        public decimal LotMvtEntreeLAP { get; set; }

        [DataMember]
        public double LotMvtSortieQt { get; set; }

        [DataMember]
        public decimal LotNbMvtSortieEnVol { get; set; }

        [DataMember]
        public decimal LotMvtSortieLAP { get; set; }

        [DataMember]
        public double LotQteDispo { get; set; }

        [DataMember]
        public decimal LotQteDispoEnVol { get; set; }

        [DataMember]
        public decimal LotVolDispo { get; set; }

        [DataMember]
        public double LotQteReservee { get; set; }

        [DataMember]
        public decimal LotQteReserveeEnVol { get; set; }

        [DataMember]
        public double LotQteCommandee { get; set; }

        [DataMember]
        public decimal LotQteCommandeeEnVol { get; set; }

        [DataMember]
        public double LotQteCommandeeAchat { get; set; }

        [DataMember]
        public decimal LotQteCommandeeAchatEnVol { get; set; }

        [DataMember]
        public double LotStockNu { get; set; }

        [DataMember]
        public double LotStockCRD { get; set; }

        [DataMember]
        public double LotStockNeutre { get; set; }

        [DataMember]
        public double LotRecolte { get; set; }

        [DataMember]
        public double LotEntreesMises { get; set; }

        [DataMember]
        public double LotAutresEntrees { get; set; }

        [DataMember]
        public double LotVentesFrance { get; set; }

        [DataMember]
        public double LotVentesUE { get; set; }

        [DataMember]
        public double LotVentesHorsUE { get; set; }

        [DataMember]
        public double LotTransfDpo { get; set; }

        [DataMember]
        public double LotSortiesMises { get; set; }

        [DataMember]
        public double LotDegustConso { get; set; }

        [DataMember]
        public double LotPertes { get; set; }

        [DataMember]
        public double LotAutresSorties { get; set; }

        #endregion Public Properties
    }
}
