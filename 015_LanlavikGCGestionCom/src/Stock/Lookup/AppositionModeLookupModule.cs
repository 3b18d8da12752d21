/*
 * Lookup module for apposition modes. LoadEntities fetches the full list from the stock data
 * provider's service, and KeyToEntity fetches one entry by its string key. Each row displays the
 * entity's Libelle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
	public class AppositionModeLookupModule : Lanlavik.Windows.Lookups.UICustomLookupModule<AppositionModeLookupModule, Lanlavik.GC.GestionCom.Stock.AppositionMode, string>
	{
		public Lanlavik.GC.GestionCom.Stock.StockDataProvider StockDataProvider
		{
			get
			{
				return InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>();
			}
		}

		protected override IEnumerable<AppositionMode> LoadEntities()
		{
			Lanlavik.Data.BusinessResult br;
			// ToList materializes the service result before br is passed to ThrowBusinessResult.
			List<AppositionMode> lstAppositionMode = InstanceFor<StockDataProvider>().AppositionModeUIService.DonnerListe(out br).ToList();
			
			ThrowBusinessResult(br);
			return lstAppositionMode;
		}

		protected override AppositionMode KeyToEntity(string key)
		{
			Lanlavik.Data.BusinessResult br;

			// Goes through the StockDataProvider property, which resolves the same provider that
			// LoadEntities uses.
			AppositionMode appMode = this.StockDataProvider.AppositionModeUIService.DonnerElement(key,out br);
			ThrowBusinessResult(br);


			return appMode;
		}

		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<AppositionMode> view)
		{
			return (view.Entity.Libelle);
		}
	}
}
