/*
 * Carries one stock movement in which a product leaves (ProduitSortantDetail) and another enters
 * (ProduitEntrantDetail). It records the bottle count, volume, unit price, an optional degree and
 * an optional pure-alcohol volume. It also holds Guid links to the depot, the company, and the
 * stock and material-accounting movement records. The class only holds data, which is serialized
 * through its DataContract members, and it implements IEnteteMvt.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class DeclassementRepli : IEnteteMvt
    {
        /// <summary>
        /// Both product details start as new StockProduit objects, so an instance made with the
        /// constructor never returns null from these getters unless null is assigned through a
        /// setter.
        /// </summary>
        private StockProduit _produitSortantDetail = new StockProduit();
        private StockProduit _produitEntrantDetail = new StockProduit();


        [Key]
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public DateTime DtSysteme { get; set; }
        [DataMember]
        public int NbrBouteilles { get; set; }
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public int DomaineId { get; set; }
        [DataMember]
        public StockCst.TypeSortieDeclaRepliEnum TypeSortie { get; set; }
        [DataMember]
        public Guid MvtStockId { get; set; }
        [DataMember]
        public Guid MvtComptaMatId { get; set; }
        [DataMember]
        public StockProduit ProduitSortantDetail
        {
            get { return _produitSortantDetail; }
            set { _produitSortantDetail = value; }
        }
        [DataMember]
        public StockProduit ProduitEntrantDetail
        {
            get { return _produitEntrantDetail; }
            set { _produitEntrantDetail = value; }
        }
        [DataMember]
        public Guid DetailEntrantId { get; set; }
        [DataMember]
        public Guid DetailSortantId { get; set; }
        [DataMember]
        public double PrixUnitaire { get; set; }
        /// <summary>
        /// Degre and VolAlcPur are nullable, unlike Volume, so a value that is not set stays
        /// distinct from zero.
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }
        [DataMember]
        public decimal? VolAlcPur { get; set; }

        public DeclassementRepli()
        {
        }
    }
}
