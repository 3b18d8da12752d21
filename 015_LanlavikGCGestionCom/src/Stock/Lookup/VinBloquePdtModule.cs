/*
 * Lookup module for blocked-product entries. LoadEntities passes the four VinBloquePdtFilter
 * fields from Params.Entity to the service's list query, KeyToEntity loads one entry by Guid, and
 * each row displays LibelleProduit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
	public class VinBloquePdtModule : Lanlavik.Windows.Lookups.UICustomLookupModule<VinBloquePdtModule, VinBloquePdt, System.Guid, VinBloquePdtFilter>
	{
		public Lanlavik.GC.GestionCom.Stock.StockDataProvider StockDataProvider
		{
			get
			{
				return InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>();
			}
		}

		protected override IEnumerable<VinBloquePdt> LoadEntities()
		{		
			Lanlavik.Data.BusinessResult br;
			
			// Params.Entity must be set before loading, since its fields are read directly as the
			// query arguments.
			IEnumerable<VinBloquePdt> lstVinBloqueePdt= StockDataProvider.VinBloquePdtUIService.DonnerVinBloqueListe(Params.Entity.vinBloquePdtId, Params.Entity.typeDeBlocageId, Params.Entity.dateDuJour, Params.Entity.entrFiscId, out br);
			ThrowBusinessResult(br);
			return lstVinBloqueePdt;
			
		}

		protected override VinBloquePdt KeyToEntity(System.Guid key)
		{
			// Unlike LoadEntities, this call returns the entity wrapped in the result, and the
			// result goes to CheckBusinessResult rather than ThrowBusinessResult.
			Lanlavik.Data.BusinessResult<VinBloquePdt> result = StockDataProvider.VinBloquePdtUIService.DonnerElement(key);

			CheckBusinessResult(result);

			if (result.Value == null && Lanlavik.GuidHelper.IsNullOrEmpty(Params.Entity.vinBloquePdtId))
			{
				return null;
			}
			return result.Value;
		}

		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<VinBloquePdt> view)
		{
			return (view.Entity.LibelleProduit);
		}
	}
		
}
