/*
 * Handles value changes and lookup setup for a disgorgement entry, keeping the origin product,
 * destination, dose-return and linked-lees sub-views in step with the main record. A change to the
 * bottle count recomputes the liqueur and disgorged volumes and copies the count to the
 * destination. A product key change is routed by the type of its parent view to either origin or
 * destination handling. Selecting an origin product loads its packaging, available physical stock
 * and PMPA, and may fill the lees and dose-return products. A depot change clears the location and
 * product and pushes the new depot to the detail lines and sub-views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Linq;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Controls;
using Lanlavik.Windows.Data.Linq;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Dialogs;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Lookups;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.UI;
using Lanlavik.Utility;
using Lanlavik.GC.GestionCom;
namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
	/// <summary>
	/// Classe de la vue Degorgement
	/// </summary>
	public partial class DegorgementView
	{
		/// <summary>
		/// Méthode appelée lors du changement des propriétés.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void NbBouteillesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, int?> e)
		{
			// Opens an edit on the record before the volumes are assigned, unless one is already
			// open.
			if (!this.IsEditing)
			{
				this.BeginEdit();
			}
			//Calcul du volume de liqueur.
			// si la liste liqueur Mcr contient plus d'une ligne on supprime tout
			if (this.ListeDegorgementLiqueurMCRDetail.Count > 1)
			{
				// A single detail line is kept; only two or more lines are emptied before the
				// liqueur volume is recomputed from Dose and the new count.
				this.ListeDegorgementLiqueurMCRDetail.Clear();
			}
			// A cleared bottle count is treated as zero.
			this.VolumeLiqueurMCR =
				DegorgementRules.MettreAJourVolumeLiqueurMCR(this.Dose, e.CurrentValue.GetValueOrDefault());
			//Calcul du volume dégorgé				
			if (this.Produit.Produit != null && !GuidHelper.IsNullOrEmpty(this.Produit.CondiId))
			{
				BusinessResult result;
				// The packaging is looked up by the origin product's CondiId. The return value of
				// CheckBusinessResult is not tested here, so the volume is computed with whatever
				// packaging came back.
				var condi = this.Module
					.InstanceFor<ConditionnementUIService>()
					.DonnerElement(e.EntityView.Produit.CondiId, out result);
				this.CheckBusinessResult(result);
				e.EntityView.VolumeADegorge =
						DegorgementRules.MettreAJourVolumeADegorge(
						e.EntityView.Produit.Produit,
						condi,
						e.EntityView.NbBouteilles.GetValueOrDefault()
						);
			}
			else
			{
				// With no product or no packaging id there is nothing to base a volume on, so it
				// falls back to zero.
				e.EntityView.VolumeADegorge = 0;
			}
			if (!this.DegorgementDestination.IsEditing)
			{
				this.DegorgementDestination.BeginEdit();
			}
			// The destination always mirrors the origin bottle count; for example, entering 120
			// bottles sets the destination to 120.
			this.DegorgementDestination.NbBouteilles = this.NbBouteilles;
		}
		/// <summary>
		/// Contrôle du conditionnement lors du changement du produit
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{
			// Runs before the key is committed, so the check sees the proposed key together with
			// delegates that resolve the product and packaging.
			BusinessResult<bool> resultat = StockProduitRules.ControlerConditionnement(e.ProposedValue,
				 				this.Produit.DonnerProduit, this.Produit.DonnerConditionnement, 
								e.EntityView.UpdatingEntity, false);

			if (this.CheckBusinessResult(resultat))
			{
				// The boolean is stored only when the result passes CheckBusinessResult; otherwise
				// SynchroAutoCondi keeps its previous value.
				this.Produit.SynchroAutoCondi = resultat.Value;
			}
		}
		/// <summary>
		/// Méthode appelée après le changement du produit d'origine ou de destination
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{
			StockProduitView stockProduitView = e.EntityView;
			// The same handler serves both product views, and the parent view type picks the
			// branch. A key change under any other parent is ignored.
			if (stockProduitView.ParentView is DegorgementView)
			{
				ProduitOrigine_ProduitKeyProperty_Changed(e.CurrentValue);
			}
			else if (stockProduitView.ParentView is DegorgementDestinationView)
			{
				ProduitDestination_ProduitKeyPropertyChanged();
			}
		}
		/// <summary>
		/// Evénement déclanché lorsque le produit d'origine change
		/// </summary>
		/// <param name="currentValue">Clé du nouveau produit</param>
		private void ProduitOrigine_ProduitKeyProperty_Changed(EntityKey currentValue)
		{
			// A non-null key resets the bottle count to 0 and takes the product Id from the key's
			// "Id" component, which must hold a Guid for the cast to succeed.
			if (currentValue != null)
			{
				this.Produit.BeginEdit();
				this.NbBouteilles = 0;
				this.Produit.Id = (Guid)currentValue["Id"];

				BusinessResult result;
				var condi = this.Module
					.InstanceFor<ConditionnementUIService>()
					.DonnerElement(this.Produit.CondiId, out result);
				this.CheckBusinessResult(result);
				this.Produit.Entity.Conditionnement = condi;
				// désactive la gestion du stock car on va transférer sur degorg produit.
				ProduitListe produitListe = new ProduitListe();
				this.DegorgementDestination.BeginEdit();
				this.DegorgementDestination.Produit.BeginEdit();
				// With the autonomous cellar register module active, the destination takes the
				// same product key. Otherwise the destination product is deselected with an empty
				// ProduitListe key and an empty Id.
				if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
				{
					this.DegorgementDestination.Produit.ProduitKey = currentValue;
				}
				else
				{
					this.DegorgementDestination.Produit.ProduitKey = EntityKey.Create(produitListe);
					this.DegorgementDestination.Produit.Id = Guid.Empty;
				}
				// The nomenclature and the destination client are cleared for every newly chosen
				// origin product.
				this.DegorgementDestination.NomenclatureId = null;
				// On raz le client destination dés lors qu'il s'agit de vin en proprio
				this.DegorgementDestination.ClientId = null;
			}
			else
			{
				// A null key clears the origin lot and Id and deselects the destination product.
				this.Produit.BeginEdit();
				this.Produit.LotId = null;
				this.Produit.Id = Guid.Empty;
				// désactive la gestion du stock car on va transférer sur degorg produit.
				ProduitListe produitListe = new ProduitListe();
				this.DegorgementDestination.BeginEdit();
				this.DegorgementDestination.Produit.BeginEdit();
				//desele le produit
				this.DegorgementDestination.Produit.ProduitKey = EntityKey.Create(produitListe);
				this.DegorgementDestination.Produit.Id = Guid.Empty;
			}
			// Stock and price are loaded only when a used product exists and the origin Id is set.
			// After a cleared key the Id is empty, so control falls to the else-if below.
			if (this.ProduitUtilise != null && !GuidHelper.IsNullOrEmpty(this.Produit.Id))
			{

				if (!this.IsEditing)
				{
					this.BeginEdit();
				}
				// Récupérer le PMPA du Produit et des quantités en stocks.
				// constituer un objet stock avec les entrées possibles.
				Stock stock = new Stock() { SocieteId = this.SocieteId,
											DepotId = this.DepotId,
											ProduitId = this.Produit.Id,
											LotId = this.Produit.LotId,
											UniteStockId = this.Produit.UniteStockId,
				};
				// The stock query is keyed by company, depot, product, lot and stock unit as they
				// stand on the view.
				BusinessResult<Stock> resultat = ServiceProviderHelper<IStockService>.Instance
							.ChargerQuantiteStock(stock);
				if (this.CheckBusinessResult(resultat) && resultat.Value != null)
				{
					// The cast to int drops any fractional part of the physical quantity; for
					// example, 47.9 gives 47 available bottles.
					this.NbBouteillesDisponible = (int)resultat.Value.QtPhysique;
				}
				// appeler l'appel de service PMPEmplacement
				FamArt famArtCourant = FamArtUIRules.FamArtUtiliseCourant(ProduitUtilise, Module);
				// The PMPA is requested with fiscal state Aucun and with the VinAlc of the family
				// resolved just above for the used product.
				this.PMPAProduitUtilise = PrixRevientUIService.RecupererPMPA(
										   this.ProduitUtilise.Id,
										   this.DepotId,
										   this.SocieteId,
										   this.ProduitUtilise.CondiProduitId,
										   this.ProduitUtilise.MillesimeId,
										   this.ProduitUtilise.CuveeId,
										   ParametreCst.EtatFiscalLogeCode.Aucun,
										   ProduitUtilise,
										   famArtCourant,
										   famArtCourant.VinAlc);
				// The lees and dose-return products are filled only when an appellation id is
				// present and VinAlcRules.EstChampagne accepts it.
				if (famArtCourant.VinAlc.InaoAppelationId.HasValue)
				{
					if (VinAlcRules.EstChampagne(famArtCourant.VinAlc.InaoAppelationId.Value))
					{
						if (!this.DegorgementBVDLies.IsEditing)
						{
							this.DegorgementBVDLies.BeginEdit();
						}
						// The lees line gets the product found by the BVD product code.
						this.DegorgementBVDLies.ProduitId = Module
							.InstanceFor<Produits.ProduitUIService>()
							.DonnerElementParCode(ProduitCst.CodeProduitCst.BVD)
							.Id; //récupération du produit BVD + renseigner id BVDLies
						RenseigneProduitRetourDoseuse();
					}
				}
			}
			else if (GuidHelper.IsNullOrEmpty(this.Produit.LotId))
			{
				// Only when the lot is empty as well are availability, count and PMPA zeroed. If a
				// lot is still set, these values are left as they were.
				this.NbBouteillesDisponible = 0;
				this.NbBouteilles = 0;
				this.PMPAProduitUtilise = 0;
			}
		}
		/// <summary>
		/// Renseigne le produit du retour de doseuse
		/// </summary>
		private void RenseigneProduitRetourDoseuse()
		{

			// Loads every VinAlc and passes them, with the colour of the origin's VinAlc, to the
			// rule that picks the target VinAlc id.
			BusinessResult<IEnumerable<VinAlc>> resultat = Module.InstanceFor<VinAlcUIService>().DonnerListe();

			if (resultat.IsSuccess)
			{
				Guid vinAlcId = DegorgementRules.DonnerVinAlcIdCercleMemeCouleurProduitUtiliseSiUnique(resultat.Value, this.Produit.VinAlcUtilise.CouleurId);

				if (!GuidHelper.IsNullOrEmpty(vinAlcId))
				{
					BusinessResult<FamArt> resultatFamArt = Module.InstanceFor<FamArtUIService>().DonnerFamArtParVinAlcId(vinAlcId);
					// Merging folds the family lookup into the list result, so the single
					// CheckBusinessResult at the end reports a failure from either call.
					resultat.Merge(resultatFamArt);
					if (resultat.IsSuccess)
					{
						if (!this.DegorgementRetourDoseuse.IsEditing)
						{
							this.DegorgementRetourDoseuse.BeginEdit();
						}
						this.DegorgementRetourDoseuse.ProduitId = Module
							.InstanceFor<Produits.ProduitUIService>()
							.DonnerElementParCode(resultatFamArt.Value.Code)
							.Id;
					}
				}
				else
				{
					if (!this.DegorgementRetourDoseuse.IsEditing)
					{
						this.DegorgementRetourDoseuse.BeginEdit();
					}
					// When the rule yields an empty id, the dose-return product is cleared rather
					// than left from an earlier product.
					this.DegorgementRetourDoseuse.ProduitId = Guid.Empty;
				}
			}
			// Runs whether or not the calls succeeded, so any error is reported once here.
			this.CheckBusinessResult(resultat);
		}
		/// <summary>
		/// Evénement déclanché lorsque le produit de destination change
		/// </summary>
		private void ProduitDestination_ProduitKeyPropertyChanged()
		{
			// Millesime, packaging and cuvee are copied to the destination only for a bulk
			// wine/alcohol used product, compared without case, and only when the stock parameter
			// AutoStockVinCondiCuvee is set.
			if (ProduitUtilise != null && string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
			{
				BusinessResult<ParamStock> resultatParam = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement();
				if (CheckBusinessResult(resultatParam) && resultatParam.Value != null)
				{
					if (resultatParam.Value.AutoStockVinCondiCuvee)
					{
						if (!this.DegorgementDestination.Produit.IsEditing)
							this.DegorgementDestination.Produit.BeginEdit();
						this.DegorgementDestination.Produit.MillesimeId = this.Produit.MillesimeId;
						this.DegorgementDestination.Produit.CondiId = this.Produit.CondiId;
						this.DegorgementDestination.Produit.CuveeId = this.Produit.CuveeId;
					}
				}
			}
		}
		/// <summary>
		/// Méthode appelée lors du changement de depot.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments de l'événement</param>
		private void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, Guid> e)
		{
			// The location becomes invalid once the depot changes; the company stays the one chosen
			// with the depot.
			e.EntityView.EmplacementId = null;

			// Existing liqueur detail lines are moved to the new depot, each put into edit first.
			if (!e.EntityView.ListeDegorgementLiqueurMCRDetail.IsEmpty)
			{
				if (!e.EntityView.ListeDegorgementLiqueurMCRDetail.IsEditing)
				{
					e.EntityView.ListeDegorgementLiqueurMCRDetail.BeginEdit();
				}

				foreach (DegorgementLiqueurMCRDetailView view in e.EntityView.ListeDegorgementLiqueurMCRDetail)
				{
					if (!view.IsEditing)
					{
						view.BeginEdit();
					}

					view.DepotId = e.CurrentValue;
				}
			}
			//si le produit est remplit on le déselectionne
			if (this.Produit != null)
			{
				if (!this.Produit.IsEditing)
				{
					this.Produit.BeginEdit();
				}

				// The origin product is deselected, which also clears the stock and price values
				// that were loaded for the previous depot.
				this.Produit.ProduitKey = null;
				this.Produit.Id = Guid.Empty;
			}
			if (!e.EntityView.DegorgementBVDLies.IsEditing)
			{
				e.EntityView.DegorgementBVDLies.BeginEdit();
			}

			// The lees, destination and dose-return sub-views all follow the new depot.
			e.EntityView.DegorgementBVDLies.DepotId = e.CurrentValue;
			if (!e.EntityView.DegorgementDestination.IsEditing)
			{
				e.EntityView.DegorgementDestination.BeginEdit();
			}

			e.EntityView.DegorgementDestination.DepotId = e.CurrentValue;
			// The destination location is cleared for the same reason as the main location.
			e.EntityView.DegorgementDestination.EmplacementId = null;
			if (!e.EntityView.DegorgementRetourDoseuse.IsEditing)
			{
				e.EntityView.DegorgementRetourDoseuse.BeginEdit();
			}

			e.EntityView.DegorgementRetourDoseuse.DepotId = e.CurrentValue;
		}
		/// <summary>
		/// Evénement lors du changement du type d'addition
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">argument</param>
		private void TypeAdditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, TypeAdditionEnum> e)
		{
			// Initialier le lotproduit dérivé
			if(!GuidHelper.IsNullOrEmpty(e.EntityView.Id))
			{
				// The derived lot product is reinitialised only for a record that already has an
				// Id.
				this.InitialiserLotProduitDerive();
			}
		
			this.MettreAJourVisibiliteTableauxLiqueurMCR();

			// Choosing no addition zeroes the dose. Any other type keeps the dose already entered.
			if (e.CurrentValue == TypeAdditionEnum.Aucune)
			{
				this.Dose = 0;
			}
		}
		/// <summary>
		/// Restricts the packaging lookup to entries with EstLoge true and EstNonLoge false.
		/// </summary>
		private void DegorgementView_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
		{
			e.Params.EstLoge = true;
			e.Params.EstNonLoge = false;
		}
		/// <summary>
		/// Prefills the lot lookup filter from the company, depot, location and origin product
		/// fields, dated by Dt, which must hold a value.
		/// </summary>
		private void DegorgementView_Initialize_LookupLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
		{
			if (this.ProduitUtilise != null)
			{
				e.Params.ProduitId = this.Produit.Id;
			}

			e.Params.SocieteId = this.SocieteId;
			e.Params.DepotId = this.DepotId;
			e.Params.EmplacementId = this.EmplacementId;
			e.Params.ProduitId = this.Produit.Id;
			e.Params.MillesimeId = this.Produit.MillesimeId;
			e.Params.CuveeId = this.Produit.CuveeId;
			e.Params.CondiId = this.Produit.CondiId;
			e.Params.EtatFiscalId = this.Produit.EtatFiscalId;
			e.Params.DetentionDroitId = this.Produit.DetentionDroitId;
			e.Params.LotId = this.Produit.LotId;
			e.Params.UniteStockId = this.Produit.UniteStockId;
			e.Params.DateCreation = this.Dt.Value;
		}
	}
}
