using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.Windows.Prism;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using System.Linq.Expressions;
using Lanlavik.GC.ComptaMat;
using System.Globalization;
using Lanlavik.Resources;
namespace Lanlavik.GC.GestionCom.Stock.SaisieDecondiBt
{
	/// <summary>
	/// Décondi.
	/// </summary>
	public class DecondiBtView : EntityViewBase<DecondiBt>
	{ 
		/// <summary>
		/// Indique que la quantite est remise a zero suite au changement d'article.
		/// </summary>
		private bool chgtDepuisArticle;

		//Constructeur
		//-----------------------------------------------------------------
		/// <summary>
		/// Initialisation d'une instance de la ViewModel DecondiBtView.
		/// </summary>
		public DecondiBtView()
			: base()
		{ 
			//Appel des Handlers CallBacks
			QteProperty.Changing += QteProperty_Changing;
			VolReelProperty.Changing += VolReelProperty_Changing;
			VolEcartProperty.Changing += VolEcartProperty_Changing;
			QteRemiseEnStockProperty.Changing += QteRemiseEnStockProperty_Changing;
			StockProduitView.ProduitKeyProperty.Changing += ProduitKeyProperty_Changing;
			StockProduitView.CuveeIdProperty.Changing += CuveeIdProperty_Changing;
			PrixUnitaireProperty.Changing += PrixUnitaireProperty_Changing;
			RemettreCondiEnStockProperty.Changed += RemettreCondiEnStockProperty_Changed;
			QteProperty.Changed += QteProperty_Changed;
			VolEcartProperty.Changed += VolEcartProperty_Changed;
			VolReelProperty.Changed += VolReelProperty_Changed;
			StockProduitView.ProduitKeyProperty.Changed += ProduitKeyProperty_Changed;
			StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
			StockProduitView.MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
			StockProduitView.CuveeIdProperty.Changed += CuveeIdProperty_Changed;
			StockProduitView.EtatFiscalIdProperty.Changed += EtatFiscalIdProperty_Changed;
			DecondiBtViewInstance.Validating += DecondiBtViewInstance_Validating;
			DecondiBtViewInstance.SetDefaultValues += DecondiBtViewInstance_SetDefaultValues;
			DecondiBtViewInstance.Initialized += DecondiBtViewInstance_Initialized;
			LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += FiltreLot; 
			ConditionnementLookupModule.LookupEvents[StockProduitView.CondiIdProperty].Initialize += DecondiBtView_Initialize; 
			ProduitVracLookupModule.LookupEvents[VracObtenuProduitIdProperty].Initialize += Filtre_ListeProduitVrac;
			ListeContenuIdProperty.ItemsChanged += ListeContenuIdProperty_ItemsChanged;
		}
		/// <summary>
		/// Handler appele quand la donnee Produit est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{ 
			if (e.ProposedValue == null)
			{ 
				return;
			} 
			BusinessResult<bool> controlerCondi = StockProduitRules.ControlerConditionnement(e.ProposedValue, ProduitStockViti.DonnerProduit, ProduitStockViti.DonnerConditionnement, e.EntityView.UpdatingEntity, true);
			if (CheckBusinessResult(controlerCondi))
			{ 
				ProduitStockViti.SynchroAutoCondi = controlerCondi.Value;
			} 
			Produit produitCourant = ProduitStockViti.DonnerProduit(e.ProposedValue);
			if (produitCourant != null)
			{ 
				if (produitCourant.FamPdtId.HasValue)
				{ 
					BusinessResult<FamArt> resFam = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produitCourant.FamPdtId.Value);
					if (CheckBusinessResult(resFam))
					{ 
						if (resFam.Value != null)
						{ 
							BusinessResult<VinAlc> resVinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(resFam.Value.VinAlcId);
							if (CheckBusinessResult(resVinAlc) && resVinAlc.Value != null)
							{ 
								if (VinAlcRules.EstConcerneParAlcoolPur(resVinAlc.Value.TypeVinAlcId, resVinAlc.Value.QualiteAlcId, resVinAlc.Value.DematLibelleFiscal))
								{ 
									// Lever une erreur car interdiction de decondi l'alcool
									resVinAlc.AddError(BusinessErrorKindsGestionCom.DecondiBt.AlcoolInterdit, BusinessErrorResGestionCom.DecondiBt.AlcoolInterdit);
									CheckBusinessResult(resVinAlc);
								} 
							} 
						} 
					} 
				} 
			} 
		} 
		/// <summary>
		/// Handler appele quand la donnee VolEcart est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void VolEcartProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DecondiBt, DecondiBtView, decimal?> e)
		{ 
			VolEcartProperty.ClearViolations(e.EntityView);
		} 
		/// <summary>
		/// Handler appele quand la donnee VolReel est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void VolReelProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DecondiBt, DecondiBtView, decimal?> e)
		{ 
			VolReelProperty.ClearViolations(e.EntityView);
		} 
		/// <summary>
		/// Handler appele quand la donnee Qte est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void QteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DecondiBt, DecondiBtView, int?> e)
		{
			if (chgtDepuisArticle == false)
			ControlerQte(e.ProposedValue.GetValueOrDefault(), e.Property.Name, e.EntityView.Entity, e.BusinessResult);
		}
		/// <summary>
		/// Handler appele quand la donnee QteRemiseEnStock est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void QteRemiseEnStockProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DecondiBt, DecondiBtView, int?> e)
		{
			if (e.EntityView.Qte > 0)
				if (e.EntityView.RemettreCondiEnStock.Value)
				{
					ControlerQte(e.ProposedValue.Value, e.Property.Name, e.EntityView.Entity, e.BusinessResult);
					double NbBouteille = CalculerNbBouteille();
					if (e.ProposedValue > NbBouteille)
					{
						e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.QtRemiseStockSupQtDecondi,
										 BusinessViolationLevel.Error, BusinessErrorResGestionCom.DecondiBt.QtRemiseStockSupQtDecondi);
					}
				}
		}
		/// <summary>
		/// Handler appele quand la donnee CuveeId est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void CuveeIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid?> e)
		{
			e.EntityView.BeginEdit();
		}
		/// <summary>
		/// Handler appele quand la donnee PrixUnitaire est en cours de modification.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DecondiBt, DecondiBtView, double?> e)
		{
			// Le prix unitaire ne peut pas être en dessous de 0
			if (e.ProposedValue < 0)
			{
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif,
																														 BusinessViolationLevel.Error,
																														 BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
			}
		}
		/// <summary>
		/// Handler appele quand la donnee RemettreCondiEnStock a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void RemettreCondiEnStockProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DecondiBt, DecondiBtView, bool?> e)
		{
			if (e.EntityView.RemettreCondiEnStock.Value)
			{
				e.EntityView.QteRemiseEnStock = (int)CalculerNbBouteille();
			}
			else
			{
				e.EntityView.QteRemiseEnStock = 0;
			}
		}
		/// <summary>
		/// Handler appele quand la donnee Produit a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{
			if (Qte != 0)
			{
				chgtDepuisArticle = true;
				Qte = 0;
				chgtDepuisArticle = false;
			}
			DonnerLotParDefaut(e.EntityView);

			if (ProduitCourant != null && ProduitCourant.GestionEmplacement)
			{
				if (GuidHelper.IsNullOrEmpty(EmplacementId))
				{
					EmplacementId = EmplacementParDefaut?.EmplacementId;
				}
			}
			else
			{
				EmplacementId = Guid.Empty;
			}
			
			// Gestion du prix unitaire
			MAJPrixUnitaire();
			VracObtenuProduitId = null;
			ListeContenantId.Clear();
			ListeContenuId.Clear();
		}
		/// <summary>
		/// Donner le lot par defaut
		/// </summary>
		/// <param name="stockProduit">le stockProduit.</param>
		private void DonnerLotParDefaut(StockProduitView stockProduit)
		{
			INAOAppellation inaoAppCourant = DonnerINAOAppellationCourant(stockProduit.VinAlc);
			BusinessResult<bool> estVinAlcRCA = ProduitRules.EstProduitContexteChampagneRCA(ProduitCourant, stockProduit.VinAlc, inaoAppCourant, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, stockProduit.CondiUtilise);
			if (CheckBusinessResult(estVinAlcRCA) && estVinAlcRCA.Value)
			{
				BusinessResult<Lot> resLot = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(false, ProduitCourant.Id, stockProduit.CondiUtilise!=null ? stockProduit.CondiUtilise.Id : Guid.Empty, stockProduit.Module);
				if (CheckBusinessResult(resLot))
				{
					if (!GuidHelper.IsEqual(stockProduit.LotId, resLot.Value?.Id))
					{
						stockProduit.BeginEdit();
						stockProduit.LotId = resLot.Value?.Id;
					}
				}
			}
		}
		/// <summary>
		/// Donner le INAOAppellation courant
		/// </summary>
		/// <returns>INAOAppellation courant.</returns>
		private INAOAppellation DonnerINAOAppellationCourant(VinAlc vinAlc)
		{
			BusinessResult<INAOAppellation> inaoAppResColl = new BusinessResult<INAOAppellation>();
			if (vinAlc != null)
			{ 
				if (vinAlc.InaoAppelationId != null)
				{ 
					inaoAppResColl = Module.InstanceFor<INAOAppellationUIService>().DonnerElement(vinAlc.InaoAppelationId.Value);
				} 
			} 
			CheckBusinessResult(inaoAppResColl);
			return inaoAppResColl.Value;
		} 
		/// <summary>
		/// Handler appele quand la donnee Qte a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void QteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DecondiBt, DecondiBtView, int?> e)
		{ 
			CalculerVolTheorique(e.EntityView.Qte.Value);
			CalculerVolReel(0);
			CalculerVolEcart();
			if (RemettreCondiEnStock.Value)
			{
				QteRemiseEnStock = (int)CalculerNbBouteille();

			}
		} 
		/// <summary>
		/// Handler appele quand la donnee VolReel a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void VolReelProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DecondiBt, DecondiBtView, decimal?> e)
		{
			CalculerVolEcart();
		}
		/// <summary>
		/// Handler appele quand la donnee VolEcart a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void VolEcartProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DecondiBt, DecondiBtView, decimal?> e)
		{
			if (e.CurrentValue.HasValue)
				CalculerVolReel(e.CurrentValue.Value);
		}
		/// <summary>
		/// Handler appele quand la donnee EtatFiscalId a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, string> e)
		{
			MAJPrixUnitaire();
		}
		/// <summary>
		/// Handler appele quand la donnee CuveeId a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void CuveeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
		{
			MAJPrixUnitaire();
		}
		/// <summary>
		/// Handler appele quand la donnee MillesimeId a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
		{
			MAJPrixUnitaire();
		}
		/// <summary>
		/// Handler appele quand la donnee CondiId a ete changee.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
		{
			MAJPrixUnitaire();
			DonnerLotParDefaut(e.EntityView);
		}
		/// <summary>
		/// Handler appele sur Initialize.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void DecondiBtView_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
		{ 
			e.Params.EstLoge = true;
			e.Params.EstNonLoge = false;
		} 
		/// <summary>
		/// Handler appele quand l'instance de l'entité a été initialisée avec un DecondiBt.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void DecondiBtViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<DecondiBt, DecondiBtView> e)
		{
			e.EntityView.chgtDepuisArticle = false;
		}
		/// <summary>
		/// Handler appele lors de l'initialisation des valeurs par defaut d'un DecondiBt.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void DecondiBtViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DecondiBt, DecondiBtView> e)
		{
			BusinessResult<DepotSociete> r = Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();
			if (CheckBusinessResult(r))
			{
				if (r.Value != null && !GuidHelper.IsNullOrEmpty(r.Value.EntrFiscId))
				{
					e.NewEntity.SocieteId = r.Value.SocieteId;
					e.NewEntity.DepotId = r.Value.DepotId;
				}
				if (this.EmplacementParDefaut != null)
				{
					e.NewEntity.EmplacementId = this.EmplacementParDefaut.EmplacementId;
				}
			}

			e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
			e.NewEntity.ProduitStockViti.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;

			e.NewEntity.VolReel = e.NewEntity.VolTheorique;
			e.NewEntity.VolEcart = 0;
			e.NewEntity.Id = Guid.NewGuid();
		}
		/// <summary>
		/// Controle des date de saisie et des campagnes et du DRM
		/// </summary>
		/// <param name="e">Arguments de l'evenement.</param>
		private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<DecondiBt, DecondiBtView> e)
		{
			// Controle de la date d'entree dans les DRM en cours
			if (this.Dt.HasValue)
			{
				List<Guid> ListDepotId = new List<Guid>();
				ListDepotId.Add(this.DepotId);
				BusinessResult<bool> appartientADateCampagne = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, ListDepotId, this.Dt.Value);
				e.BusinessResult.Merge(appartientADateCampagne);
				if (e.BusinessResult.IsSuccess && appartientADateCampagne.Value == false)
				{
					DecondiBt decondiBt = e.EntityView.Entity;
					e.BusinessResult.AddError(() => decondiBt.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
				}
				if (e.BusinessResult.IsSuccess)
				{
					bool dateLibre;
					DateTime mois;
					BusinessResult<bool> appartientADateDRM = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, ListDepotId, this.Dt.Value, out dateLibre, out mois);
					e.BusinessResult.Merge(appartientADateDRM);
					if (e.BusinessResult.IsSuccess && appartientADateDRM.Value == false)
					{
						DecondiBt decondiBt = e.EntityView.Entity;
						if (dateLibre)
						{
							if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", mois.ToString("MM/yyyy", CultureInfo.CurrentCulture), this.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
							{
								e.BusinessResult.AddWarning(() => decondiBt.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
							else
							{
								e.BusinessResult.AddError(() => decondiBt.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// DecondiBtViewInstance_Validating gestion de la validation.
		/// </summary> 
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void DecondiBtViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DecondiBt, DecondiBtView> e)
		{
			if (e.EntityView != this)
				return;
			bool estRCA = ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.RCA);

			ControlerDateSaisieCampagneEtDrm(e);

			e.BusinessResult.Merge(DecondiBtRules.ControlerEntite(e.EntityView.UpdatingEntity, CondiCourant, FamArtCourant, ProduitCourant, VinAlcCourant, FamArtVracObtenu, EstLotCondiGere, estRCA));
			e.BusinessResult.Merge(DecondiBtRules.ControlerQtes(e.EntityView.UpdatingEntity, RemettreCondiEnStock.Value));
			e.BusinessResult.Merge(DecondiBtRules.ControlerVolEcart(e.EntityView.UpdatingEntity));
			e.BusinessResult.Merge(DecondiBtRules.ControlerVolReel(e.EntityView.UpdatingEntity));
			//emplacement optionnel
			if (ProduitCourant != null && !GuidHelper.IsNullOrEmpty(ProduitCourant.Id))
			{
				BusinessResult<Produit> resProd = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitCourant.Id);
				if (CheckBusinessResult(resProd) && resProd.Value != null)
				{
					BusinessResult<Depot> resDepot = Module.InstanceFor<StockDataProvider>().DepotUIService.DonnerElement(this.DepotId);
					if (CheckBusinessResult(resDepot) && resDepot.Value != null)
					{
						e.BusinessResult.Merge(DecondiBtRules.ControlerEmplacement(e.EntityView.UpdatingEntity, resProd.Value, resDepot.Value));
					}
				}
			}

			//stock suffisant
			if (e.BusinessResult.IsSuccess)
			{
				double? resStockDispo = e.EntityView.ProduitStockViti.DonnerStockDisponible(e.EntityView.EmplacementId);
				if (ArticleCourant != null && CondiCourant != null)
				{
					e.BusinessResult.Merge(StockRules.VerifierStockArticle(Qte.Value, 0, e.EntityView.Entity, resStockDispo.GetValueOrDefault(), CondiCourant, ArticleCourant, "Qte", "Qte"));
				}
			}
		} 
		/// <summary>
		/// ConditionnementRight 
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public RightType ConditionnementRight
		{ 
			get
			{
				return ProduitStockViti.CondiRightType;
			 } 
		} 
		/// <summary>
		/// CuveeRight 
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public RightType CuveeRight
		{ 
			get
			{
				return ProduitStockViti.CuveeRightType;
			 } 
		} 
		/// <summary>
		/// Permet d'afficher les valeurs du dropdown pepin en gras
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public string MettreMillesimeEnGras
		{
			get
			{
				if (!this.EstProduitVracEtMillesime)
					return string.Empty;
				return "bold";
			}
		}
		/// <summary>
		/// DetentionDroitRight 
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		public RightType DetentionDroitRight
		{
			get
			{
				EntrFisc entrCourant = EntrepotFiscalCourant;
				
				RightType retVal = RightType.Invisible;
				if (entrCourant != null)
				{
					retVal = (entrCourant.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Simple 
						      || entrCourant.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Normal) 
						? RightType.Editable : RightType.Invisible;
				}
				if (retVal != RightType.Invisible)
				{
					retVal = (EstCondiLoge && (VinAlcCourant != null && (VinAlcCourant.UniquementAcquittes == false))) ? RightType.Editable : RightType.Readable;
				}
				return retVal;
			}
		}
		/// <summary>
		/// RemettreCondiEnStockRight 
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		[DependOn("ProduitStockViti.CondiId")]
		public RightType RemettreCondiEnStockRight
		{
			get
			{
				int result = EstGereCondiEnStock ? (int)RightType.Editable : (int)RightType.Readable;
				if (result == (int)RightType.Readable)
				{
					RemettreCondiEnStock = false;
				}
				return (RightType)result;
			}
		}
		/// <summary>
		/// QteRemiseEnStockRight liée à QteRemiseEnStock
		/// </summary>
		[DependOn("RemettreCondiEnStock")]
		public RightType QteRemiseEnStockRight
		{
			get
			{
				RightType result = (RightType)((RemettreCondiEnStock.Value == true) ? RightType.Editable : RightType.Readable);
				return result;
			}
		}
		/// <summary>
		/// Determine si le produit est un produit effectivement commercialisable
		/// </summary>
		public bool EstProduitCom  
		{ 
			get
			{ 
				Produit produitCourant = ProduitCourant;
				return produitCourant != null && String.Compare(produitCourant.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase) == 0; 
			} 
		} 
		/// <summary>
		/// Determine si c'est un vrac et un millesime
		/// </summary>
		public bool EstProduitVracEtMillesime  
		{ 
			get
			{ 
				Produit produit = this.ProduitCourant;
				VinAlc vinAlc = this.VinAlcCourant;
				bool retVal = false;
				if (produit != null && String.Compare(produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)==0 
					&& vinAlc != null && (vinAlc.Millesime == true))
				{
					retVal = true;
				}
				return retVal;
			} 
		} 
		/// <summary>
		/// Produit courant
		/// </summary>
		private Produit ProduitCourant
		{ 
			get
			{ 
				if (!GuidHelper.IsNullOrEmpty(ProduitStockViti.Id))
				{ 
					BusinessResult resultCourant;
					Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitStockViti.Id, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return produit;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// Emballage courant
		/// </summary>
		private Emballage EmbalCourant
		{ 
			get
			{ 
				if (ProduitCourant != null && !GuidHelper.IsNullOrEmpty(ProduitCourant.EmballageId))
				{ 
					BusinessResult resultCourant;
					Emballage emballage = Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(ProduitCourant.EmballageId.Value, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return emballage;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// Conditionnement courant
		/// </summary>
		private Conditionnement CondiCourant  
		{ 
			get
			{ 
				if (!GuidHelper.IsNullOrEmpty(ProduitStockViti.CondiId))
				{ 
					BusinessResult resultCourant;
					Conditionnement condi = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(ProduitStockViti.CondiId, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return condi;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// Produit conditionnement courant
		/// </summary>
		private Produit ProduitCondiCourant  
		{ 
			get
			{ 
				if (!GuidHelper.IsNullOrEmpty(ProduitStockViti.CondiId))
				{ 
					BusinessResult resultCourant;
					Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitStockViti.CondiId, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return produit;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// Article courant
		/// </summary>
		private Article ArticleCourant  
		{ 
			get
			{ 
				if (!GuidHelper.IsNullOrEmpty(ProduitStockViti.Id))
				{ 
					BusinessResult resultCourant;
					Article article = Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(ProduitStockViti.Id, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return article;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// VinAlcCourant
		/// </summary>
		public VinAlc VinAlcCourant
		{ 
			get
			{ 
				FamArt famArtCourant = FamArtCourant;
				if (famArtCourant != null && !GuidHelper.IsNullOrEmpty(famArtCourant.VinAlcId))
				{ 
					BusinessResult resultCourant;
					VinAlc vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArtCourant.VinAlcId, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return vinAlc;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// FamArtCourant
		/// </summary>
		public FamArt FamArtCourant
		{ 
			get
			{ 
				Produit produitCourant = ProduitCourant;
				if (produitCourant != null && !GuidHelper.IsNullOrEmpty(produitCourant.FamPdtId))
				{ 
					BusinessResult resultCourant;
					FamArt famArt = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produitCourant.FamPdtId.Value, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return famArt;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// EntrepotFiscalCourant 
		/// </summary>
		public EntrFisc EntrepotFiscalCourant  
		{ 
			get
			{ 
				if (this.DepotSociete != null && !GuidHelper.IsNullOrEmpty(this.DepotSociete.EntrFiscId))
				{ 
					BusinessResult resultCourant;
					EntrFisc entrepotFiscal = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(this.DepotSociete.EntrFiscId.Value, out resultCourant);
					ThrowBusinessResult(resultCourant);
					return entrepotFiscal;
				} 
				return null;
			} 
		} 
		/// <summary>
		/// DepotSociete 
		/// </summary>
		public DepotSociete DepotSociete
		{ 
			get
			{ 
				BusinessResult resultCourant;
				DepotSociete depotSociete  = Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out resultCourant);
				ThrowBusinessResult(resultCourant);
				return depotSociete;
			} 
		} 
		/// <summary>
		/// EmplacementPAr défaut
		/// </summary>
		public EmplacementDepotDefaut EmplacementParDefaut
		{
			get
			{
				BusinessResult resultCourant;
				EmplacementDepotDefaut depotSociete = Module.InstanceFor<StockDataProvider>().EmplacementDepotDefautUIService.DonnerElement(this.DepotId, out resultCourant);
				CheckBusinessResult(resultCourant);
				return depotSociete;
			}
		}
		/// <summary>
		/// EstCondiLoge 
		/// </summary>
		public bool EstCondiLoge
		{ 
			get
			{ 
				Produit produitCourant = ProduitCourant;
				Conditionnement condiCourant = CondiCourant;
				if (produitCourant == null || condiCourant == null)
				{ 
					return false;
				} 
				return condiCourant.Loge;
			} 
		} 
		/// <summary>
		/// Permet de savoir si le produit est de type vin alcool vrac
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public bool EstVracVinAlc  
		{ 
			get
			{ 
				Produit produitCourant = ProduitCourant;
				if (produitCourant != null)
				{ 
					if (String.Compare(produitCourant.TypeProduitId,Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) == 0)
					{ 
						return true;
					} 
					return false;
				} 
				return false;
			} 
		} 
		/// <summary>
		/// Permet de savoir si le produit est geré au conditionnement
		/// </summary>
		public bool EstGereCondiEnStock  
		{ 
			get
			{ 
				if (!GuidHelper.IsNullOrEmpty(ProduitStockViti.CondiId))
				{ 
					Produit produitCourant = ProduitCourant;
					if (produitCourant != null)
					{ 
						if (!string.IsNullOrEmpty(ProduitStockViti.CondiUtilise.UniteStockId))
						{ 
							return true;
						} 
						return false;
					} 
					return false;
				} 
				return false;
			} 
		} 
		/// <summary> 
		/// Controler la quantité 
		/// </summary>
		/// <param name="nbrBt">La quantité nombre de bouteille.</param>
		/// <param name="nomPropriete">Le nom de la propriété.</param>
		/// <param name="decondiBt">Le decondiBt.</param>
		/// <param name="gestionErreur">Gestion des erreurs.</param> 
		private static void ControlerQte(int nbrBt, string nomPropriete, DecondiBt decondiBt, BusinessResult gestionErreur)
		{ 
			if (nbrBt <= 0)
			{
				gestionErreur.EntitiesRef[decondiBt].PropertiesRef[nomPropriete].Violations.Add(BusinessErrorKindsGestionCom.DecondiBt.QtNegativeOuZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.DecondiBt.QtNegativeOuZero);
			} 
		} 
		/// <summary>
		/// EstLotCondiGere 
		/// </summary>
		private bool EstLotCondiGere  
		{ 
			get
			{ 
				Produit produitCondiCourant = ProduitCondiCourant;
				if (produitCondiCourant == null)
				{ 
					return false;
				} 
				return produitCondiCourant.GestionStockLot;
			} 
		} 
		/// <summary>
		/// Permet de calculer le volume Ecart
		/// </summary>
		private void CalculerVolEcart()
		{ 
			decimal? volTheo = VolTheorique;
			decimal? volReel = VolReel;
			VolEcart = volTheo.HasValue && volReel.HasValue ? volTheo.Value - volReel.Value : (decimal?)null;
		} 
		/// <summary>
		/// Permet de calculer le volume réel
		/// </summary>
		/// <param name="volEcart">Determine le volume Ecart.</param>
		private void CalculerVolReel(decimal volEcart)
		{ 
			decimal? volTheo = VolTheorique;
			decimal volEcartLocal = volEcart;
			VolReel = volTheo.HasValue ? volTheo.Value - volEcartLocal : (decimal?)null;
		} 
		/// <summary>
		/// Permet de calculer le volume théorique
		/// </summary>
		/// <param name="qteBt">Determine la quantité en bouteille</param>
		private void CalculerVolTheorique(int qteBt)
		{ 
			Conditionnement condiCourant = CondiCourant;
			if (condiCourant != null)
			{ 
				Emballage emballageCourant = EmbalCourant;
				BusinessResult gestionErreur;
				VolTheorique = StockRules.ConvQtStockVersVolume(qteBt, ProduitStockViti.UniteStockId, condiCourant.Volume, condiCourant.Code, emballageCourant !=null ? emballageCourant.QtColis : 0, emballageCourant !=null ? emballageCourant.Code : null, out gestionErreur);
				if (gestionErreur.HasViolations())
				{ 
					ThrowBusinessResult(gestionErreur);
				} 
			} 
			else
			{ 
				decimal volTheo;
				volTheo = 0;
				VolTheorique = volTheo;
			} 
		} 
		/// <summary>
		/// Permet de calculer le nb de bouteille
		/// </summary>
		/// <returns>retourne le nb de bouteille calculé</returns>
		private double CalculerNbBouteille()
		{
			BusinessResult gestionErreur;
			double nbBt = Qte.Value;
			Emballage emballageCourant = EmbalCourant;
			Conditionnement condiCourant = CondiCourant;

			if (condiCourant != null && (String.Compare(ProduitStockViti.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase) != 0))
			{
				nbBt = StockRules.ConvVolumeVersQtStock(VolTheorique.Value, StockCst.UniteStockCode.Quantite, condiCourant.Volume, condiCourant.Code, emballageCourant !=null ? emballageCourant.QtColis : 0, emballageCourant !=null ? emballageCourant.Code : null, out gestionErreur);
				if (gestionErreur.HasViolations())
				{
					ThrowBusinessResult(gestionErreur);
				}
			}
			return nbBt;
		}
		/// <summary>
		/// MAJPrixUnitaire
		/// </summary>
		private void MAJPrixUnitaire()
		{ 
			if (ProduitCourant != null && ProduitStockViti != null)
			{
				PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(ProduitCourant.Id, ProduitCourant.TypeProduitId, this.DepotId, this.SocieteId, ProduitStockViti.CondiId, ProduitStockViti.MillesimeId, ProduitStockViti.CuveeId, ProduitStockViti.EtatFiscalId, ProduitCourant, FamArtCourant, VinAlcCourant);
			} 
		} 
		/// <summary>
		/// Retourne le libelle du produit décondi.
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public string LibProduitDecondi  
		{ 
			get
			{ 
				if (GuidHelper.IsNullOrEmpty(ProduitStockViti.Id))
					return string.Empty;
				if (ProduitStockViti.ArticleUtilise != null)
					return ProduitStockViti.ArticleUtilise.LibCourt;
				else
					return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.VinAlcInconnu");
			} 
		} 
		#region Handlers Lookup
		/// <summary>
		/// Filtre le lot
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void FiltreLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
		{
			e.Params.SocieteId = this.SocieteId;
			e.Params.DepotId = this.DepotId;
			e.Params.EmplacementId = this.EmplacementId;
			e.Params.ProduitId = this.ProduitStockViti.Id;
			e.Params.LotId = ProduitStockViti.LotId;
			e.Params.DateCreation = this.Dt.Value;
			e.Params.UniteStockId = ProduitStockViti.UniteStockId;
			e.Params.MillesimeId = ProduitStockViti.MillesimeId;
			e.Params.CuveeId = ProduitStockViti.CuveeId;
			e.Params.CondiId = ProduitStockViti.CondiId;
			e.Params.EtatFiscalId = ProduitStockViti.EtatFiscalId;
			e.Params.DetentionDroitId = ProduitStockViti.DetentionDroitId;
		}
		#endregion
		#region VracObtenu
		/// <summary>
		/// Handler: Filtre ListeVrac
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void Filtre_ListeProduitVrac(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
		{
			e.Params.Filtrer = FiltrerListeProduitVracObtenu;
		}
		/// <summary>
		/// Handler: validation vrac.
		/// </summary>
		/// <param name="sender">Objet emetteur.</param>
		/// <param name="e">Arguments lies a l'evenement.</param>
		private void ListeContenuIdProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
		{
			if (e.CurrentItems != null && e.CurrentItems.Count > 0)
			{
				BusinessResult<ContenuListe> resultListeContenu = new BusinessResult<ContenuListe>();
				this.ListeContenantId.Clear();
				foreach (Guid item in e.CurrentItems)
				{
					resultListeContenu = Module.InstanceFor<ListeContenusUIService>().DonnerElement(item);
					if(resultListeContenu.IsSuccess && resultListeContenu.Value !=null && !GuidHelper.IsNullOrEmpty(resultListeContenu.Value.ContenantId))
					{
						this.ListeContenantId.Add(resultListeContenu.Value.ContenantId.Value);
					}
					if(!resultListeContenu.IsSuccess)
					{
						break;
					}
				}
				CheckBusinessResult(resultListeContenu);
			}
		}
		/// <summary>
		/// filtre sur le produit viti / Champagne / produit vin reserve.
		/// </summary>
		/// <param name="famArtListe">La Famille article liste.</param>
		private bool FiltrerListeProduitVracObtenu(FamArtListe famArtListe)
		{
			bool result = false;
			BusinessResult<Produit> resultProduit = Module.InstanceFor<ProduitUIService>().DonnerElement(famArtListe.Id);
			if (CheckBusinessResult(resultProduit) && resultProduit.Value != null)
			{
				if (!GuidHelper.IsNullOrEmpty(resultProduit.Value.FamPdtId))
				{
					BusinessResult<FamArt> resultFamArt = Module.InstanceFor<FamArtUIService>().DonnerElement(resultProduit.Value.FamPdtId.Value);
					if (CheckBusinessResult(resultFamArt) && resultFamArt.Value != null)
					{
						if (!GuidHelper.IsNullOrEmpty(resultFamArt.Value.VinAlcId))
						{
							BusinessResult<VinAlc> resultVinAlc = Module.InstanceFor<VinAlcUIService>().DonnerElement(resultFamArt.Value.VinAlcId);
							if (CheckBusinessResult(resultVinAlc) && resultVinAlc.Value != null)
							{
								if (resultVinAlc.Value.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE &&
									this.VinAlcCourant != null &&
									String.Compare(resultVinAlc.Value.CouleurId, VinAlcCourant.CouleurId, StringComparison.OrdinalIgnoreCase)==0 &&
									resultVinAlc.Value.EstReserve==false)
								{
									result = true;
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// VracObtenuProduitIdRightType
		/// </summary>
		[DependOn("ProduitStockViti.Id")]
		public RightType VracObtenuProduitIdRightType
		{
			get
			{
				bool estRCA = ApplicationRules.EstRegistreDeCave(InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif, InfosAppliUIContext.DefaultContext.ApplicationGC == CommonCst.LogicielGC.RCA);
				if (ProduitStockViti != null && ProduitStockViti.VinAlcUtilise != null)
				{
					return GCRightTypeHelper.IsVisibleToRightType(DecondiBtRules.EstProduitVracObtenuObligatoire(estRCA, ProduitStockViti.VinAlcUtilise));
				}
				return RightType.Invisible;
			}
		}
		#endregion
		#region Visibilité
		/// <summary>
		/// ContenuVisibilite
		/// </summary>
		public static Visibility ContenuVisibilite
		{
			get
			{
				if(ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve,InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}
		/// <summary>
		/// ContenantVisibilite
		/// </summary>
		public static Visibility ContenantVisibilite
		{
			get
			{
				if (ApplicationRules.EstGCSeule(!InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}
		#endregion
		#region Libelle
		/// <summary>
		/// Libelle du produit vrac obtenu
		/// </summary>
		[DependOn("VracObtenuProduitId")]
		public string VracObtenuLibelle
		{
			get
			{
				if (FamArtVracObtenu == null)
				{
					return string.Empty;
				}
				return FamArtVracObtenu.Libelle;
			}
		}
		/// <summary>
		/// Produit vrac obtenu
		/// </summary>
		public Produit ProduitVracObtenu
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(VracObtenuProduitId))
				{
					BusinessResult<Produit> resultProduit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(VracObtenuProduitId.Value);
					CheckBusinessResult(resultProduit);
					return resultProduit.Value;
				}
				return null;
			}
		}
		/// <summary>
		/// FamArt du produit vrac obtenu
		/// </summary>
		public FamArt FamArtVracObtenu
		{
			get
			{
				Produit produitCourant = ProduitVracObtenu;
				if (ProduitVracObtenu != null && !GuidHelper.IsNullOrEmpty(ProduitVracObtenu.FamPdtId))
				{
					BusinessResult<FamArt> resultFamArt = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produitCourant.FamPdtId.Value);
					CheckBusinessResult(resultFamArt);
					return resultFamArt.Value;
				}
				return null;
			}
		}
		#endregion
		#region Proprietes generees
		/// <summary>
		/// Id
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}
		/// <summary>
		/// ProduitStockViti
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public StockProduitView ProduitStockViti
		{
			get { return GetValue<StockProduitView>(ProduitStockVitiProperty); }
		}
		/// <summary>
		/// DepotId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get { return GetValue<Guid>(DepotIdProperty); }
			set { SetValue<Guid>(DepotIdProperty, value); }
		}
		/// <summary>
		/// SocieteId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get { return GetValue<Guid>(SocieteIdProperty); }
			set { SetValue<Guid>(SocieteIdProperty, value); }
		}
		/// <summary>
		/// EmplacementId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? EmplacementId
		{
			get { return GetValue<Guid?>(EmplacementIdProperty); }
			set { SetValue<Guid?>(EmplacementIdProperty, value); }
		}
		/// <summary>
		/// MvtStockId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtStockId
		{
			get { return GetValue<Guid>(MvtStockIdProperty); }
			set { SetValue<Guid>(MvtStockIdProperty, value); }
		}
		/// <summary>
		/// Qte
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? Qte
		{
			get { return GetValue<int?>(QteProperty); }
			set { SetValue<int?>(QteProperty, value); }
		}
		/// <summary>
		/// VolTheorique
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? VolTheorique
		{
			get { return GetValue<decimal?>(VolTheoriqueProperty); }
			set { SetValue<decimal?>(VolTheoriqueProperty, value); }
		}
		/// <summary>
		/// VolReel
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? VolReel
		{
			get { return GetValue<decimal?>(VolReelProperty); }
			set { SetValue<decimal?>(VolReelProperty, value); }
		}
		/// <summary>
		/// VolEcart
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? VolEcart
		{
			get { return GetValue<decimal?>(VolEcartProperty); }
			set { SetValue<decimal?>(VolEcartProperty, value); }
		}
		/// <summary>
		/// NrPiece
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NrPiece
		{
			get { return GetValue<int?>(NrPieceProperty); }
			set { SetValue<int?>(NrPieceProperty, value); }
		}
		/// <summary>
		/// Commentaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire
		{
			get { return GetValue<string>(CommentaireProperty); }
			set { SetValue<string>(CommentaireProperty, value); }
		}
		/// <summary>
		/// Dt
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? Dt
		{
			get { return GetValue<DateTime?>(DtProperty); }
			set { SetValue<DateTime?>(DtProperty, value); }
		}
		/// <summary>
		/// DtSysteme
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DtSysteme
		{
			get { return GetValue<DateTime?>(DtSystemeProperty); }
			set { SetValue<DateTime?>(DtSystemeProperty, value); }
		}
		/// <summary>
		/// QteRemiseEnStock
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? QteRemiseEnStock
		{
			get { return GetValue<int?>(QteRemiseEnStockProperty); }
			set { SetValue<int?>(QteRemiseEnStockProperty, value); }
		}
		/// <summary>
		/// LotCondiEnStockId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? LotCondiEnStockId
		{
			get { return GetValue<Guid?>(LotCondiEnStockIdProperty); }
			set { SetValue<Guid?>(LotCondiEnStockIdProperty, value); }
		}
		/// <summary>
		/// RemettreCondiEnStock
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? RemettreCondiEnStock
		{
			get { return GetValue<bool?>(RemettreCondiEnStockProperty); }
			set { SetValue<bool?>(RemettreCondiEnStockProperty, value); }
		}
		/// <summary>
		/// MvtComptaMatId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtComptaMatId
		{
			get { return GetValue<Guid>(MvtComptaMatIdProperty); }
			set { SetValue<Guid>(MvtComptaMatIdProperty, value); }
		}
		/// <summary>
		/// PrixUnitaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? PrixUnitaire
		{
			get { return GetValue<double?>(PrixUnitaireProperty); }
			set { SetValue<double?>(PrixUnitaireProperty, value); }
		}
		/// <summary>
		/// LotVracId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? LotVracId
		{
			get { return GetValue<Guid?>(LotVracIdProperty); }
			set { SetValue<Guid?>(LotVracIdProperty, value); }
		}
		/// <summary>
		/// VracObtenuProduitId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? VracObtenuProduitId
		{
			get { return GetValue<Guid?>(VracObtenuProduitIdProperty); }
			set { SetValue<Guid?>(VracObtenuProduitIdProperty, value); }
		}
		/// <summary>
		/// ListeContenantId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeContenantId
		{
			get { return GetValue<IList<Guid>>(ListeContenantIdProperty); }
			set { SetValue<IList<Guid>>(ListeContenantIdProperty, value); }
		}
		/// <summary>
		/// ListeContenuId
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeContenuId
		{
			get { return GetValue<IList<Guid>>(ListeContenuIdProperty); }
			set { SetValue<IList<Guid>>(ListeContenuIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DecondiBt, DecondiBtView> DecondiBtViewInstance = new EntityInstanceProperty<DecondiBt, DecondiBtView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid> IdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<DecondiBt, DecondiBtView, StockProduit, StockProduitView> ProduitStockVitiProperty = new EntityReferenceProperty<DecondiBt, DecondiBtView, StockProduit, StockProduitView>("ProduitStockViti");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid> DepotIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid>("DepotId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid> SocieteIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid>("SocieteId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid?> EmplacementIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid?>("EmplacementId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid> MvtStockIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid>("MvtStockId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, int?> QteProperty = new EntityValueProperty<DecondiBt, DecondiBtView, int?>("Qte");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, decimal?> VolTheoriqueProperty = new EntityValueProperty<DecondiBt, DecondiBtView, decimal?>("VolTheorique");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, decimal?> VolReelProperty = new EntityValueProperty<DecondiBt, DecondiBtView, decimal?>("VolReel");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, decimal?> VolEcartProperty = new EntityValueProperty<DecondiBt, DecondiBtView, decimal?>("VolEcart");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, int?> NrPieceProperty = new EntityValueProperty<DecondiBt, DecondiBtView, int?>("NrPiece");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, string> CommentaireProperty = new EntityValueProperty<DecondiBt, DecondiBtView, string>("Commentaire");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, DateTime?> DtProperty = new EntityValueProperty<DecondiBt, DecondiBtView, DateTime?>("Dt");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, DateTime?> DtSystemeProperty = new EntityValueProperty<DecondiBt, DecondiBtView, DateTime?>("DtSysteme");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, int?> QteRemiseEnStockProperty = new EntityValueProperty<DecondiBt, DecondiBtView, int?>("QteRemiseEnStock");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid?> LotCondiEnStockIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid?>("LotCondiEnStockId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, bool?> RemettreCondiEnStockProperty = new EntityValueProperty<DecondiBt, DecondiBtView, bool?>("RemettreCondiEnStock");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid>("MvtComptaMatId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, double?> PrixUnitaireProperty = new EntityValueProperty<DecondiBt, DecondiBtView, double?>("PrixUnitaire");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid?> LotVracIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid?>("LotVracId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DecondiBt, DecondiBtView, Guid?> VracObtenuProduitIdProperty = new EntityValueProperty<DecondiBt, DecondiBtView, Guid?>("VracObtenuProduitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<DecondiBt, DecondiBtView, Guid> ListeContenantIdProperty = new EntityListPrimitiveProperty<DecondiBt, DecondiBtView, Guid>("ListeContenantId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<DecondiBt, DecondiBtView, Guid> ListeContenuIdProperty = new EntityListPrimitiveProperty<DecondiBt, DecondiBtView, Guid>("ListeContenuId");
		#endregion
	}
}
