/*
 * Holds one cuvee movement: a stock-movement header (ids, company, depot, dates, piece number,
 * comment) with the volume, unit price and bottle count moved. It also has a used and an obtained
 * StockProduit with their location ids, and public fields for the related products, depot,
 * company, lots, cuvees and Millesime.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class MvtCuvee : IEnteteMvt
    {
        #region Accès BD
        /// <summary>
        /// These entity fields carry no DataMember mark, and nothing in this class keeps them in
        /// step with the id properties below.
        /// </summary>
        public Produit ProduitOrigine;
        public Produit CondiProduit;
        public Depot Depot;
        public EntrepriseFacturante Societe;
        public Lot LotOrigine;
        public Lot LotObtenu;
        public Cuvee CuveeOrigine;
        public Cuvee CuveeObtenue;
        public Millesime Millesime;

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid MvtStockId { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime DtSysteme { get; set; }

        [DataMember]
        public int NrPiece { get; set; }

        [DataMember]
        public String Commentaire { get; set; }

        [DataMember]
        public Decimal Volume { get; set; }

        [DataMember]
        public double PrixUnitaire { get; set; }

        /// <summary>
        ///     Nombre de bouteilles à passer dans le lot obtenu 
        /// </summary>
        [DataMember]
        public int QteBouteilles { get; set; }
        #endregion


        /// <summary>
        /// Both StockProduit members start as new objects, so they are non-null until a caller
        /// assigns null through the setter.
        /// </summary>
        private StockProduit _produitUtilise = new StockProduit();

        [DataMember]
        public StockProduit ProduitUtilise
        {
            get { return _produitUtilise; }
            set { _produitUtilise = value; }
        }

        private StockProduit _produitObtenu = new StockProduit();

        [DataMember]
        public StockProduit ProduitObtenu
        {
            get { return _produitObtenu; }
            set { _produitObtenu = value; }
        }

        /// <summary>
        /// Non-nullable, so an unset location reads as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid EmplacementUtiliseId { get; set; }

        [DataMember]
        public Guid EmplacementObtenuId { get; set; }
    }
}
