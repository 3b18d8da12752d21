/*
 * Lookup of lots that shows each lot by its tirage date in short date format, or null when the lot
 * has none. The Params flags choose between the base lot list and the complete lot list read
 * through the lot interop proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class LotDateTirageLookupModule : LotLookupModuleBase<LotDateTirageLookupModule>
    {
		protected override string ViewToText(LotListeView view)
		{
			if (!view.DtTirage.HasValue)
				return null;

			return view.DtTirage.Value.ToShortDateString();
		}

        protected override IEnumerable<LotListe> LoadEntities()
        {
            List<LotListe> lstLot;
            // The flag must hold a value, and so must TypeCommercialisation in this branch.
            // Conserve lots sort newest tirage first, and other lots sort by NrLot in ordinal
            // order, so "L10" comes before "L9".
            if (!Params.AfficherLotsSansStockPourInventaire.Value)
            {
                lstLot = base.LoadEntities().ToList();

                if (Params.TypeCommercialisation.Value == Stock.StockCst.TypeCommercialisation.Conserve)
                    lstLot.Sort((x, y) => DateTime.Compare(y.DtTirage.Value, x.DtTirage.Value));
                else
                    lstLot.Sort((x, y) => String.Compare(x.NrLot, y.NrLot, StringComparison.Ordinal));
            }
            else
            {
                lstLot = LotRules.ListeLotInteropVersListeLotListe(GestionCom.Interop.LotInteropServiceProxy.Instance.DonnerListeLotComplete());
                // Only Conserve lots not flagged Inutilisable are kept, newest tirage first; each
                // kept lot needs a DtTirage for the sort.
                lstLot = lstLot.FindAll(lot => lot.TypeCommercialisation == Stock.StockCst.TypeCommercialisation.Conserve
                                            && !lot.Inutilisable);
                lstLot.Sort((x, y) => DateTime.Compare(y.DtTirage.Value, x.DtTirage.Value));
            }
            return lstLot;
        }
    }
}
