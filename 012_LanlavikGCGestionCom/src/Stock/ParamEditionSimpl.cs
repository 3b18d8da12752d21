/*
 * Saved option set for a simplified stock printout. It holds the label choices for articles and
 * depots, the detail levels, the filters on hidden, unmoved or zero-stock items, the totalling
 * unit, the valuation mode and the per-depot break. ParamStock refers to it through
 * ParamEditionSimplId and can also embed it directly.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    [DataContract]
    public class ParamEditionSimpl
    {
        /// <summary>
        /// This Id is the value ParamStock stores in ParamEditionSimplId to select the option set.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public StockCst.ChoixLibelleEditionEnum ChoixLibArticles { get; set; }

        [DataMember]
        public StockCst.ChoixLibelleEditionEnum ChoixLibDepots { get; set; }

        [DataMember]
        public bool DetailArticle { get; set; }

        [DataMember]
        public bool DetailLot { get; set; }

        [DataMember]
        public bool AfficherArtNonVisibles { get; set; }

        [DataMember]
        public bool AfficherFamNonVisibles { get; set; }

        [DataMember]
        public StockCst.VolAExprimerEnum UniteTotalisation { get; set; }

        [DataMember]
        public bool SelectionArtNonMvt { get; set; }

        [DataMember]
        public StockCst.ValorisationEnum ChoixValorisation { get; set; }

        [DataMember]
        public bool AfficherArtStockFinZero { get; set; }

        [DataMember]
        public bool RuptureDepot { get; set; }

        [DataMember]
        public bool AfficherLotsStockZero { get; set; }
    }
}
