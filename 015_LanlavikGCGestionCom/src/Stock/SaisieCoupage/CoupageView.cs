using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Resources;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Stock.SaisieCoupage
{
	/// <summary>
	/// Classe générée des implémentations de proprietes et methodes metier du view 'CoupageView'.
	/// </summary>
	public class CoupageView : EntityViewBase<Coupage>
	{		
		#region Fields
		
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Stock.Coupage>.ViewValueProperty<Lanlavik.GC.GestionCom.Stock.SaisieCoupage.CoupageView, bool> PUSaisieManuelleProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<Coupage, CoupageView> CoupageViewInstance;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid> IdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, int?> NrPieceProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, DateTime?> DtProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid> SocieteIdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid> DepotObtenuIdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid?> EmplacementObtenuIdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, double?> QtObtenueProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, double?> PUObtenuProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, double?> DegreObtenuProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid> MvtComptaMatIdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, Guid> MvtStockIdProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, DateTime?> DtSystemeProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, string> CommentaireProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<Coupage, CoupageView, bool?> EstSynchoniseIsacuveProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<Coupage, CoupageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitDetailProperty;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<Coupage, CoupageView, CoupageDetail, CoupageDetailView> LignesProperty;
	
		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Création des descriptions de propriétés du view.
		/// </summary>
		static CoupageView()
		{
			PUSaisieManuelleProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Coupage>.ViewValueProperty<CoupageView, bool>("PUSaisieManuelle");
			CoupageViewInstance = new EntityInstanceProperty<Coupage, CoupageView>();
			IdProperty = new EntityValueProperty<Coupage, CoupageView, Guid>("Id");
			NrPieceProperty = new EntityValueProperty<Coupage, CoupageView, int?>("NrPiece");
			DtProperty = new EntityValueProperty<Coupage, CoupageView, DateTime?>("Dt");
			SocieteIdProperty = new EntityValueProperty<Coupage, CoupageView, Guid>("SocieteId");
			DepotObtenuIdProperty = new EntityValueProperty<Coupage, CoupageView, Guid>("DepotObtenuId");
			EmplacementObtenuIdProperty = new EntityValueProperty<Coupage, CoupageView, Guid?>("EmplacementObtenuId");
			QtObtenueProperty = new EntityValueProperty<Coupage, CoupageView, double?>("QtObtenue");
			PUObtenuProperty = new EntityValueProperty<Coupage, CoupageView, double?>("PUObtenu");
			DegreObtenuProperty = new EntityValueProperty<Coupage, CoupageView, double?>("DegreObtenu");
			MvtComptaMatIdProperty = new EntityValueProperty<Coupage, CoupageView, Guid>("MvtComptaMatId");
			MvtStockIdProperty = new EntityValueProperty<Coupage, CoupageView, Guid>("MvtStockId");
			DtSystemeProperty = new EntityValueProperty<Coupage, CoupageView, DateTime?>("DtSysteme");
			CommentaireProperty = new EntityValueProperty<Coupage, CoupageView, string>("Commentaire");
			EstSynchoniseIsacuveProperty = new EntityValueProperty<Coupage, CoupageView, bool?>("EstSynchoniseIsacuve");
			ProduitDetailProperty = new EntityReferenceProperty<Coupage, CoupageView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("ProduitDetail");
			LignesProperty = new EntityListProperty<Coupage, CoupageView, CoupageDetail, CoupageDetailView>("Lignes");

			DegreObtenuProperty.MinValue = 0;
			PUObtenuProperty.MinValue = 0;
		}

		/// <summary>
		/// Abonnement aux événements des propriétés du view.
		/// </summary>
		public CoupageView()
		{
			CoupageViewInstance.SetDefaultValues += this.CoupageViewInstance_SetDefaultValues;
			CoupageViewInstance.Initialized += this.CoupageViewInstance_Initialized;
			CoupageViewInstance.Validating += this.CoupageViewInstance_Validating;
			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule, Depot, EntityViewBase<Depot>, Guid, Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter, EntityViewBase<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>.LookupEvents[CoupageDetailView.DepotIdProperty].Initialize += this.LkDepotUtilise_Initialize;
			PUObtenuProperty.Changed += this.PUObtenuProperty_Changed;
			LignesProperty.Created += this.LignesProperty_Created;
			CoupageDetailView.CoupageDetailViewInstance.SetDefaultValues += this.CoupageDetailViewInstance_SetDefaultValues;
			CoupageDetailView.DepotIdProperty.Changing += this.DepotIdUtiliseProperty_Changing;
			CoupageDetailView.PrixUnitaireProperty.Changed += this.PrixUnitaireUtiliseProperty_Changed;
			Lanlavik.GC.GestionCom.Produits.StockProduitView.ProduitKeyProperty.Changed += this.ProduitKeyProperty_Changed;
		}

		#endregion // Constructors
		
		#region Methods

		/// <summary>
		/// Méthode appelé après de l'évènement 'CoupageView.LkProduitObtenu.Initialize'.
		/// </summary>
		/// <param name="sender">Composant qui a généré l'événement.</param>
		/// <param name="e">Argument de l'ecenement.</param>
		public void LkProduitObtenuInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter> e)
		{
			Requires.NotNull(e, "e");

			Lanlavik.GC.GestionCom.Produits.ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
			e.Params.TypeProduitListe = Lanlavik.GC.GestionCom.Produits.ProduitListeCst.TypeProduitListeEnum.ProduitNonStockageServiceEtCollection;
			e.Params.FiltreFamille = Lanlavik.GC.GestionCom.Produits.ProduitListeCst.FiltreFamille.Filtre;
		}
		
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Produits.StockProduit,Lanlavik.GC.GestionCom.Produits.StockProduitView,Lanlavik.Data.EntityKey> e)
		{
			if (sender is Lanlavik.GC.GestionCom.Produits.StockProduitView)
			{
				if(((sender as Lanlavik.GC.GestionCom.Produits.StockProduitView).Owner as Lanlavik.GC.GestionCom.Stock.SaisieCoupage.CoupageDetailView) != null)
				{
						// Attention, le cast sur le owner est normalement toujours effectué par le Proxy, ..
						// .. néanmoins une exception est possible à savoir que l'architypage soit réalisé via arborescence.
						// On utilise donc ce code spécifique.
					if(Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitDetail.Id) && !Lanlavik.GuidHelper.IsNullOrEmpty((Guid?)e.EntityView.ProduitKey["Id"]))
					{
						// On est positionné sur la ligne et mais on a pas encore d'id produit.
						Lanlavik.Data.EntityKey cleProduit = Lanlavik.Data.CloneableManager.DeepCopy(e.EntityView.ProduitKey);
						if (!this.ProduitDetail.IsEditing)
						{
							this.ProduitDetail.BeginEdit();
						}
						this.ProduitDetail.ProduitKey = cleProduit;
					}
						
					AffecterMillesime(e.EntityView);
				}
				else
				{
						// Si le produit n'est pas de gestion emplacement alors on vide l'emplacement.
					if(!Lanlavik.GuidHelper.IsNullOrEmpty(this.EmplacementObtenuId) )
					{
						if (this.Produit == null ||  !this.Produit.GestionEmplacement)
						{
							this.EmplacementObtenuId = null;
						}
					}
					AffecterDegre();
						// Il faut recalculer la quantité.
					this.CheckBusinessResult(RecalculerQteView());
				}
				RecalculerPrixUnitaire();
			}
		}
		
		private void AffecterMillesime(Lanlavik.GC.GestionCom.Produits.StockProduitView stockProduitView)
		{
			// 2018-10-29 : on n'écrase plus le millesime s'il est déjà renseigné par l'utilisateur car on n'a plus de case à cocher 'non millésimé'
			if (!Lanlavik.GuidHelper.IsNullOrEmpty((Guid?)stockProduitView.ProduitKey["MillesimeId"]) &&
				Lanlavik.GuidHelper.IsNullOrEmpty(ProduitDetail.MillesimeId) && VinAlc != null && VinAlc.Millesime)
			{
				if (!ProduitDetail.IsEditing)
				{
					ProduitDetail.BeginEdit();
				}
	
				ProduitDetail.MillesimeId = (Guid)stockProduitView.ProduitKey["MillesimeId"];
			}
		}
		
		private void AffecterDegre()
		{
			if (this.Produit != null)
			{
				if (Lanlavik.GC.GestionCom.Produits.ProduitRules.EstProduitVinAlcoolVrac(this.Produit))
				{
					if (this.VinAlc.Millesime)
					{
						//assertion : il n'y a pas de dégré créé pour le produit car il est défini par millesime,
						// on ne prend pas en compte le dégré du produit
						if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitDetail.MillesimeId))
						{
							var param = new Lanlavik.GC.ComptaMat.Parametre.VinAlcMillesime();
							param.VinAlcId = this.VinAlc.Id;
							param.MillesimeId = this.ProduitDetail.MillesimeId;
	
							Lanlavik.Data.BusinessResult business;
							param = ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider, Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatRequetesCache>.DefaultDescription).VinAlcMillesimeUIService.DonnerElement(EntityKey.Create(param), out business);
							if (this.CheckBusinessResult(business) && param != null)
							{
								this.DegreObtenu = param.Degre;
							}
						}
					}
					else
					{
						this.DegreObtenu = this.VinAlc.DegreNonMillesime;
					}
				}
				else
				{
					this.DegreObtenu = this.Produit.Degre;
				}
			}
		}

		private void DataTotal_TotalChanged(object sender, Lanlavik.Data.Totalization.TotalChangedEventArgs e)
		{
			this.CheckBusinessResult(RecalculerQteView());
			RecalculerPrixUnitaire();
		}

		private void PrixUnitaireUtiliseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoupageDetail, CoupageDetailView, double?> e)
		{
			RecalculerPrixUnitaire();
		}
				
		private void LignesProperty_Created(object sender, Lanlavik.Windows.Data.PropertyDescription.ListPropertyEventArgs<CoupageDetailView> e)
		{
			if (!this.Lignes.HasDataTotal) // Si le total est déjà renseigné (cas des grilles existantes), la somme n'est pas à rajouter..
			{
				this.Lignes.DataTotal.AddSum("TotalVolume", "Volume");
				this.Lignes.InitTotals();
			}
			this.Lignes.DataTotal.TotalChanged += this.DataTotal_TotalChanged;
		}
		
		private void LkDepotUtilise_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter> e)
		{
			e.Params.SocieteId = this.SocieteId;

			e.Params.Mode = Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.SocieDepotEmplObtenues;
			e.Params.LstSocietesId.Add(this.SocieteId);
		}
		
		private void PUObtenuProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Coupage, CoupageView, double?> e)
		{
				// Si le PU Calculé est changé manuellement par l'utilisateur alors on place la propriété à true pour empêcher le recalcul..
			if(e.PropertyChangeTrigger == Lanlavik.Windows.Data.PropertyDescription.PropertyChangeTrigger.Unknown)
			{
				e.EntityView.PUSaisieManuelle = true;
			}
		}
		
		private void CoupageDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CoupageDetail, Lanlavik.GC.GestionCom.Stock.SaisieCoupage.CoupageDetailView> e)
		{
			e.NewEntity.DepotId = this.DepotObtenuId;
			e.NewEntity.EmplacementId = this.EmplacementObtenuId;
		}

		private void DepotIdUtiliseProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.CoupageDetail,CoupageDetailView,System.Guid> e)
		{
			if (DepotSociete != null)
			{
				Lanlavik.Data.BusinessResult bu;
					// On récupère dans la base les informations sur le dépôt obtenu sous forme d'Entity et non sous forme de CoupeDetailView
					// En effet, les informations stockées dans les Entity correspondent à la base de données. Et il est possible que le dépôt obtenu donne une incohérence tel que décrit ci-dessous.
				DepotSociete depotSocieteUtilise = this.Module.InstanceFor<DepotSocieteUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<DepotSocieteUIService, Lanlavik.Data.EntityKey, DepotSociete>.DefaultDescription).DonnerElementParEntityKey(this.SocieteId, e.ProposedValue, out bu);
				e.BusinessResult.Merge(bu);
				if (e.BusinessResult.IsSuccess && !Lanlavik.GuidHelper.IsEqual(this.DepotSociete.EntrFiscId, depotSocieteUtilise.EntrFiscId))
				{
					e.BusinessResult.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Coupage.EntrFiscDifferent, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Coupage.EntrFiscDifferent);
				}
			}
		}

		private void CoupageViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.Coupage, Lanlavik.GC.GestionCom.Stock.SaisieCoupage.CoupageView> e)
		{
			e.NewEntity.Dt = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail;
			e.NewEntity.SocieteId = this.InfosDomaine.SocieteId;
			e.NewEntity.DepotObtenuId = this.InfosDomaine.DepotId;
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.DtSysteme = DateTime.Now;
			e.NewEntity.ProduitDetail = new Lanlavik.GC.GestionCom.Produits.StockProduit();
			e.NewEntity.ProduitDetail.DetentionDroitId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
			e.NewEntity.ProduitDetail.EtatFiscalId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;
		}

		private void CoupageViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Coupage, CoupageView> e)
		{
			e.EntityView.PUSaisieManuelle = false;

		}

		private void CoupageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Coupage, CoupageView> e)
		{
			if (e.EntityView != this)
				return;
			ControlerDateSaisieCampagneEtDrm(e);
			if (this.Produit != null)
			{
				if (!e.IsChildInError)
				{
					e.BusinessResult.Merge(CoupageRules.ControlerCoupageEntete(this.UpdatingEntity, this.Module as ICoupageControl));
				}
			}
			else
			{
				e.BusinessResult.AddError(() => this.ProduitDetail.ProduitKey, Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, Lanlavik.GC.Common.BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
			}
		}

		/// <summary>
		/// Validation de la date de saisie pour s'assurer :
		/// - qu'il y a bien une campagne ouverte à la date donnée.
		/// - que l'opération est autorisée vis-à-vis de la période des DRM.
		/// 
		/// </summary>
		/// <param name="e"></param>
		private void ControlerDateSaisieCampagneEtDrm(Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Coupage, CoupageView> e)
		{
			if (Dt.HasValue)
			{
				List<Guid> depotIdObtLst = new List<Guid> { DepotObtenuId };
				var retVal = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(SocieteId, depotIdObtLst, Dt.Value);
				e.BusinessResult.Merge(retVal);
				if (e.BusinessResult.IsSuccess && !retVal.Value)
				{
					Lanlavik.GC.GestionCom.Stock.Coupage entite = e.EntityView.Entity;
					e.BusinessResult.AddError(
						() => entite.Dt,
						Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
						Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
				}

				if (e.BusinessResult.IsSuccess)
				{
					Boolean drmDetected = false;
					DateTime periodeDRM = DateTime.Now;
					var retValDrm = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(SocieteId, depotIdObtLst, Dt.Value, out drmDetected, out periodeDRM);
					e.BusinessResult.Merge(retValDrm);
					if (e.BusinessResult.IsSuccess && !retValDrm.Value)
					{
						Coupage entite = e.EntityView.Entity;
						if (drmDetected)
						{
							if (Lanlavik.Windows.DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM"
								, periodeDRM.ToString("MM/yyyy", System.Globalization.CultureInfo.CurrentCulture)
								, Dt.Value.ToShortDateString())
								, System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
							{
								e.BusinessResult.AddError(
									() => entite.Dt,
									Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
									Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
							else
							{
								e.BusinessResult.AddWarning(
									() => entite.Dt,
									Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
									Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Recalcule la quantité obtenue à partir du volume total des lignes.
		/// </summary>
		private Lanlavik.Data.BusinessResult RecalculerQteView()
		{
			Lanlavik.Data.BusinessResult business;
			if (this.Module != null)
			{
				if (this.Lignes.DataTotal.GetTotal("TotalVolume").GetValueOrDefault() != decimal.Zero && this.Produit != null)
				{
					double quantite = StockRules.ConvVolumeVersQtStock(
						Convert.ToDecimal(this.Lignes.DataTotal.GetTotal("TotalVolume").GetValueOrDefault()),
						this.Produit.UniteStockId,
						this.Conditionnement != null ? this.Conditionnement.Volume : decimal.Zero,
						this.Conditionnement != null ? this.Conditionnement.Code : string.Empty,
						this.Emballage != null ? this.Emballage.QtColis : 0d,
						this.Emballage != null ? this.Emballage.Code : string.Empty,
						out business);
					if (business.IsSuccess)
					{
						this.SetValueWithoutEdit<CoupageView, double?>(QtObtenueProperty, quantite);
					}
				}
				else
				{
					this.SetValueWithoutEdit<CoupageView, double?>(QtObtenueProperty, 0d);
					business = new Lanlavik.Data.BusinessResult();
				}
			}
			else
			{
				business = new Lanlavik.Data.BusinessResult();
			}
			return business;
		}

		/// <summary>
		/// Recalcule le prix unitaire obtenu s'il n'a pas été saisi manuellement.
		/// </summary>
		private void RecalculerPrixUnitaire()
		{
			if (this.PrixUnitaireRight != RightType.Hidden && !this.PUSaisieManuelle && this.Produit != null)
			{
				Lanlavik.Data.BusinessResult<double> business = CoupageRules.CalculerPrixUnitaire(this.UpdatingEntity, this.Module as ICoupageControl);
				if (this.CheckBusinessResult(business))
				{
					this.SetValueWithoutEdit<CoupageView, double?>(PUObtenuProperty, business.Value);
				}
			}
		}
		
		/// <summary>
		/// Permet de récupérer l'info 'Gestion millésime' dans ComptaMatConfig.
		/// </summary>
		public static Lanlavik.Rights.RightType MillesimeRight
		{
			get
			{
				if(Lanlavik.GC.ComptaMat.VisibiliteComptaMatUIService.EstVisibleConcept(Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum.Millesimes))
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.Hidden;
				}
			}
		}

		/// <summary>
		/// Récupère le droit de saisie sur le dépôt.
		/// </summary>
		public static Lanlavik.Rights.RightType DepotRight
		{
			get
			{
				return Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerDroitConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Depot);
			}
		}
		
		/// <summary>
		/// Récupère le droit de saisie sur l'emplacement.
		/// </summary>
		public static Lanlavik.Rights.RightType EmplacementRight
		{
			get
			{
				return Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerDroitConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Emplacement);
			}
		}
		
		/// <summary>
		/// Récupère le droit de saisie sur la cuvée.
		/// </summary>
		public static Lanlavik.Rights.RightType CuveeRight
		{
			get
			{
				return Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerDroitConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Cuvee);
			}
		}
		
		/// <summary>
		/// Récupère le droit de saisie sur la société, dépôt, emplacement obtenus.
		/// </summary>
		public static Lanlavik.Rights.RightType SocieDepotEmplRight
		{
			get
			{
				if(Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.EstVisibleConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Depot) ||
					Lanlavik.GC.Common.VisibiliteCommunUIService.EstVisibleConcept(Lanlavik.GC.Common.VisibiliteCommunEnum.Societe) ||
					Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.EstVisibleConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Emplacement))
				{
					return RightType.ReadWrite;
				}
				else
				{
					return RightType.Hidden;
				}
			}
		}
		
		/// <summary>
		/// Récupère le droit de saisie sur les lignes.
		/// </summary>
		public static Lanlavik.Rights.RightType LotRight
		{
			get
			{
				return Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerDroitConcept(Lanlavik.GC.GestionCom.VisibiliteGestionComEnum.Lot);
			}
		}
		
		#endregion // Methods
		
		#region Properties

		/// <summary>
		/// Récupère les informations du domaine.
		/// </summary>
		private Lanlavik.GC.Common.InfosDomaine InfosDomaine
		{
			get 
			{ 
				Lanlavik.Data.BusinessResult business;
				var retVal = this.Module.InstanceFor<Lanlavik.GC.Common.CommonDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<Lanlavik.GC.Common.CommonDataProvider, Lanlavik.GC.Common.CommonRequetesCache>.DefaultDescription).InfosDomaineUIService.DonnerElement(out business); 
				this.CheckBusinessResult(business); 
				return retVal;
			}
		}
		
		/// <summary>
		/// Récupère les paramètres du stock.
		/// </summary>
		private ParamStock ParamStock
		{
			get 
			{ 
				if (this.Module != null)
				{
					Lanlavik.Data.BusinessResult business;
					var retVal = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.StockDataProvider>(Lanlavik.GC.Common.DataProviderGCBase<Lanlavik.GC.GestionCom.Stock.StockDataProvider, Lanlavik.GC.GestionCom.Stock.StockRequetesCache>.DefaultDescription).ParamStockUIService.DonnerElement(out business); 
					this.CheckBusinessResult(business); 
					return retVal;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Récupère le produit en fonction du Ticketproduit.ProduitKey.
		/// </summary>
		private Lanlavik.GC.GestionCom.Produits.Produit Produit
		{
			get
			{
				if (this.ProduitDetail.ProduitKey != null && !Lanlavik.GuidHelper.IsNullOrEmpty((Guid?)this.ProduitDetail.ProduitKey["Id"]))
				{
					Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> business = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Produits.ProduitUIService, System.Guid, Lanlavik.GC.GestionCom.Produits.Produit>.DefaultDescription).DonnerElement((Guid)this.ProduitDetail.ProduitKey["Id"]);
					this.CheckBusinessResult(business);
					return business.Value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Récupère le conditionnement en fonction du Produit.ProduitKey.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.Conditionnement Conditionnement
		{
			get
			{
				if (this.ProduitDetail.ProduitKey != null && !Lanlavik.GuidHelper.IsNullOrEmpty((Guid?)this.ProduitDetail.ProduitKey["CondiId"]))
				{
					Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> business = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ConditionnementUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Produits.ConditionnementUIService, System.Guid, Lanlavik.GC.GestionCom.Produits.Conditionnement>.DefaultDescription).DonnerElement((Guid)this.ProduitDetail.ProduitKey["CondiId"]);
					this.CheckBusinessResult(business);
					return business.Value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Récupère l'emballage en fonction du produit.
		/// </summary>
		public Lanlavik.GC.GestionCom.Produits.Emballage Emballage
		{
			get
			{
				if (Produit != null && !Lanlavik.GuidHelper.IsNullOrEmpty(this.Produit.EmballageId))
				{
					Lanlavik.Data.BusinessResult business;
					var retVal = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.EmballageUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Produits.EmballageUIService, System.Guid, Lanlavik.GC.GestionCom.Produits.Emballage>.DefaultDescription).DonnerElement(this.Produit.EmballageId.Value, out business);
					this.CheckBusinessResult(business);
					return retVal;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Récupère la famille d'article en fonction du produit.
		/// </summary>
		private Lanlavik.GC.GestionCom.Produits.FamArt FamArt
		{
			get
			{
				var produit = Produit;
				Lanlavik.GC.GestionCom.Produits.FamArt retval = null;
				
				if(produit != null && !Lanlavik.GuidHelper.IsNullOrEmpty(produit.FamPdtId))
				{
					Lanlavik.Data.BusinessResult businessResult;
					retval = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.GestionCom.Produits.FamilleArticle.FamArtUIService, Guid, Lanlavik.GC.GestionCom.Produits.FamArt>.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out businessResult);
					this.CheckBusinessResult(businessResult);
				}
				
				return retval;
			}
		}
		
		/// <summary>
		/// Récupère le vin d'alcool en fonction de la famille d'articles.
		/// </summary>
		public Lanlavik.GC.ComptaMat.Parametre.VinAlc VinAlc
		{
			get
			{
				var famArt = this.FamArt;
				if (famArt != null && !Lanlavik.GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
				{
					Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> business = this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService, System.Guid, Lanlavik.GC.ComptaMat.Parametre.VinAlc>.DefaultDescription).DonnerElement(famArt.VinAlcId);
					this.CheckBusinessResult(business);
					return business.Value;
				}
				return null;
			}
		}
		
		/// <summary>
		/// Récupère le dépôt utilisé entité pour récupérer les informations sur l'entrepôt fiscal.
		/// </summary>
		private DepotSociete DepotSociete
		{
			get
			{
				Lanlavik.Data.BusinessResult business;
				DepotSociete retVal = this.Module.InstanceFor<DepotSocieteUIService>(Lanlavik.GC.Common.UIAncServiceCacheBase<DepotSocieteUIService, Lanlavik.Data.EntityKey, DepotSociete>.DefaultDescription).DonnerElementParEntityKey(SocieteId, DepotObtenuId, out business);
				this.CheckBusinessResult(business);
				return retVal;
			}
		}

		/// <summary>
		/// Libellé court du produit obtenu.
		/// </summary>
		[DependOn("ProduitDetail.ProduitKey")]
		public string ProduitLib
		{
			get
			{
				if (this.Produit != null)
				{
					return this.Produit.LibCourt;
				}
				return null;
			}
		}

		/// <summary>
		/// Droit de saisie sur la cuvée obtenue, selon le produit.
		/// </summary>
		[DependOn("CuveeRight")]
		[DependOn("ProduitDetail.ProduitKey")]
		public Lanlavik.Rights.RightType CuveeObtenuRight
		{
			get
			{
				if (this.Produit != null)
				{
					return RightTypeHelper.GetMoreRestritive(CuveeRight, RightTypeHelper.ReadOnlyToRightType(
						!string.Equals(this.Produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)
						|| !this.FamArt.StockDetailCuvee));
				}
				return RightTypeHelper.GetMoreRestritive(CuveeRight, RightType.ReadOnly);
			}
		}

		/// <summary>
		/// Droit de saisie sur le millésime obtenu, selon le produit.
		/// </summary>
		[DependOn("ProduitDetail.ProduitKey")]
		[DependOn("MillesimeRight")]
		public Lanlavik.Rights.RightType MillesimeObtenuRight
		{
			get
			{
				if (this.Produit != null)
				{
					return RightTypeHelper.GetMoreRestritive(MillesimeRight, RightTypeHelper.ReadOnlyToRightType(
						!string.Equals(this.Produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)
						|| !this.VinAlc.Millesime));
				}
				return RightTypeHelper.GetMoreRestritive(MillesimeRight, RightType.ReadOnly);
			}
		}

		/// <summary>
		/// Droit de saisie sur la société, dépôt, emplacement obtenus : lecture seule dès qu'il existe des lignes.
		/// </summary>
		[DependOn("Lignes.IsEmpty")]
		public Lanlavik.Rights.RightType SocieDepotEmplObtenuRight
		{
			get
			{
				return RightTypeHelper.ReadOnlyToRightType(!this.Lignes.IsEmpty);
			}
		}

		/// <summary>
		/// Droit de saisie sur le prix unitaire, selon la valorisation du stock.
		/// </summary>
		public Lanlavik.Rights.RightType PrixUnitaireRight
		{
			get
			{
				if (this.ParamStock != null && this.ParamStock.ValorisationStock)
				{
					return RightType.ReadWrite;
				}
				return RightType.Hidden;
			}
		}

		/// <summary>
		/// Droit sur la colonne du prix unitaire des lignes.
		/// </summary>
		[DependOn("PrixUnitaireRight")]
		public Lanlavik.Rights.RightType ColonnePrixUnitaireRight
		{
			get
			{
				if (this.PrixUnitaireRight == RightType.Hidden)
				{
					return RightType.Hidden;
				}
				return RightType.ReadOnly;
			}
		}

		#endregion // Properties

		#region View Values

		/// <summary>
		/// Valeur indiquant s'il faut saisir le prix unitaire manuellement.
		/// </summary>
		public bool PUSaisieManuelle
		{
			get
			{
				return this.GetValue(PUSaisieManuelleProperty);
			}
			set
			{
				this.SetValue(PUSaisieManuelleProperty, value);
			}
		}

		#endregion // View Values

		#region Entity Values

		/// <summary>
		/// Identifiant du coupage.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return this.GetValue(IdProperty);
			}
			set
			{
				this.SetValue(IdProperty, value);
			}
		}

		/// <summary>
		/// Numéro de pièce.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NrPiece
		{
			get
			{
				return this.GetValue(NrPieceProperty);
			}
			set
			{
				this.SetValue(NrPieceProperty, value);
			}
		}

		/// <summary>
		/// Date du coupage.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? Dt
		{
			get
			{
				return this.GetValue(DtProperty);
			}
			set
			{
				this.SetValue(DtProperty, value);
			}
		}

		/// <summary>
		/// Identifiant de la société.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid SocieteId
		{
			get
			{
				return this.GetValue(SocieteIdProperty);
			}
			set
			{
				this.SetValue(SocieteIdProperty, value);
			}
		}

		/// <summary>
		/// Identifiant du dépôt obtenu.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotObtenuId
		{
			get
			{
				return this.GetValue(DepotObtenuIdProperty);
			}
			set
			{
				this.SetValue(DepotObtenuIdProperty, value);
			}
		}

		/// <summary>
		/// Identifiant de l'emplacement obtenu.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? EmplacementObtenuId
		{
			get
			{
				return this.GetValue(EmplacementObtenuIdProperty);
			}
			set
			{
				this.SetValue(EmplacementObtenuIdProperty, value);
			}
		}

		/// <summary>
		/// Quantité obtenue.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? QtObtenue
		{
			get
			{
				return this.GetValue(QtObtenueProperty);
			}
			set
			{
				this.SetValue(QtObtenueProperty, value);
			}
		}

		/// <summary>
		/// Prix unitaire obtenu.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? PUObtenu
		{
			get
			{
				return this.GetValue(PUObtenuProperty);
			}
			set
			{
				this.SetValue(PUObtenuProperty, value);
			}
		}

		/// <summary>
		/// Degré obtenu.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? DegreObtenu
		{
			get
			{
				return this.GetValue(DegreObtenuProperty);
			}
			set
			{
				this.SetValue(DegreObtenuProperty, value);
			}
		}

		/// <summary>
		/// Identifiant du mouvement de comptabilité matière.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtComptaMatId
		{
			get
			{
				return this.GetValue(MvtComptaMatIdProperty);
			}
			set
			{
				this.SetValue(MvtComptaMatIdProperty, value);
			}
		}

		/// <summary>
		/// Identifiant du mouvement de stock.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid MvtStockId
		{
			get
			{
				return this.GetValue(MvtStockIdProperty);
			}
			set
			{
				this.SetValue(MvtStockIdProperty, value);
			}
		}

		/// <summary>
		/// Date système.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DtSysteme
		{
			get
			{
				return this.GetValue(DtSystemeProperty);
			}
			set
			{
				this.SetValue(DtSystemeProperty, value);
			}
		}

		/// <summary>
		/// Commentaire.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire
		{
			get
			{
				return this.GetValue(CommentaireProperty);
			}
			set
			{
				this.SetValue(CommentaireProperty, value);
			}
		}

		/// <summary>
		/// Indique si le coupage est synchronisé.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstSynchoniseIsacuve
		{
			get
			{
				return this.GetValue(EstSynchoniseIsacuveProperty);
			}
			set
			{
				this.SetValue(EstSynchoniseIsacuveProperty, value);
			}
		}

		/// <summary>
		/// Détail du produit obtenu.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitDetail
		{
			get
			{
				return this.GetValue(ProduitDetailProperty);
			}
		}

		/// <summary>
		/// Lignes du coupage.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CoupageDetailView> Lignes
		{
			get
			{
				return this.GetValue(LignesProperty);
			}
		}

		#endregion // Entity Values
	}
}
