/*
 * Builds the lookup filters and product-change handlers for one detail line of an habillage entry,
 * where a produit utilisé is consumed to give a produit habillé. The constructor attaches a filter
 * callback to each lookup, and to the change events of both product keys. When a lookup opens, its
 * filter is rebuilt from the parent HabillageView (société, dépôt) and from the product already
 * chosen on the other side of the line. When a product key changes, the handlers copy packaging,
 * vintage and cuvée from the key or from the loaded product, and clear the lot. A flag on each
 * side stops those handlers from running again while they are still running.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.Server.Contracts;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.EditCommands;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Prototype;
using Lanlavik.Windows.Prototype.Controls;
using Lanlavik.GC.GestionCom.Produits.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
	public partial class HabillageDetailView
	{
		/// <summary>
		/// Attaches the handlers to each lookup property, so the filter is built again every time
		/// that lookup is opened.
		/// </summary>
		public HabillageDetailView()
		{
			#region Lookup ID

            CapsuleLookupModule.LookupEvents[CapsuleIdProperty].Initialize += this.FiltrerCapsule;

			LotInteropLookupModule.LookupEvents[LotHabilleIdProperty].Initialize += this.FiltrerLotHabille;

			LotInteropLookupModule.LookupEvents[LotUtiliseIdProperty].Initialize += this.FiltrerLotUtilise;

			LotInteropLookupModule.LookupEvents[CapsuleLotIdProperty].Initialize += this.FiltrerCapsuleLot;

			NomencInteropLookupModule.LookupEvents[NomencHabilleIdProperty].Initialize += this.FiltrerNomencHabille;

			// Both emplacement lookups share one handler, which filters by the parent's dépôt.
			EmplacementLookupModule.LookupEvents[EmplacementUtiliseIdProperty].Initialize += this.HabillageDetailView_InitializeEmplacement;

			EmplacementLookupModule.LookupEvents[EmplacementHabilleIdProperty].Initialize += this.HabillageDetailView_InitializeEmplacement;

			ProduitListeLookupModule.LookupEvents[ProduitUtiliseKeyProperty].Initialize += this.HabillageDetailView_InitializeProduitUtilise;

			ProduitListeLookupModule.LookupEvents[ProduitHabilleKeyProperty].Initialize += this.HabillageDetailView_InitializeProduitHabille;

			ConditionnementLookupModule.LookupEvents[CondiHabilleIdProperty].Initialize += this.HabillageDetailView_Initialize;

			ConditionnementLookupModule.LookupEvents[CondiUtiliseIdProperty].Initialize += this.HabillageDetailView_Initialize;
			#endregion

			// Product key changes are forwarded to the handlers below, which keep the packaging,
			// vintage, cuvée and lot fields consistent with the chosen product.
			ProduitHabilleKeyProperty.Changed += this.ProduitHabilleKeyProperty_Changed;

			ProduitUtiliseKeyProperty.Changed += this.ProduitUtiliseKeyProperty_Changed;
		}

		#region LotHabille

        /// <summary>
        /// Permet de propager l'ID lot utilisé si nécessaire
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private static void LotUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid?> e)
		{
			// Changes outside edit mode are ignored, so loading a line does not rewrite its lots.
			if (e.EntityView.IsEditing)
			{
				if (e.EntityView.ProduitHabille != null)
				{
					// The family and packaging are passed as callbacks that wrap the view's
					// current values in a BusinessResult.
					BusinessResult<bool> blRes = Produits.LotRules.EstLotObligatoire(e.EntityView.ProduitHabille, () =>
					{
						var blResFam = new BusinessResult<FamArt>();
						blResFam.Value = e.EntityView.FamArtHabillee;
						return blResFam;
					}, () =>
					{
						var blResCondi = new BusinessResult<Conditionnement>();
						blResCondi.Value = e.EntityView.CondiHabille;
						return blResCondi;
					});
					if (e.EntityView.CheckBusinessResult(blRes))
					{
						// Only fills an empty habillé lot, so a lot already entered is kept. For
						// example, LotHabilleId null and LotUtiliseId L gives LotHabilleId = L.
						if (GuidHelper.IsNullOrEmpty(e.EntityView.LotHabilleId) && !GuidHelper.IsNullOrEmpty(e.EntityView.LotUtiliseId))
						{
							e.EntityView.LotHabilleId = e.EntityView.LotUtiliseId;
						}
					}
				}

				//Dans le cas d'une apposition seule, on copie les produits utilisés en produits en fonction du paramétrage
				if (e.EntityView.AppositionSeule.Value)
				{
					// AppositionSeule is read through .Value, so it must have a value when editing
					// reaches this point.
					e.EntityView.AppositionSeuleSynchronisation();
				}
			}
		}

		#endregion
		#region Lookup ID production

        /// <summary>
        /// Initialise le lookup produit habillé
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void HabillageDetailView_InitializeProduitHabille(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			// Defaults are applied first, and the fields below then override them.
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

			// These filters are cleared on each opening, so a restriction only applies when the
			// branch at the end sets it again.
			e.Params.VinAlcIdCompatible = null;
			e.Params.MillesimeId = null;
			e.Params.ConditionnementId = null;

			e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PRODUITS_SIMPLES;

			if (ParamStock != null && ParamStock.AutoStockVinCondiCuvee)
			{
				// The flags are combined, so with AutoStockVinCondiCuvee the list shows both
				// simple and tire-bouché products.
				e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.PRODUITS_TIRE_BOUCHE;
			}

			e.Params.FiltreFamille = ModuleCst.FiltreFamilleCombosSaisie;

			if (ParentView != null)
			{
				e.Params.SocieteId = (ParentView as HabillageView).SocieteId;
			}

            // Coming from the mise BT with a known used wine, the habillé list is limited to
            // products compatible with that wine, its packaging and its vintage.
            if ((Module as SaisieHabillageModule).EstDepuisMiseBt && VinAlcUtilise != null)
			{
				e.Params.VinAlcIdCompatible = VinAlcUtilise.Id;
				e.Params.ConditionnementId = CondiUtiliseId;
				e.Params.MillesimeId = MillesimeUtiliseId;
			}
		}

        /// <summary>
        /// Initialise le lookup produit utilisé
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void HabillageDetailView_InitializeProduitUtilise(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

			// Without a Module, only the default filter applies.
			if (Module != null)
			{
				//Pour produit utilisé
				e.Params.VinAlcIdCompatible = null;
				e.Params.MillesimeId = null;
				e.Params.ConditionnementId = null;
				e.Params.FiltreFamille = ModuleCst.FiltreFamilleCombosSaisie;

                if (ParentView != null && ParentView is HabillageView)
                {
                    e.Params.SocieteId = (ParentView as HabillageView).SocieteId;
                    // Once a habillé product is chosen, its vintage and wine drive the
                    // used-product list. VinAlcHabille must then be non-null.
                    if (ProduitHabille != null)
                    {
                        e.Params.MillesimeId = ProduitHabille.MillesimeId;
                        e.Params.VinAlcIdCompatible = VinAlcHabille.Id;
                    }

                    if ((ParentView as HabillageView).MiseSaisieTireBouche)
                    {
                        //Au BT, pas de restriction de conditionnement, on met des produis tireBouches par défaut à la place
                        e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PRODUITS_TIRE_BOUCHE;
                        e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.TIRE_BOUCHE;
                    }
                    else
                    {
                        //Pas de produit cuvée pour l'instant
                        e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PRODUITS_SIMPLES;
                        e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.SANS_TIRE_BOUCHE;

                        // Outside tire-bouché mode, the used product must have the same packaging
                        // as the habillé product.
                        if (ProduitHabille != null)
                        {
                            e.Params.ConditionnementId = ProduitHabille.CondiProduitId;
                        }
                    }
                }

				// Dépôt and société are set on every call that has a Module, after the branch
				// above.
				e.Params.DepotId = (ParentView as HabillageView).DepotId;
				e.Params.SocieteId = (ParentView as HabillageView).SocieteId;
			}
		}

        /// <summary>
        /// Permet de propager le produit habillé dans le produit utilisé
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void ProduitUtiliseKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, EntityKey> e)
		{
			// Pour sortir de la boucle infinie suite à l'appel du sélect dans le message d'alerte 
			if (IsSelectLookupProduitUtilisee == false)
			{
				if (e.CurrentValue != null)
				{
					// Set before any field is assigned, because those assignments can raise change
					// events that would enter this handler again. The finally block resets the
					// flag even when loading the product throws.
					IsSelectLookupProduitUtilisee = true;
					try
					{
						// When the key carries a CondiId, the values are read directly from the
						// key and the product is not loaded.
						if (e.CurrentValue["CondiId"] != null)
						{
                            if (e.CurrentValue["CondiId"] != null)
							{
								// The consumed packaging is overwritten from the key when it
								// differs from the packaging already entered.
								if (!GuidHelper.IsEqual(CondiUtiliseId, ((Guid)e.CurrentValue["CondiId"])))
								{
									CondiUtiliseId = (Guid)e.CurrentValue["CondiId"];
								}
							}
							else if (!GuidHelper.IsNullOrEmpty(CondiUtiliseId))
							{
								CondiUtiliseId = Guid.Empty;
							}

                            // A key entry that is missing clears the field. For example, a key
                            // without MillesimeId while MillesimeUtiliseId is set gives
                            // MillesimeUtiliseId = null.
                            if (e.CurrentValue["MillesimeId"] != null)
							{
								if (!GuidHelper.IsEqual(MillesimeUtiliseId, (Guid)e.CurrentValue["MillesimeId"]))
								{
									MillesimeUtiliseId = (Guid)e.CurrentValue["MillesimeId"];
								}
							}
							else if (!GuidHelper.IsNullOrEmpty(MillesimeUtiliseId))
							{
								MillesimeUtiliseId = null;
							}

                            if (e.CurrentValue["CuveeId"] != null)
							{
								if (!GuidHelper.IsEqual(CuveeUtiliseId, (Guid)e.CurrentValue["CuveeId"]))
								{
									CuveeUtiliseId = (Guid)e.CurrentValue["CuveeId"];
								}
							}
							else if (!GuidHelper.IsNullOrEmpty(CuveeUtiliseId))
							{
								CuveeUtiliseId = null;
							}

                            ProduitUtiliseId = (Guid)e.CurrentValue["Id"];
						}
						else
						{
							// ThrowBusinessResult raises an error on a failed load before any
							// field is changed.
							Produit leProduit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement((Guid)e.CurrentValue["Id"], out BusinessResult blResLoadProduit);
							base.ThrowBusinessResult(blResLoadProduit);

							if (leProduit != null)
							{
								// Bulk wine/alcohol products keep the packaging already entered.
								// Other products take theirs, or Guid.Empty if they have none.
								if (leProduit.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC && !GuidHelper.IsEqual(CondiUtiliseId, leProduit.CondiProduitId))
								{
									if (!GuidHelper.IsNullOrEmpty(leProduit.CondiProduitId))
									{
										CondiUtiliseId = (Guid)leProduit.CondiProduitId;
									}
									else
									{
										CondiUtiliseId = Guid.Empty;
									}
								}

								if (!GuidHelper.IsEqual(MillesimeUtiliseId, leProduit.MillesimeId))
								{
									MillesimeUtiliseId = leProduit.MillesimeId;
								}

								if (!GuidHelper.IsEqual(CuveeUtiliseId, leProduit.CuveeId))
								{
									CuveeUtiliseId = leProduit.CuveeId;
								}

								// The lot is cleared because it belonged to the previous product.
								if (!GuidHelper.IsNullOrEmpty(LotUtiliseId))
								{
									LotUtiliseId = null;
								}
							}

							// The id is set even when no product was loaded, and the key is then
							// filled again from the line.
							ProduitUtiliseId = (Guid)e.CurrentValue["Id"];
							RenseignerProduitUtiliseKey(this);
						}
					}
					finally
					{
						IsSelectLookupProduitUtilisee = false;
					}
				}
				else
				{
					// Clearing the key only empties the id. Packaging, vintage and cuvée are kept.
					ProduitUtiliseId = Guid.Empty;
				}
                // Runs after both a set and a clear, outside the try, so the default used lot is
                // recomputed once the guard flag is false again.
                e.EntityView.ActualiserLotUtiliseParDefaut();
			}
		}

        /// <summary>
        /// Permet de propager le produit utilisé dans le produit habillé
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void ProduitHabilleKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, EntityKey> e)
		{
			// Pour sortir de la boucle infinie suite à l'appel du sélect dans le message d'alerte
			if (IsSelectLookupProduitHabille == false)
			{
				if (e.CurrentValue != null)
				{
					// Same guard as on the used side, for the same reason.
					IsSelectLookupProduitHabille = true;
					try
					{
						// A key that carries CondiId gives the packaging directly. Otherwise the
						// product is loaded below.
						if (e.CurrentValue["CondiId"] != null)
						{
                            if (e.CurrentValue["CondiId"] != null)
							{
								if (!GuidHelper.IsEqual(CondiHabilleId, (Guid)e.CurrentValue["CondiId"]))
								{
									CondiHabilleId = (Guid)e.CurrentValue["CondiId"];
								}
							}
							else if (!GuidHelper.IsNullOrEmpty(CondiHabilleId))
							{
								CondiHabilleId = Guid.Empty;
							}
                            ProduitHabilleId = (Guid)e.CurrentValue["Id"];
						}
						else
						{
							Produit leProduit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement((Guid)e.CurrentValue["Id"], out BusinessResult blResLoadProduit);
							base.ThrowBusinessResult(blResLoadProduit);

							if (leProduit != null)
							{
								// The packaging here is copied whatever the product type, unlike
								// on the used side.
								if (!GuidHelper.IsEqual(CondiHabilleId, leProduit.CondiProduitId))
								{
									if (!GuidHelper.IsNullOrEmpty(leProduit.CondiProduitId))
									{
										CondiHabilleId = (Guid)leProduit.CondiProduitId;
									}
									else
									{
										CondiHabilleId = Guid.Empty;
									}

								}

								// A default emplacement is filled only if the product manages
								// locations, none is chosen yet and a default exists.
								if (leProduit.GestionEmplacement && GuidHelper.IsNullOrEmpty(EmplacementHabilleId) && EmplacementParDefaut != null)
								{
									EmplacementHabilleId = EmplacementParDefaut.EmplacementId;
								}

								if (!GuidHelper.IsNullOrEmpty(LotHabilleId))
								{
									LotHabilleId = null;
								}

								// Unlike the used side, the id and the key are updated only when a
								// product was loaded.
								ProduitHabilleId = (Guid)e.CurrentValue["Id"];
								RenseignerProduitHabilleKey(this);
							}
						}
					}
					finally
					{
						IsSelectLookupProduitHabille = false;
					}
				}
				else
				{
					// Clearing the key empties only the id.
					ProduitHabilleId = Guid.Empty;
				}
			}
		}
		#endregion
		#region Init des lookups
        /// <summary>
        /// Initialise le lookup emplacement
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void HabillageDetailView_InitializeEmplacement(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
		{
			// Filtrage par le dépot lié
			e.Params.DepotId = (ParentView as HabillageView).DepotId;
		}

        /// <summary>
        /// Permet de filtrer les nomenclatures
        /// </summary>
        /// <param name="sender">objet décrivant la propriété</param>
        /// <param name="e">valeur passée par le sender</param>
		private void FiltrerNomencHabille(object sender, InitializeLookupModuleEventArgs<NomenclatureListeLookupFilter> e)
		{
			// Nomenclatures follow the habillé product currently on the line, restricted to those
			// whose sortie type is for habillage.
			e.Params.ProduitId = ProduitHabilleId;
			e.Params.TypeSortie = ProduitCst.NomencSortie.POUR_HABILLAGE;
		}
		#endregion
	}
}
