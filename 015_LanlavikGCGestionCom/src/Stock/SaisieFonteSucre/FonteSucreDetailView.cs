namespace Lanlavik.GC.GestionCom.Stock.SaisieFonteSucre
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
	using Lanlavik.GC.GestionCom.Produits.Lookup;
	using Lanlavik.GC.GestionCom.Stock;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	
	public class FonteSucreDetailView : EntityViewBase<FonteSucreDetail>
	{
		public static readonly ViewValueProperty<FonteSucreDetailView, EntityKey> ProduitKeyProperty = new ViewValueProperty<FonteSucreDetailView, EntityKey>("ProduitKey", ViewPropertyOptions.PersistInView);
		
		#region Entity PropertyDescriptors
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FonteSucreDetail, FonteSucreDetailView> FonteSucreDetailViewInstance = new EntityInstanceProperty<FonteSucreDetail, FonteSucreDetailView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid?> DepotIdProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid?>("DepotId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid> IdProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid?> LotIdProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid?>("LotId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid> ProduitIdProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, Guid>("ProduitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, double?> PMPADetailProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, double?>("PMPADetail");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, decimal?> QuantiteProperty = new EntityValueProperty<FonteSucreDetail, FonteSucreDetailView, decimal?>("Quantite");
		#endregion
		
		public EntityKey ProduitKey
		{
			get { return GetValue<EntityKey>(ProduitKeyProperty); }
			set { SetValue<EntityKey>(ProduitKeyProperty, value); }
		}
		
		static FonteSucreDetailView()
		{
			#region Properties initialization
			FonteSucreDetailViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<FonteSucreDetail, FonteSucreDetailView>>(FonteSucreDetailViewInstance_Initialized);
			FonteSucreDetailViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreDetail, FonteSucreDetailView>>(FonteSucreDetailViewInstance_SetDefaultValues);
			FonteSucreDetailViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FonteSucreDetail, FonteSucreDetailView>>(FonteSucreDetailViewInstance_Validating);
			
			QuantiteProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
			QuantiteProperty.MaxLength = CommonCst.TailleDonnees.QUANTITES;
			QuantiteProperty.FixedDecimal = true;
			QuantiteProperty.FilterChar = CommonCst.CARACTERESCHIFFREVIRGULE;
			QuantiteProperty.FilterCharMode = FilterCharMode.HardFilter;
			
			PMPADetailProperty.FormatText = CommonCst.FormatageTexteGC.QuatreDecimales;
			#endregion

		}

		public FonteSucreDetailView()
			: base()
		{
			//Abonnement des événements du PropertyDescription pour la vue
			#region Subscribed Property events for FonteSucreDetailView
			ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FonteSucreDetail, FonteSucreDetailView, EntityKey>>(ProduitKeyProperty_Changed);
			
			#endregion
			#region Subscribed Lookup events for FonteSucreDetailView
			ProduitListeLookupModule.LookupEvents[(InputPropertyDescriptor)ProduitKeyProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(FonteSucreDetailView_InitializeProduitKeyLookup);
			#endregion
		}
		
		#region PropertyDescriptor de type IEntityInstanceProperty Events Handlers pour FonteSucreDetailView
		private static void FonteSucreDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<FonteSucreDetail, FonteSucreDetailView> e)
		#region Code
		{
			RenseignerProduitKey(e.EntityView);

		}
		#endregion

		private static void FonteSucreDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FonteSucreDetail, FonteSucreDetailView> e)
		{
			FonteSucreRules.InitialiserDetail(e.NewEntity, e.EntityView.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElementParCode(ProduitCst.CodeProduitCst.SUCRE).Id);
		}
		
		private static void FonteSucreDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FonteSucreDetail, FonteSucreDetailView> e)
		{
			e.BusinessResult.Merge(FonteSucreRules.ControlerFonteSucreDetail(e.EntityView.UpdatingEntity, e.EntityView.EstGestionLotArticleDestination()));
			
		}
		#endregion
		//Intialisation des lookups pour FonteSucreDetailView
		#region Lookup Events Handlers
		private void FonteSucreDetailView_InitializeProduitKeyLookup(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
			e.Params.DepotId = this.DepotId;
			e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.PourListesGestion;
		}
		#endregion

		//Gestion de l'évènement Changed sur Entity.Xxx de type EntityPropertDescription
		#region Entity PropertyDescription Changed Events Handlers
		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FonteSucreDetail, FonteSucreDetailView, EntityKey> e)
		{
			if (e.CurrentValue == null)
			{
				this.ProduitId = Guid.Empty;
				this.PMPADetail = 0;
			}
			else
			{
				this.ProduitId = (Guid)e.CurrentValue["Id"];

				FamArt idfamartUtilise = FamArtUIRules.FamArtUtiliseCourant(ProduitCourant, this.Module);
				this.PMPADetail = PrixRevientUIService.RecupererPMPA(this.ProduitCourant.Id, this.DepotId.Value, ((FonteSucreView)ParentView).SocieteId, this.ProduitCourant.CondiProduitId, this.ProduitCourant.MillesimeId, this.ProduitCourant.CuveeId, ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun, this.ProduitCourant, idfamartUtilise, idfamartUtilise.VinAlc);
			}
		}
		#endregion

		//Gestion des propriétés 'calculées' de type InternalDependOnProperty depuis la définition des paramètres DependsOn
		#region InternalDependingOnPropertyChange

		#region Definition de G2.ProduitCourant
		[DependOn("ProduitId")]
		public Produit ProduitCourant
		{
			get
			{
				Produit produit = null;
				if (!ProduitId.IsNullOrEmpty())
				{
					produit = DonnerProduitCourant(this.ProduitId);
					if (produit != null)
						return produit;
				}
				return null;
			}
		}
		#endregion
		#endregion

		//Méthodes propres à la vue
		#region Methodes
		
		private Produit DonnerProduitCourant(Guid produitId)
		{
			if (!produitId.IsNullOrEmpty())
			{
				var produit = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(produitId);
				if ((CheckBusinessResult(produit)) && (produit.Value != null))
				{
					return produit.Value;
				}
				return null;
			}
			return null;
		}
		
		private bool EstGestionLotArticleDestination()
		{
			if (this.ProduitCourant != null)
			{
				if (this.ProduitCourant.GestionStockLot || this.ProduitCourant.IndicationLot)
				{
					return true;
				}
			}
			return false;
		}
		
		private static void RenseignerProduitKey(FonteSucreDetailView detailView)
		{
			var produitListe = new ProduitListe();

			//Assigner une valeur à la clé pour renseigner la valeur du lookup
			if (!detailView.ProduitId.IsNullOrEmpty())
			{
				produitListe.Id = detailView.ProduitId;
			}
			detailView.ProduitKey = EntityKey.Create(produitListe);
		}
		#endregion

		#region Entity Properties
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? DepotId
		{
			get { return GetValue<Guid?>(DepotIdProperty); }
			set { SetValue<Guid?>(DepotIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? LotId
		{
			get { return GetValue<Guid?>(LotIdProperty); }
			set { SetValue<Guid?>(LotIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ProduitId
		{
			get { return GetValue<Guid>(ProduitIdProperty); }
			set { SetValue<Guid>(ProduitIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public double? PMPADetail
		{
			get { return GetValue<double?>(PMPADetailProperty); }
			set { SetValue<double?>(PMPADetailProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Quantite
		{
			get { return GetValue<decimal?>(QuantiteProperty); }
			set { SetValue<decimal?>(QuantiteProperty, value); }
		}
		#endregion
	}
}
