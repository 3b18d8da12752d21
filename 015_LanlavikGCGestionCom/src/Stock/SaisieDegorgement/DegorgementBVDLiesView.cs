namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.GC.GestionCom.Stock;
	using Lanlavik.GC.GestionCom.Stock.Lookup;
	using Lanlavik.GC.Cuverie.Inventaire;
	using Lanlavik.GC.Cuverie.Inventaire.Lookup;
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.GC.GestionCom.Produits;
	using Lanlavik.GC.Common;
	using Lanlavik.Data;

	public class DegorgementBVDLiesView : EntityViewBase<DegorgementBVDLies>
	{
		private bool _estEnCoursModificationIdentifiantProduit;
		public static readonly ViewValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, EntityKey> ProduitKeyProperty = new ViewValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, EntityKey>("ProduitKey", ViewPropertyOptions.IsEntity);
		public static readonly ViewBase<DegorgementBVDLies>.ViewValueProperty<DegorgementBVDLiesView, decimal> PourcentageVolumeManipuleProperty = new ViewBase<DegorgementBVDLies>.ViewValueProperty<DegorgementBVDLiesView, decimal>("PourcentageVolumeManipule");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DegorgementBVDLies, DegorgementBVDLiesView> DegorgementBVDLiesViewInstance = new EntityInstanceProperty<DegorgementBVDLies, DegorgementBVDLiesView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid> IdProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid> DegorgementIdProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid>("DegorgementId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid> DepotIdProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid>("DepotId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid?> ContenantIdProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid?>("ContenantId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, decimal?> VolumeProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, decimal?>("Volume");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid> ProduitIdProperty = new EntityValueProperty<DegorgementBVDLies, DegorgementBVDLiesView, Guid>("ProduitId");

		static DegorgementBVDLiesView()
		{
			ListeContenantsLookupModule.LookupEvents[ContenantIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI>>(DegorgementBVDLiesView_Initialize_Lookup_Contenants);
			VolumeProperty.FixedDecimal = true;
			VolumeProperty.FixedInteger = true;
			VolumeProperty.FormatText = "##0.######";
			VolumeProperty.MinValue = 0;
			PourcentageVolumeManipuleProperty.FixedDecimal = true;
			PourcentageVolumeManipuleProperty.FixedInteger = true;
			PourcentageVolumeManipuleProperty.FormatText = "##0.##";
			PourcentageVolumeManipuleProperty.MinValue = 0;
		}

		public DegorgementBVDLiesView()
		{
			DegorgementBVDLiesViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DegorgementBVDLies, DegorgementBVDLiesView>>(this.DegorgementBVDLiesViewInstance_SetDefaultValues);
			DegorgementBVDLiesViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView>>(this.DegorgementBVDLiesViewInstance_Initialized);
			DegorgementBVDLiesViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<DegorgementBVDLies, DegorgementBVDLiesView>>(this.DegorgementBVDLiesViewInstance_Validating);
			ProduitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, Guid>>(this.ProduitIdProperty_Changed);
			ProduitKeyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, EntityKey>>(this.ProduitKeyProperty_Changed);
			DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>(this.DegorgementBVDLiesView_Initialize);
		}

		/// <summary>
		/// Initialise le lookup des dépôts
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DegorgementBVDLiesView_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter> e)
		{
			e.Params.LstDepotsIdAAfficher.Clear();

			BusinessResult result;
			var depotSociete = this.Module.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(((DegorgementView)this.ParentView).SocieteId, ((DegorgementView)this.ParentView).DepotId, out result);

			if (this.CheckBusinessResult(result) && depotSociete != null)
			{
				var businessResult = this.Module.InstanceFor<DepotSocieteUIService>().DonnerListe();
				if (this.CheckBusinessResult(businessResult))
				{
					foreach (var depotSocieteService in businessResult.Value)
					{
						if(GuidHelper.IsEqual(depotSocieteService.EntrFiscId, depotSociete.EntrFiscId))
						{
							e.Params.LstDepotsIdAAfficher.Add(depotSocieteService.DepotId);
						}
					}
				}
			}
		}

		void DegorgementBVDLiesViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DegorgementBVDLies, DegorgementBVDLiesView> e)
		{
			e.NewEntity.Volume = 0;
		}

		void DegorgementBVDLiesViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView> e)
		{
			e.EntityView.RenseignerProduitKey();
			var resultTauxReferentielBVDLies = DonnerTauxReferentielBVDLies();
			if (base.CheckBusinessResult(resultTauxReferentielBVDLies))
			{
				this.TauxReferentielBVDLies = DegorgementRules.DonnerTauxReferentielBVDLies(resultTauxReferentielBVDLies.Value.ToList(), ((DegorgementView)this.ParentView).Dt.Value);
				e.EntityView.PourcentageVolumeManipule = DegorgementRules.MettreAJourPourcentageBVDLies(e.EntityView.Volume, ((DegorgementView)this.ParentView).VolumeADegorge, this.TauxReferentielBVDLies);
			}
		}

		void DegorgementBVDLiesViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DegorgementBVDLies, DegorgementBVDLiesView> e)
		{
			e.BusinessResult.Merge(DegorgementRules.ControlerBVDLies(e.EntityView.UpdatingEntity, ((DegorgementView)e.EntityView.ParentView).TypeAddition));
		}

		private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, Guid> e)
		{
			ModifierIdentifiantProduit(RenseignerProduitKey);
		}

		private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, EntityKey> e)
		{
			ModifierIdentifiantProduit(
				() =>
				{
					if (e.CurrentValue != null)
					{
						if (!GuidHelper.IsNullOrEmpty((Guid)e.CurrentValue["Id"]))
						{
							e.EntityView.ProduitId = (Guid)e.CurrentValue["Id"];
						}
					}
					else
					{
						var produit = new ProduitListe();
						e.EntityView.ProduitKey = EntityKey.Create(produit);
						e.EntityView.ProduitId = Guid.Empty;
					}
				});
		}

		private static void DegorgementBVDLiesView_Initialize_Lookup_Contenants(object sender, InitializeLookupModuleEventArgs<ContenantListeLookupFilterUI> e)
		{
			e.Params.ContenantFiltre.TypeContenantBarrique = false;
			e.Params.ContenantFiltre.TypeContenantBarriqueDisponible = false;
			e.Params.ContenantFiltre.TypeContenantBarriqueVPD = false;
			e.Params.ContenantFiltre.TypeContenantGroupe = false;
			e.Params.ContenantFiltre.TypeContenantGroupeDisponible = false;
			e.Params.ContenantFiltre.TypeContenantGroupeVPD = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteille = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
			e.Params.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
			e.Params.ContenantFiltre.EntreprisesDisponible = false;
			e.Params.ContenantFiltre.LieuxDisponible = false;
		}

		private void ModifierIdentifiantProduit(Action action)
		{
			if (_estEnCoursModificationIdentifiantProduit) return;
			try
			{
				_estEnCoursModificationIdentifiantProduit = true;
				action();
			}
			finally
			{
				_estEnCoursModificationIdentifiantProduit = false;
			}
		}

		private void RenseignerProduitKey()
		{
			ProduitListe produit = new ProduitListe();
			if (!GuidHelper.IsNullOrEmpty(this.ProduitId))
			{
				produit.Id = this.ProduitId;
				produit.ProduitInfosListe = new ProduitInfosListe();
			}
			this.ProduitKey = EntityKey.Create(produit);
		}

		/// <summary>
		/// Taux de référence des BVD lies
		/// </summary>
		private BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>> DonnerTauxReferentielBVDLies()
		{
			return this.Module.InstanceFor<TauxReferentielBVDLiesDegorgementUIService>().DonnerListe();
		}

		public EntityKey ProduitKey
		{
			get
			{
				return this.GetValue<EntityKey>(ProduitKeyProperty);
			}
			set
			{
				this.SetValue<EntityKey>(ProduitKeyProperty, value);
			}
		}

		[DependOn("ProduitId")] 
		public Lanlavik.GC.GestionCom.Produits.Produit ProduitUtilise
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(this.ProduitId))
				{
					BusinessResult result;
					var produit = this.Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(this.ProduitId, out result);
					base.ThrowBusinessResult(result);
					return produit;
				}
				else
				{
					return null;
				}
			}
		}

		public decimal PourcentageVolumeManipule
		{
			get
			{
				return this.GetValue<decimal>(PourcentageVolumeManipuleProperty);
			}
			set
			{
				this.SetValue<decimal>(PourcentageVolumeManipuleProperty, value);
			}
		}

		public decimal TauxReferentielBVDLies { get; set; }

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return this.GetValue<Guid>(IdProperty);
			}
			set
			{
				this.SetValue<Guid>(IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DegorgementId
		{
			get
			{
				return this.GetValue<Guid>(DegorgementIdProperty);
			}
			set
			{
				this.SetValue<Guid>(DegorgementIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid DepotId
		{
			get
			{
				return this.GetValue<Guid>(DepotIdProperty);
			}
			set
			{
				this.SetValue<Guid>(DepotIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid? ContenantId
		{
			get
			{
				return this.GetValue<Guid?>(ContenantIdProperty);
			}
			set
			{
				this.SetValue<Guid?>(ContenantIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? Volume
		{
			get
			{
				return this.GetValue<decimal?>(VolumeProperty);
			}
			set
			{
				this.SetValue<decimal?>(VolumeProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid ProduitId
		{
			get
			{
				return this.GetValue<Guid>(ProduitIdProperty);
			}
			set
			{
				this.SetValue<Guid>(ProduitIdProperty, value);
			}
		}
	}
}
