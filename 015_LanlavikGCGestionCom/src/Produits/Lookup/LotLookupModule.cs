/*
 * Provides the lot picker: LotLookupModule is the concrete type, and the generic base, constrained
 * to its own subtype, holds all the behaviour. LoadEntities works in steps. It picks a source of
 * lots from the filter's product, that product's lot management flag and AfficherTous. It then
 * completes lot-managed rows with stock quantities and the depot code, and finally narrows by
 * TypeCommercialisation. The constructor ties the list's current item to each view's IsSelected
 * flag. Keys are lot Guids resolved through the lot interop service.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>
    /// Module de lookup sur les lots
    /// </summary>
    public class LotLookupModule : LotLookupModuleBase<LotLookupModule>
    {
        public LotLookupModule()
        {
        }
    }

    /// <summary>
    /// Classe de base pour le module de lookup sur les lots
    /// </summary>
    public abstract class LotLookupModuleBase<TSelf> : UICustomLookupModule<TSelf, LotListe, LotListeView, Guid, LotListeFilter, LotListeFilterView>
        where TSelf : LotLookupModuleBase<TSelf>, new()
    {
        protected LotLookupModuleBase()
        {
            // Subscribing here keeps IsSelected in step for the module's whole life; nothing else
            // in this class marks the focused row.
            ItemsProperty.CurrentItemChange += ItemsProperty_CurrentItemChange;
        }

        /// <summary>
        /// Moving from row A to row B clears A's flag and sets B's; either side may be null, as
        /// when the list gains or loses its current item.
        /// </summary>
        private void ItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<LotListeView> e)
        {
            if (e.OldCurrentItem != null)
            {
                e.OldCurrentItem.IsSelected = false;
            }

            if (e.NewCurrentItem != null)
            {
                e.NewCurrentItem.IsSelected = true;
            }
	
        }

        protected override IEnumerable<LotListe> LoadEntities()
        {
            List<LotListe> listeLot = new List<LotListe>();
            // With no product in the filter, the else branch below loads the complete lot list,
            // still subject to the TypeCommercialisation filter.
            if (!GuidHelper.IsNullOrEmpty(Params.ProduitId))
            {
                // Donne les lots du produit filtré. 
                BusinessResult br;
                Produit produit = ProduitDataProvider.ProduitUIService.DonnerElement(Params.ProduitId.Value, out br);
                // Any violation while reading the product stops the load by throwing; a null
                // product with no violation leaves the list empty.
                ThrowBusinessResult(br);
                if (produit != null)
                {
                    //Si le produit est geré en lot
                    if (produit.GestionStockLot)
                    {
                        BusinessResult brLotStock;
                        // DepotId, SocieteId and AfficherStockNegatif are read through .Value
                        // here, so they must be set when the product is managed by lot;
                        // EmplacementId and UniteStockId are passed as they are.
                        List<LotListe> listeLotStock = StockServiceProxy.Instance.RenseignerLotListeStock(Params.ProduitId.Value, Params.DepotId.Value, Params.SocieteId.Value, Params.EmplacementId, Params.UniteStockId, Params.AfficherStockNegatif.Value, out brLotStock);
                        ThrowBusinessResult(brLotStock);

                        string codeDepot = null;
                        // Si la liste des lots stock retournée n'est pas vide on prend le code du dépôt en param 
                        if (listeLotStock != null && listeLotStock.Any())
                        {
                            BusinessResult brDepotStock;
                            var depot = StockDataProvider.DepotUIService.DonnerElement(Params.DepotId.Value, out brDepotStock);
                            ThrowBusinessResult(brDepotStock);
                            if (depot != null)
                            {
                                codeDepot = depot.Code;
                            }
                        }

                        // Example: if stock returns lots A and B, false yields just A and B; true
                        // yields every lot, with only A and B later given a quantity and a depot.
                        if (Params.AfficherTous.Value == false)
                        {
                            //On récupere la liste des guids des lots de la liste du stock pour effectuer un seul apel à lot 
                            List<Guid> listeGuid = new List<Guid>();
                            foreach (var lotStock in listeLotStock)
                            {
                                // Gathering the ids lets the lot details come back from a single
                                // RenseignerInfosLots call rather than one call per lot.
                                listeGuid.Add((Guid)lotStock.Id);
                            }
                            // On cast chaque lot dans la liste des lots correspondants
                            listeLot = LotRules.ListeLotInteropVersListeLotListe(LotInteropServiceProxy.Instance.RenseignerInfosLots(listeGuid));
                        }
                        else
                        {
                            // On peut se permettre de simplifier car pas besoin de RenseignerInfoLot
                            listeLot = LotRules.ListeLotInteropVersListeLotListe(LotInteropServiceProxy.Instance.DonnerListeLotComplete());
                        }

                        // Complétion de la liste des lots à partir des résultats de la liste stock
                        foreach (var lot in listeLotStock)
                        {
                            // A stock row with no matching lot is skipped; lots with no stock row
                            // keep the values the conversion gave them.
                            var lotListe = listeLot.Find(l => l.Id == lot.Id);
                            if (lotListe != null)
                            {
                                lotListe.QuantiteDispo = lot.QuantiteDispo;
                                lotListe.Depot = codeDepot;
                            }
                        }
                    }
                    // Si le produit est géré de façon classique
                    else
                    {
                        //On vérifie si la liste affiche tous les lots
                        if (Params.AfficherTous.Value == false)
                        {
                            foreach (LotListe l in LotRules.ListeLotInteropVersListeLotListe(LotInteropServiceProxy.Instance.DonnerListeLotAssocieArtic(produit.Code)))
                            {
                                // Unusable lots are dropped only in this branch; the complete-list
                                // branches keep them.
                                if (l.Inutilisable == false)
                                {
                                    listeLot.Add(l);
                                }
                            }
                        }
                        else
                        {
                            listeLot = LotRules.ListeLotInteropVersListeLotListe(LotInteropServiceProxy.Instance.DonnerListeLotComplete());
                        }
                    }
                }
            }
            else
            {
                listeLot = LotRules.ListeLotInteropVersListeLotListe(LotInteropServiceProxy.Instance.DonnerListeLotComplete());
            }

            // This narrowing applies to the result of every branch above, including the no-product
            // case.
            if (Params.TypeCommercialisation.HasValue)
            {
                listeLot = listeLot.FindAll(lot => lot.TypeCommercialisation == Params.TypeCommercialisation.Value);
            }

            return listeLot.ToList<LotListe>();
        }

        protected override LotListe KeyToEntity(Guid key)
        {
            BusinessResult resLot;
            LotListe lot = LotRules.LotInteropVersLotListe(LotInteropServiceProxy.Instance.DonnerLotInteropParId(key, out resLot));
            // Only a result with violations throws; otherwise the converted lot is returned as is.
            if (resLot.HasViolations())
            {
                ThrowBusinessResult(resLot);
            }
            return lot;
        }
        protected override string ViewToText(LotListeView view)
        {
            return view.Entity.NrLot;
        }

        public override void ClearFilters()
        {
            // Only these two flags are reset; product, depot and the other filter values stay as
            // they were.
            Params.AfficherStockNegatif = false;
            Params.AfficherTous = false;
        }

		#region Data Provider

		/// <summary>
		/// Each access resolves the provider again through InstanceFor; no instance is kept in a
		/// field.
		/// </summary>
		private ProduitDataProvider ProduitDataProvider
		{
			get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
		}
        
        private StockDataProvider StockDataProvider
        {
            get
            {
                return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            }
        }
#endregion
    }
}
