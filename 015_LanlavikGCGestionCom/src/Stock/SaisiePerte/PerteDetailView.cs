using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.SaisiePerte
{
    /// <summary>
    /// Vue d'une ligne de perte : le produit en stock perdu (ProduitDetail) et s'il est logé (une perte de produit logé
    /// génère une pièce d'entrée, la saisie de la ligne est alors fermée).
    /// </summary>
    public class PerteDetailView : EntityViewBase<PerteDetail>
    {
        public static readonly EntityReferenceProperty<PerteDetail, PerteDetailView, StockProduit, StockProduitView> ProduitDetailProperty = new EntityReferenceProperty<PerteDetail, PerteDetailView, StockProduit, StockProduitView>("ProduitDetail");

        /// <summary>
        /// Le produit en stock de la ligne.
        /// </summary>
        public StockProduitView ProduitDetail
        {
            get { return this.GetValue<StockProduitView>(ProduitDetailProperty); }
        }

        /// <summary>
        /// Le produit de la ligne est logé : son conditionnement (s'il en a un) est un conditionnement logé.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public bool EstProduitLoge
        {
            get
            {
                Conditionnement condi = ProduitDetail == null ? null : ProduitDetail.CondiUtilise;
                return condi == null || condi.Loge;
            }
        }
    }
}
