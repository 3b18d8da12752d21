/*
 * Implements the rules data-provider interface by asking the stock service for the quantity of one
 * product held in a depot, optionally narrowed by lot and company.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    

    /// <summary>
    /// Vue Mise en barrique d'un produit additionnel.
    /// </summary>
    public partial class MisesBtProduitAdditionnelView : EntityViewBase<MisesBtProduitAdditionnel>,
        IMisesBtProduitAdditionnelRulesDataProvider
    {

        public BusinessResult<Stock> DonnerStock(MisesBtProduitAdditionnel produit, Guid? entrepriseId)
        {
            Requires.NotNull(produit, "produit");

            // DepotId must have a value, since reading .Value on an empty nullable throws.
            var stock = new Stock
                            {
                                DepotId = produit.DepotId.Value,
                                ProduitId = produit.ProduitAdditionnelId,
                                LotId = produit.LotId
                            };

		    // SocieteId is set only when entrepriseId passes the IsNullOrEmpty check.
		    if (!entrepriseId.IsNullOrEmpty())
		    {
		        stock.SocieteId = entrepriseId.Value;
		    }

			return ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(stock);
        }
    }
}
