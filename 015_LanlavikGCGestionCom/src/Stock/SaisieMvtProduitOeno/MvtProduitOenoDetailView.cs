namespace Lanlavik.GC.GestionCom.Stock.SaisieMvtProduitOeno
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.ComptaMat.Parametre;

	using Lanlavik.GC.Common;
	using Lanlavik.GC.Cuverie.Parametres;
	using Lanlavik.GC.GestionCom.Interop;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using MathAlias = Lanlavik.Math;


	/// <summary>
	/// Permet de gérer les valeurs de MvtProduitOenoDetail
	/// </summary>
	public class MvtProduitOenoDetailView : EntityViewBase<MvtProduitOenoDetail>
	{
		/// <summary>
		/// PropertyDescriptor de l'instance de cette classe.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView> MvtProduitOenoDetailViewInstance = new EntityInstanceProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView>();

		/// <summary>
		/// PropertyDescriptor de la propri?t? DepotId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid> DepotIdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid>("DepotId");
		/// <summary>
		/// PropertyDescriptor de la propri?t? Dose.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>> DoseProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>>("Dose");
		/// <summary>
		/// PropertyDescriptor de la propri?t? EmplacementId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<System.Guid>> EmplacementIdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<System.Guid>>("EmplacementId");
		/// <summary>
		/// PropertyDescriptor de la propri?t? Id.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid> IdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid>("Id");
		/// <summary>
		/// PropertyDescriptor de la propri?t? LotPdtOenoId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<System.Guid>> LotPdtOenoIdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<System.Guid>>("LotPdtOenoId");
		/// <summary>
		/// PropertyDescriptor de la propri?t? ProduitOenoId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid> ProduitOenoIdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid>("ProduitOenoId");
		/// <summary>
		/// PropertyDescriptor de la propri?t? Quantite.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>> QuantiteProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>>("Quantite");
		/// <summary>
		/// PropertyDescriptor de la propri?t? QuantitePerdue.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>> QuantitePerdueProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<double>>("QuantitePerdue");
		/// <summary>
		/// PropertyDescriptor de la propri?t? SocieteId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid> SocieteIdProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Guid>("SocieteId");
		/// <summary>
		/// PropertyDescriptor de la propri?t? Volume.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<decimal>> VolumeProperty = new EntityValueProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, System.Nullable<decimal>>("Volume");
		/// <summary>
		/// PropertyDescriptor de la propri?t? Produit.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitProperty = new EntityReferenceProperty<MvtProduitOenoDetail, MvtProduitOenoDetailView, Lanlavik.GC.GestionCom.Produits.StockProduit, Lanlavik.GC.GestionCom.Produits.StockProduitView>("Produit");

		static MvtProduitOenoDetailView()
		{
			// VolumeProperty
			VolumeProperty.FormatText = "#0.####";
			VolumeProperty.FixedDecimal = true;
			VolumeProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
			VolumeProperty.FilterCharMode = FilterCharMode.Native;

			// QuantitePerdueProperty
			QuantitePerdueProperty.FormatText = "#0.####";
			QuantitePerdueProperty.FixedDecimal = true;
			QuantitePerdueProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
			QuantitePerdueProperty.FilterCharMode = FilterCharMode.Native;

			// QuantiteProperty
			QuantiteProperty.FormatText = "#0.####";
			QuantiteProperty.FixedDecimal = true;
			QuantiteProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
			QuantiteProperty.FilterCharMode = FilterCharMode.Native;

			// DoseProperty
			DoseProperty.FormatText = "#0.####";
			DoseProperty.FixedDecimal = true;
			DoseProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
			DoseProperty.FilterCharMode = FilterCharMode.Native;
		}

		/// <summary>
		/// Initialise une nouvelle instance de <see cref="MvtProduitOenoDetailView"/>.
		/// </summary>
		public MvtProduitOenoDetailView()
		{
			MvtProduitOenoDetailViewInstance.SetDefaultValues += this.MvtProduitOenoDetailViewInstance_SetDefaultValues;
			MvtProduitOenoDetailViewInstance.Validating += this.MvtProduitOenoDetailViewInstance_Validating;

			// DoseProperty
			DoseProperty.Changed += this.DoseProperty_Changed;

			// QuantiteProperty
			QuantiteProperty.Changed += this.QuantiteProperty_Changed;

			// VolumeProperty
			VolumeProperty.Changed += this.VolumeProperty_Changed;

			// ProduitOenoIdProperty
			ProduitOenoIdProperty.Changed += this.ProduitOenoIdProperty_Changed;

			// KeyProperty
			StockProduitView.ProduitKeyProperty.Changing += this.ProduitKeyProperty_Changing;
			StockProduitView.IdProperty.Changed += this.IdProperty_Changed;
		}

		#region "Gestion des valeurs par défaut"
		/// <summary>
		/// Définit les valeurs par défaut de nouvelles instances de l'entité.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		void MvtProduitOenoDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView> e)
		{
			MvtProduitOenoRules.InitialiserMvtProduitOenoDetail(e.NewEntity);
		}

		#endregion

		#region "Gestion de la validité"
		/// <summary>
		/// Validation de l'entité.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void MvtProduitOenoDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView> e)
		{
			PdtOeno produitOeno = e.EntityView.ProduitOeno;
			bool produitGereLot = false;
			if (e.EntityView.ProduitProduitOenoUtilise != null && e.EntityView.ArticleProduitOenoObtenu != null)
			{
				produitGereLot = e.EntityView.ProduitProduitOenoUtilise.GestionStockLot || e.EntityView.ArticleProduitOenoObtenu.LotObligatoire || e.EntityView.ProduitProduitOenoUtilise.IndicationLot;
			}

			e.BusinessResult.Merge(MvtProduitOenoRules.ControlerMvtProduitOenoDetail(e.EntityView.UpdatingEntity, produitOeno != null && produitOeno.GestionStock, produitGereLot));
		}

		#endregion

		#region "Gestion des modifications et évènements des propriétés"
		/// <summary>
		/// Vérification des synchronisations Stock - Analyse. En cas d'incohérence, passage en mode "non synchro".
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
		{
			if (!object.ReferenceEquals(e.EntityView.ParentView, this))
			{
				return;
			}

			BusinessResult<bool> result = StockProduitRules.ControlerConditionnement(e.ProposedValue, this.Produit.DonnerProduit, this.Produit.DonnerConditionnement, e.EntityView.UpdatingEntity, false);
			if (this.CheckBusinessResult(result))
			{
				this.Produit.SynchroAutoCondi = result.Value;
			}
		}

		/// <summary>
		/// Evènement de changement de la propriété IdProperty
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
		{
			if (!object.ReferenceEquals(e.EntityView.ParentView, this))
			{
				return;
			}

			// ce champ n'étant pas visible on le force à "ACQUITE"
			if (this.Produit.DetentionDroitId == null)
			{
				this.Produit.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
			}
		}
		#endregion

		#region "Gestion des évènements des propriétés"
		#region "ProduitOeno"
		/// <summary>
		/// Evènement de changement de la propriété ProduitOenologiqueProperty
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void ProduitOenoIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView, Guid> e)
		{
			if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
			{
				// on efface les champs
				e.EntityView.EffacerInfosProduitOeno();

				// on met à jour les propriétés
				e.EntityView.MettreAJourLotProduitOeno();
				PdtOeno produitOeno = e.EntityView.ProduitOeno;
				if (produitOeno != null && produitOeno.DosePreconisee != null)
				{
					e.EntityView.Dose = produitOeno.DosePreconisee.Value;
				}
			}
		}
		#endregion

		#region "Quantite"
		/// <summary>
		/// Evènement de changement de la propriété QuantiteProperty
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void QuantiteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView, double?> e)
		{
			if (e.CurrentValue != null)
			{
				if (e.EntityView.Volume != null)
				{
					if (e.EntityView.Volume.Value != 0 && e.EntityView.ProduitOeno != null)
					{
						e.EntityView.Dose = MvtProduitOenoRules.CalculerDose(e.EntityView.Dose.GetValueOrDefault(), e.CurrentValue.Value, e.EntityView.Volume.Value, e.EntityView.ProduitOeno.CoeffConversion);
					}
				}
			}
		}
		#endregion

		#region "Dose"
		/// <summary>
		/// Evènement de changement de la propriété DoseProperty
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void DoseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView, double?> e)
		{
			if (e.CurrentValue != null)
			{
				if (e.EntityView.Volume != null)
				{
					if (e.EntityView.Volume.Value != 0 && e.EntityView.ProduitOeno != null)
					{
						// on met ? jour la quantite
						e.EntityView.Quantite = MvtProduitOenoRules.CalculerQuantite(e.EntityView.Quantite, e.CurrentValue.Value, e.EntityView.Volume.Value, e.EntityView.ProduitOeno.CoeffConversion);
					}
				}
			}
		}

		#endregion

		#region "Volume"
		/// <summary>
		/// Evènement de changement de la propriété VolumeProperty
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments.</param>
		private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MvtProduitOenoDetail, MvtProduitOenoDetailView, decimal?> e)
		{
			if (e.CurrentValue != null)
			{
				if (e.EntityView.Dose != null && e.EntityView.Dose != 0)
				{
					if (e.EntityView.ProduitOeno != null)
					{
						// on met ? jour la quantit?
						// pour ? ce premier jet, on ne fait qu'une seule fois le calcul!
						e.EntityView.Quantite = MvtProduitOenoRules.CalculerQuantite(e.EntityView.Quantite, e.EntityView.Dose.Value, e.CurrentValue.Value, e.EntityView.ProduitOeno.CoeffConversion);
					}
				}
			}
		}
		#endregion

		#endregion

		#region "Les méthodes"
		/// <summary>
		/// Efface les données propres au produit sélectionné
		/// </summary>
		private void EffacerInfosProduitOeno()
		{
			this.LotPdtOenoId = null;
			this.Dose = 0;
			this.Quantite = null;
		}

		/// <summary>
		/// Met à jour le lot du produit sélectionné
		/// </summary>
		private void MettreAJourLotProduitOeno()
		{
			// on met à jour le lot
			if (this.ArticleProduitOenoObtenu != null && !GuidHelper.IsNullOrEmpty(this.ArticleProduitOenoObtenu.LotId))
			{
				BusinessResult result;

				Lot laPrestation = this.Module.InstanceFor<ProduitDataProvider>().LotUIService.DonnerElement(this.ArticleProduitOenoObtenu.LotId, out result);
				if (this.CheckBusinessResult(result) && laPrestation != null)
				{
					this.LotPdtOenoId = laPrestation.Id;
				}
			}
		}

		/// <summary>
		/// Retourne le produit correspondant à l'identifiant donné
		/// </summary>
		/// <param name="produitId">Identifiant du produit.</param>
		/// <returns>Le produit, ou null s'il n'est pas trouvé.</returns>
		private Produit DonnerProduitCourant(Guid produitId)
		{
			if (!GuidHelper.IsNullOrEmpty(produitId))
			{
				BusinessResult<Produit> result = this.Module.InstanceFor<ProduitUIService>().DonnerElement(produitId);
				if (this.CheckBusinessResult(result) && result.Value != null)
				{
					return result.Value;
				}

				return null;
			}

			return null;
		}
		#endregion

		#region "Les propériétés calculées"
		#region "Les propriétés calculées du produit cuverie"
		/// <summary>
		/// Retourne le produit ouenologique
		/// </summary>
		[DependOn("ProduitOenoId")]
		public PdtOeno ProduitOeno
		{
			get
			{
				PdtOeno produitOeno = new PdtOeno();
				if (!GuidHelper.IsNullOrEmpty(this.ProduitOenoId))
				{
					BusinessResult result;

					produitOeno = this.Module.InstanceFor<ParametresDataProvider>().ProduitOenologiqueUIService.DonnerElement(this.ProduitOenoId, out result);
					this.CheckBusinessResult(result);
				}

				return produitOeno;
			}
		}
		#endregion

		#region "Les propriétés calculés de la classe article"
		/// <summary>
		/// Retourne l'article du produit oenologique sélectionné
		/// </summary>
		[DependOn("ProduitOenoId")]
		public Article ArticleProduitOenoObtenu
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(this.ProduitOenoId))
				{
					BusinessResult result;

					Article laPrestation = this.Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(this.ProduitOenoId, out result);
					this.CheckBusinessResult(result);

					return laPrestation;
				}

				return null;
			}
		}
		#endregion

		#region "Les propriétés calculées du produit"
		/// <summary>
		/// Retourne le produit à utiliser pour le prdt oenologique sélectionné
		/// </summary>
		[DependOn("ProduitOenoId")]
		public Produit ProduitProduitOenoUtilise
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(this.ProduitOenoId))
				{
					Produit result = this.DonnerProduitCourant(this.ProduitOenoId);
					if (result != null)
					{
						return result;
					}

					return null;
				}

				return null;
			}
		}
		#endregion

		#region "Les propriétés calculées du libellé et quantité du produit oenologique"

		/// <summary>
		/// Retourne le libellé du produit oenologique
		/// </summary>
		[DependOn("ProduitOenoId")]
		public string LibelleProduitOeno
		{
			get
			{
				string libelleProduitOeno = string.Empty;

				if (this.ArticleProduitOenoObtenu != null)
				{
					libelleProduitOeno = this.ArticleProduitOenoObtenu.LibCourt;
				}

				return libelleProduitOeno;
			}
		}

		/// <summary>
		/// Retourne la quantité disponible du produit cuverie
		/// </summary>
		[DependOn("ProduitOenoId")]
		[DependOn("LotPdtOenoId")]
		public string QuantiteDispoProduitOeno
		{
			get
			{
				double? quantiteFloat = null;

				if (!GuidHelper.IsNullOrEmpty(this.ProduitOenoId))
				{
					if (!this.ProduitOeno.GestionStock)
					{
						return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMvtProduitOenoForm.NonGere");
					}
					else
					{
						Guid? lotIdUtilise = null;
						if (this.ProduitProduitOenoUtilise != null && this.ProduitProduitOenoUtilise.GestionStockLot)
						{
							lotIdUtilise = this.LotPdtOenoId;
						}

						Stock aRenvoyer = new Stock
						{
							SocieteId = this.SocieteId,
							DepotId = this.DepotId,
							ProduitId = this.ProduitOenoId,
							LotId = lotIdUtilise,
							UniteStockId = this.ProduitOeno.UniteStockId
						};

						BusinessResult<Stock> busRes = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(aRenvoyer);
						if (this.CheckBusinessResult(busRes) && busRes.Value != null)
						{
							double? quantiteCourante = (busRes.Value.QtPhysique - busRes.Value.QtBCVente - busRes.Value.QtBRVente + busRes.Value.QtBCAchat);
							quantiteFloat = MathAlias.Round(MathAlias.RoundKind.Truncate, quantiteCourante.Value, 2);
						}
					}
				}

				return quantiteFloat.ToString();
			}
		}
		#endregion

		#region "Les propriétés calculées de l'unité de stock"
		/// <summary>
		/// Retourne le libellé de l'unite de stock du produit oenologique sélectionné
		/// </summary>
		[DependOn("ProduitOenoId")]
		public string UniteStockProduitOenoLibelle
		{
			get
			{
				string uniteStockLibelle = string.Empty;

				if (this.ProduitOeno != null && !StringHelper.IsNullOrEmpty(this.ProduitOeno.UniteStockId))
				{
					BusinessResult result;
					UniteStock uniteStock = this.Module.InstanceFor<StockDataProvider>().UniteStockUIService.DonnerElement(this.ProduitOeno.UniteStockId, out result);
					if (this.CheckBusinessResult(result))
					{
						if (uniteStock != null)
						{
							uniteStockLibelle = uniteStock.Libelle;
						}
					}
				}

				return uniteStockLibelle;
			}
		}

		/// <summary>
		/// Retourne le libellé de l'unite d'utilisation du produit oenologique sélectionné
		/// </summary>
		[DependOn("ProduitOenoId")]
		public string UniteUtilProduitOenoLibelle
		{
			get
			{
				string uniteUtilLibelle = string.Empty;

				if (!GuidHelper.IsNullOrEmpty(this.ProduitOeno.UniteUtilPdtOenoId))
				{
					BusinessResult<UniteUtilPdtOeno> result = this.Module.InstanceFor<ParametresDataProvider>().UniteUtilPdtOenoUIService.DonnerElement(this.ProduitOeno.UniteUtilPdtOenoId);
					if (this.CheckBusinessResult(result))
					{
						if (result.Value != null)
						{
							uniteUtilLibelle = result.Value.Libelle;
						}
					}
				}

				return uniteUtilLibelle;
			}
		}

		/// <summary>
		/// Retourne la visibilit? de l'unit? de stock affich?e pour le produit cuverie
		/// </summary>
		[DependOn("ProduitOenoId")]
		public Visibility VisibiliteUniteStockProduitOeno
		{
			get
			{
				if (this.ProduitOeno != null && this.ProduitOeno.GestionStock)
				{
					return Visibility.Visible;
				}

				return Visibility.Collapsed;
			}
		}
		#endregion

		#region "Les propriétés calculées de l'unité de stock de l'article"
		/// <summary>
		/// Retourne le libellé de l'unite de stock de l'article sélectionné
		/// </summary>
		[DependOn("Produit.Id")]
		public string UniteStockArticleLibelle
		{
			get
			{
				string uniteStockLibelle = string.Empty;

				if (this.Produit != null && !StringHelper.IsNullOrEmpty(this.Produit.UniteStockId))
				{
					BusinessResult result;
					UniteStock uniteStock = this.Module.InstanceFor<StockDataProvider>().UniteStockUIService.DonnerElement(this.Produit.UniteStockId, out result);
					if (this.CheckBusinessResult(result))
					{
						if (uniteStock != null)
						{
							uniteStockLibelle = uniteStock.Libelle;
						}
					}
				}

				return uniteStockLibelle;
			}
		}
		#endregion

		#region "Les propriétés calculées du libellé et quantité du produit"
		/// <summary>
		/// Retourne le libellé de l'article sélectionné
		/// </summary>
		[DependOn("Produit.Id")]
		public string LibelleArticle
		{
			get
			{
				string libelleArticle = string.Empty;

				if (this.Produit != null && this.Produit.Produit != null)
				{
					libelleArticle = this.Produit.Produit.LibCourt;
				}

				return libelleArticle;
			}
		}

		/// <summary>
		/// Retourne la quantité disponible de l'article
		/// </summary>
		[DependOn("Produit.Id")]
		[DependOn("SocieteId")]
		[DependOn("DepotId")]
		[DependOn("Produit.EvolutionStockDisponible")]
		public double? QuantiteDispoArticle
		{
			get
			{
				double? quantiteArticle = 0;

				if (this.Produit != null)
				{
					quantiteArticle = this.Produit.DonnerStockDisponible(this.EmplacementId);
				}

				return quantiteArticle;
			}
		}
		#endregion

		#region "Les propriétés calculées  de la famille d'article"

		/// <summary>
		/// Retourne la Famille du Produit Choisi
		/// </summary>
		public FamArt FamArt
		{
			get
			{
				if (this.Produit != null && this.Produit.Produit != null && this.Produit.Produit.FamPdtId != null && !GuidHelper.IsNullOrEmpty(this.Produit.Produit.FamPdtId.Value))
				{
					BusinessResult result;

					FamArt larticleFamArt = this.Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(this.Produit.Produit.FamPdtId.Value, out result);
					this.CheckBusinessResult(result);

					return larticleFamArt;
				}

				return null;
			}
		}
		#endregion

		#region "Les propriétés calculées du vin alcalin"
		/// <summary>
		/// Retourne le regroupement du vin alcalin de l'article sélectionné
		/// </summary>
		public VinAlc VinAlc
		{
			get
			{
				if (this.FamArt != null && !GuidHelper.IsNullOrEmpty(this.FamArt.VinAlcId))
				{
					BusinessResult result;

					VinAlc vinAlc = this.Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(this.FamArt.VinAlcId, out result);
					this.CheckBusinessResult(result);

					return vinAlc;
				}

				return null;
			}
		}
		#endregion
		#endregion

		#region "Les propriétés de l'entité"
		/// <summary>
		/// Obtient ou définit DepotId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DepotId
		{
			get { return this.GetValue<System.Guid>(DepotIdProperty); }
			set { this.SetValue<System.Guid>(DepotIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit Dose.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Dose
		{
			get { return this.GetValue<System.Nullable<double>>(DoseProperty); }
			set { this.SetValue<System.Nullable<double>>(DoseProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit EmplacementId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> EmplacementId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(EmplacementIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(EmplacementIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit Id.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return this.GetValue<System.Guid>(IdProperty); }
			set { this.SetValue<System.Guid>(IdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit LotPdtOenoId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> LotPdtOenoId
		{
			get { return this.GetValue<System.Nullable<System.Guid>>(LotPdtOenoIdProperty); }
			set { this.SetValue<System.Nullable<System.Guid>>(LotPdtOenoIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit ProduitOenoId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid ProduitOenoId
		{
			get { return this.GetValue<System.Guid>(ProduitOenoIdProperty); }
			set { this.SetValue<System.Guid>(ProduitOenoIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit Quantite.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> Quantite
		{
			get { return this.GetValue<System.Nullable<double>>(QuantiteProperty); }
			set { this.SetValue<System.Nullable<double>>(QuantiteProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit QuantitePerdue.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<double> QuantitePerdue
		{
			get { return this.GetValue<System.Nullable<double>>(QuantitePerdueProperty); }
			set { this.SetValue<System.Nullable<double>>(QuantitePerdueProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit SocieteId.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SocieteId
		{
			get { return this.GetValue<System.Guid>(SocieteIdProperty); }
			set { this.SetValue<System.Guid>(SocieteIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit Volume.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> Volume
		{
			get { return this.GetValue<System.Nullable<decimal>>(VolumeProperty); }
			set { this.SetValue<System.Nullable<decimal>>(VolumeProperty, value); }
		}

		/// <summary>
		/// Obtient Produit.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.Produits.StockProduitView Produit
		{
			get { return this.GetValue<Lanlavik.GC.GestionCom.Produits.StockProduitView>(ProduitProperty); }
		}
		#endregion
	}
}
