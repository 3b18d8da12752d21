namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Linq;
   using System.Text;
   using System.Windows;
   using System.Reflection;
   using Lanlavik.Windows;
   using Lanlavik.Windows.Data;
   using Lanlavik.Windows.Data.PropertyDescription;
   using Lanlavik.Resources;
   using Lanlavik.Data;
   using Lanlavik.Windows.UserControls;
   using Lanlavik.Windows.PictureManager;
   using Lanlavik.Windows.DialogBoxs;
   using Lanlavik.Windows.Controls;
   using Lanlavik.Windows.Lookups;
   using Lanlavik.Common.UI;
   using Lanlavik.Services.UI;
   using Lanlavik.Security;
   using Lanlavik.Security.Actors;
   using Lanlavik.Common.UI.Sso;
   using Lanlavik.Windows.Rights;
   using Lanlavik.GC.Common;
   using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
   using Lanlavik.GC.GestionCom.Produits.Lookup;
   using Lanlavik.GC.Common.Controls;
   using Lanlavik.GC.ComptaMat.Parametre;
   using Lanlavik.GC.ComptaMat.Parametre.Lookup;
   using Lanlavik.GC.GestionCom.Produits;
   using Lanlavik.GC.GestionCom.ProduitList;
   using Lanlavik.GC.GestionCom.Stock.Lookup;
   using Lanlavik.GC.Common.Histo.Impl;
   using Lanlavik.GC.Common.UIEntities;
   using Lanlavik.Data.Db;


   public class ReintegrationView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.Reintegration>
   {
      #region Descripteurs

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityInstanceProperty<Reintegration, ReintegrationView> ReintegrationViewInstance = new EntityInstanceProperty<Reintegration, ReintegrationView>();

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, bool?> AvecCompensationProperty = new EntityValueProperty<Reintegration, ReintegrationView, bool?>("AvecCompensation");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, string> CommentaireProperty = new EntityValueProperty<Reintegration, ReintegrationView, string>("Commentaire");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid> DepotIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid>("DepotId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, string> DetentionDroitIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, string>("DetentionDroitId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, DateTime?> DtProperty = new EntityValueProperty<Reintegration, ReintegrationView, DateTime?>("Dt");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, DateTime?> DtSystemeProperty = new EntityValueProperty<Reintegration, ReintegrationView, DateTime?>("DtSysteme");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid?> EmplacementIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid?>("EmplacementId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid> IdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid>("Id");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, DateTime?> MoisPaiementTaxeProperty = new EntityValueProperty<Reintegration, ReintegrationView, DateTime?>("MoisPaiementTaxe");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid> MvtComptaMatIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid>("MvtComptaMatId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid> MvtStockIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid>("MvtStockId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, int?> NrPieceProperty = new EntityValueProperty<Reintegration, ReintegrationView, int?>("NrPiece");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, string> ObservationsProperty = new EntityValueProperty<Reintegration, ReintegrationView, string>("Observations");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, bool?> PreleveEnAcquitteProperty = new EntityValueProperty<Reintegration, ReintegrationView, bool?>("PreleveEnAcquitte");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityValueProperty<Reintegration, ReintegrationView, Guid> SocieteIdProperty = new EntityValueProperty<Reintegration, ReintegrationView, Guid>("SocieteId");

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public static readonly EntityListProperty<Reintegration, ReintegrationView, ReintegrationDetail, ReintegrationDetailView> DetailsProperty = new EntityListProperty<Reintegration, ReintegrationView, ReintegrationDetail, ReintegrationDetailView>("Details");

      static ReintegrationView()
      {
         DepotIdProperty.Changed += DepotIdProperty_Changed;
         DetentionDroitIdProperty.IsNullable = false;
      }

      #endregion Descripteurs

      #region Properties

      public Lanlavik.GC.ComptaMat.Parametre.EntrFisc EntrFisc
      {
         get
         {
			Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = null;
			Lanlavik.Data.BusinessResult result;
			DepotSociete depotSoc = this.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(this.SocieteId, this.DepotId, out result);
			if( CheckBusinessResult(result) && depotSoc != null && !depotSoc.EntrFiscId.IsNullOrEmpty() && depotSoc.EntrFiscId.HasValue)
			{
				entrFisc = this.ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(depotSoc.EntrFiscId.Value, out result);
				CheckBusinessResult(result);
			}
			return entrFisc;
         }
      }

	  /// <summary>
      /// Permet de remplacer un type de droit avec des droits spécifiques pour l'écran de d'integration suivant l'état comptable en cours
      /// </summary>
	  [Lanlavik.Data.DependOn("SocieteId")]
      [Lanlavik.Data.DependOn("DepotId")]
	  public Lanlavik.Rights.RightType EstCRDTiersRightType
	  {
		get
		{
			return RightTypeHelper.GetMoreRestritive(
					RightTypeHelper.VisibilityToRightType(Lanlavik.GC.ComptaMat.VisibiliteComptaMatUIService.DonnerVisibiliter(Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum.ComptaTiersCRD).Visible),
					RightTypeHelper.VisibilityToRightType(BoolToVisibility(EntrFisc != null && EntrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Aucun))
				);
		}
	  }
	
      public Lanlavik.GC.ComptaMat.Parametre.ParametreComptaMatDataProvider ParametreComptaMatDataProvider
		{
			get { return this.Module.InstanceFor<ParametreComptaMatDataProvider>(); }
		}

		/// <summary>
        /// Affichage des éléments qui concernent la "prise en charge" des détentions de droits (paiement, etc.)
        /// </summary>
		[Lanlavik.Data.DependOn("DepotId")]
		[Lanlavik.Data.DependOn("DetentionDroitId")]
        [Lanlavik.Data.DependOn("SocieteId")]
		public Visibility PreleverStockAcqVisibilite
		{
			get
			{
				return (EstGestionDetentionDroit() && string.Equals(this.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
					? Visibility.Visible
					: Visibility.Collapsed;
			}
		}

		/// <summary>
        /// Affichage des observations lorsque la compensation est à oui
        /// </summary>
		[Lanlavik.Data.DependOn("AvecCompensation")]
		public Visibility ObservationsVisibilite
		{
			get
			{
				return this.AvecCompensation.HasValue &&this.AvecCompensation.Value
					? Visibility.Visible
					: Visibility.Collapsed;
			}
		}

		/// <summary>
        /// Retourne Vrai si on est en RCA/A
        /// </summary>
		public static bool EstRCAA
		{
			get { return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif; }
		}

		/// <summary>
        /// Retourne Vrai si on est en RC ou RCA/A
        /// </summary>
		public static bool EstRCA
		{
			get { return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif; }
		}

		/// <summary>
			/// LibelleGroupBoxDetails
			/// </summary>
			[Lanlavik.Data.DependOn("PreleveEnAcquitte")]
			[Lanlavik.Data.DependOn("DetentionDroitId")]
			public string LibelleGroupBoxDetails
			{
				get
				{
					string libelle = string.Empty;
					if (this.PreleveEnAcquitte.HasValue && this.PreleveEnAcquitte == true)
					{
						libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.DetailsSorties");
					}
					else
					{
						libelle = string.Equals(this.DetentionDroitId, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase)
						? ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.DetailsEntrees")
						: ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.DetailsEntreesAcq");
					}
					return libelle;
				}
			}

			/// <summary>
			/// LibellePreleveStockAcqVisibilite
			/// </summary>
			[Lanlavik.Data.DependOn("PreleveEnAcquitte")]
			public Visibility LibellePreleveStockAcqVisibilite
			{
				get { return this.PreleveEnAcquitte.HasValue && this.PreleveEnAcquitte == true ? Visibility.Visible : Visibility.Collapsed; }
			}

			/// <summary>
			/// LibelleColonneQuantite
			/// </summary>
			[Lanlavik.Data.DependOn("PreleveEnAcquitte")]
			public string LibelleColonneQuantite
			{
				get
				{
				return PreleveEnAcquitte.HasValue && PreleveEnAcquitte.Value == true
					   ? ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.QteSortie")
					   : ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.QteEntree");
				}
			}

      #endregion Properties

      #region Propriétés de l'entité

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public bool? AvecCompensation
      {
         get { return this.GetValue<bool?>(AvecCompensationProperty); }
         set { this.SetValue<bool?>(AvecCompensationProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public string Commentaire
      {
         get { return this.GetValue<string>(CommentaireProperty); }
         set { this.SetValue<string>(CommentaireProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid DepotId
      {
         get { return this.GetValue<Guid>(DepotIdProperty); }
         set { this.SetValue<Guid>(DepotIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public string DetentionDroitId
      {
         get { return this.GetValue<string>(DetentionDroitIdProperty); }
         set { this.SetValue<string>(DetentionDroitIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public DateTime? Dt
      {
         get { return this.GetValue<DateTime?>(DtProperty); }
         set { this.SetValue<DateTime?>(DtProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public DateTime? DtSysteme
      {
         get { return this.GetValue<DateTime?>(DtSystemeProperty); }
         set { this.SetValue<DateTime?>(DtSystemeProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid? EmplacementId
      {
         get { return this.GetValue<Guid?>(EmplacementIdProperty); }
         set { this.SetValue<Guid?>(EmplacementIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid Id
      {
         get { return this.GetValue<Guid>(IdProperty); }
         set { this.SetValue<Guid>(IdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public DateTime? MoisPaiementTaxe
      {
         get { return this.GetValue<DateTime?>(MoisPaiementTaxeProperty); }
         set { this.SetValue<DateTime?>(MoisPaiementTaxeProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid MvtComptaMatId
      {
         get { return this.GetValue<Guid>(MvtComptaMatIdProperty); }
         set { this.SetValue<Guid>(MvtComptaMatIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid MvtStockId
      {
         get { return this.GetValue<Guid>(MvtStockIdProperty); }
         set { this.SetValue<Guid>(MvtStockIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public int? NrPiece
      {
         get { return this.GetValue<int?>(NrPieceProperty); }
         set { this.SetValue<int?>(NrPieceProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public string Observations
      {
         get { return this.GetValue<string>(ObservationsProperty); }
         set { this.SetValue<string>(ObservationsProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public bool? PreleveEnAcquitte
      {
         get { return this.GetValue<bool?>(PreleveEnAcquitteProperty); }
         set { this.SetValue<bool?>(PreleveEnAcquitteProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Guid SocieteId
      {
         get { return this.GetValue<Guid>(SocieteIdProperty); }
         set { this.SetValue<Guid>(SocieteIdProperty, value); }
      }

      [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
      public Lanlavik.Windows.Data.ListView<ReintegrationDetailView> Details
      {
         get { return this.GetValue<Lanlavik.Windows.Data.ListView<ReintegrationDetailView>>(DetailsProperty); }
      }

      #endregion Propriétés de l'entité


         public ReintegrationView()
         {
            ObservationsProperty.MaxLength = 250;

            ReintegrationViewInstance.SetDefaultValues += ReintegrationViewInstance_SetDefaultValues;
			Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule.LookupEvents[ReintegrationDetailView.DepotIdProperty].Initialize += ReintegrationView_Initialize;
			ReintegrationDetailView.ReintegrationDetailViewInstance.SetDefaultValues += this.ReintegrationDetailViewInstance_SetDefaultValues;
			ReintegrationDetailView.ReintegrationDetailViewInstance.Initialized += this.ReintegrationDetailViewInstance_Initialized;
			ReintegrationDetailView.ReintegrationDetailViewInstance.Validating += this.ReintegrationDetailViewInstance_Validating;
			ReintegrationViewInstance.Validating += this.ReintegrationViewInstance_Validating;
			DetentionDroitIdProperty.Changing += this.DetentionDroitIdProperty_Changing;
			ReintegrationDetailView.DepotIdProperty.Changing += this.ReintegrationDetailDepotIdProperty_Changing;
			
			StockProduitView.EtatFiscalIdProperty.Changing += this.StockProduitViewEtatFiscalIdProperty_Changing;
			StockProduitView.CondiIdProperty.Changing += this.StockProduitViewCondiIdProperty_Changing;
			StockProduitView.IdProperty.Changed += this.ProduitIdProperty_Changed;
			
            DetentionDroitIdProperty.Changed += this.DetentionDroitIdProperty_Changed;
            PreleveEnAcquitteProperty.Changed += this.PreleveEnAcquitteProperty_Changed;
			Lanlavik.GC.GestionCom.Produits.Lookup.LotDateTirageLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += ReintegrationView_InitializeLookupLotDateTirage;
			Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += ReintegrationView_Initialize;
         }


      #region ReintegrationDetailView

		/// <summary>
        /// ReintegrationDetailViewInstance_Initialized
        /// </summary>
        private void ReintegrationDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            e.EntityView.PreleveSurAcquitteDetail = this.PreleveEnAcquitte == true;
        }

		/// <summary>
        /// PreleveEnAcquitteProperty_Changed
        /// </summary>
        private void PreleveEnAcquitteProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, bool?> e)
        {
            foreach(ReintegrationDetailView detailView in this.Details)
            {
                if (detailView.PreleveSurAcquitteDetail != (e.CurrentValue == true))
                {
                    detailView.PreleveSurAcquitteDetail = (e.CurrentValue == true);
                }
            }
        }

		/// <summary>
        /// StockProduitViewCondiIdProperty_Changing
        /// </summary>
        private void StockProduitViewCondiIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if (!e.ProposedValue.IsNullOrEmpty())
            {
                CheckBusinessResult(
                    ReintegrationRules.EstConditionnementValide(
                    e.ProposedValue,
                    this.DetentionDroitId,
                    this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().ConditionnementUIService.DonnerElement)
                    );
            }
        }

        /// <summary>
        /// StockProduitViewEtatFiscalIdProperty_Changing
        /// </summary>
        private void StockProduitViewEtatFiscalIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, string> e)
        {
            if (!string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                this.CheckBusinessResult(ReintegrationRules.EstEtatFiscalValide(e.ProposedValue, this.DetentionDroitId));
            }
        }
		
		/// <summary>
            /// DetentionDroitIdProperty_Changing
            /// </summary>
            private void DetentionDroitIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Reintegration, ReintegrationView, string> e)
            {
                BusinessResult result = ReintegrationRules.EstChangementDetentionDroitPossible(
                    e.EntityView.UpdatingEntity);

                e.BusinessResult.Merge(result);
                if (!result.IsSuccess)
                {
                    e.CancelValue = true;
                    Lanlavik.Windows.DialogBox.Error(result.GetAllViolationMessages());
                }
            }

		 /// <summary>
        /// DepotIdProperty_Changed
        /// </summary>
        private static void DepotIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, Guid> e)
        {
		    e.EntityView.PreleveEnAcquitte = false;
   	    }

		/// <summary>
        ///   Contrôle la date de saisie que celle-ci ne soit pas hors campagne
        /// </summary>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Reintegration, ReintegrationView> e)
        {
			if (this.Dt.HasValue)
			{
				List<Guid> lstDepots = new List<Guid>();
				lstDepots.Add(this.DepotId);
				for (int i = 0; i < this.Details.Count; i++)
				{
					if (!lstDepots.Contains(this.Details[i].DepotId))
					{
						lstDepots.Add(this.Details[i].DepotId);
					}
				}

				BusinessResult<bool> result = ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, lstDepots, this.Dt.Value);
				e.BusinessResult.Merge(result);
				if (e.BusinessResult.IsSuccess == true && result.Value == false)
				{
					Lanlavik.GC.GestionCom.Stock.Reintegration reintegration = e.EntityView.Entity;
					e.BusinessResult.AddError<System.DateTime>(() => reintegration.Dt, Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
				}

				if (e.BusinessResult.IsSuccess == true)
				{
					bool isExiste;
					DateTime drmEncours;
					BusinessResult<bool> result2 = ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, lstDepots, this.Dt.Value, out isExiste, out drmEncours);
					e.BusinessResult.Merge(result2);
					if (e.BusinessResult.IsSuccess == true && result2.Value == false)
					{
						Lanlavik.GC.GestionCom.Stock.Reintegration reintegration = e.EntityView.Entity;
						if(isExiste)
						{
							if(Lanlavik.Windows.DialogBox.ShowMessage(
									Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
									drmEncours.ToString("MM/yyyy",System.Globalization.CultureInfo.CurrentCulture),
									this.Dt.Value.ToShortDateString()),
									System.Windows.MessageBoxButton.YesNo
									) != System.Windows.MessageBoxResult.Yes)
							{
								e.BusinessResult.AddError(() => reintegration.Dt, Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
							else
							{
								e.BusinessResult.AddWarning(() => reintegration.Dt, Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
							}
						}
					}
				}
			}
        }

		/// <summary>
        /// ReintegrationViewInstance_Validating
        /// </summary>
        private void ReintegrationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Reintegration, ReintegrationView> e)
        {
			if (e.EntityView != this)
				return;
			ControlerDateSaisieCampagneEtDrm(e);
			Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFiscCourant = this.EntrFisc;
			Lanlavik.GC.ComptaMat.Declarations.DRM drmPrecedent = null;
			BusinessResult result = null;
			if (entrFiscCourant != null)
			{
				drmPrecedent = ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IDRMService>.Instance.ChargerDernier(entrFiscCourant.Id, out result);
			}
            if (CheckBusinessResult(result))
            {
				DateTime? minDate = null;
				if(drmPrecedent != null)
				{
					minDate = drmPrecedent.MoisDeclaration.AddMonths(1);
				}
                e.BusinessResult.Merge(ReintegrationRules.ControlerReintegration(e.EntityView.UpdatingEntity, minDate));
            }
        }

		/// <summary>
        /// ReintegrationDetailViewInstance_Validating
        /// </summary>
        private void ReintegrationDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            if (e.EntityView.ParentView != this)
                return;
            e.BusinessResult.Merge(
                ReintegrationRules.ControlerReintegrationDetail(
					e.EntityView.UpdatingEntity,
					this.UpdatingEntity,
					this.EstPaiementApp(e.EntityView.CapsuleId),
					this.EstGestionDetentionDroit(),
					this.EstEntrFiscHomogene(e.EntityView.DepotId),
					e.EntityView.Produit?.VinAlcUtilise,
					EstRCAA,
					EntrFisc));
        }

		/// <summary>
        /// Retourne True si les deux dépots appartiennent à la même entreprise fiscale active
        /// </summary>
		/// <param name="depotReintegrationDetailId">Id du dépot au détail</param>
        private bool EstEntrFiscHomogene(System.Guid depotReintegrationDetailId)
        {
            bool isEntrFiscHomogene = false;

            // Si le dépôt choisi est le même que le depot courant on retourne directement oui
            if (this.DepotId.IsEqual(depotReintegrationDetailId))
            {
                return true;
            }

            // Recherche de l'entreprise fiscale du dépot source
            BusinessResult<Depot> resultDepotReintegration = this.Module.InstanceFor<DepotUIService>().DonnerElement(this.DepotId);
            if (this.CheckBusinessResult(resultDepotReintegration) && resultDepotReintegration.Value != null)
            {
                Guid? entrFiscIdReintegration = resultDepotReintegration.Value.DepotsSocietes.Where(depotSociete => !depotSociete.EntrFiscId.IsNullOrEmpty()).Select(depotSociete => depotSociete.EntrFiscId).FirstOrDefault();
                if (entrFiscIdReintegration.HasValue)
                {
                    // Recherche de l'entreprise fiscale du dépot de destination
                    BusinessResult<Depot> resultDepotReintegrationDetail = this.Module.InstanceFor<DepotUIService>().DonnerElement(depotReintegrationDetailId);

                    if (this.CheckBusinessResult(resultDepotReintegrationDetail) && resultDepotReintegrationDetail.Value != null)
                    {
                        Guid? entrFiscIdDepotDestination = resultDepotReintegrationDetail.Value.DepotsSocietes.Where(depotSociete => !depotSociete.EntrFiscId.IsNullOrEmpty()).Select(depotSociete => depotSociete.EntrFiscId).FirstOrDefault();
                        isEntrFiscHomogene = entrFiscIdDepotDestination.HasValue && entrFiscIdReintegration.IsEqual(entrFiscIdDepotDestination);
                    }
                }
            }
            return isEntrFiscHomogene;
        }



		/// <summary>
        /// Retour True si le tiers est tiers payeur activé en capsule
        /// </summary>
		/// <param name="capsuleId">Identifiant de la capsule au détail</param>
        private bool EstPaiementApp(Guid? capsuleId)
        {
            bool paiementApp = false;

			if(capsuleId.HasValue && !capsuleId.Value.IsNullOrEmpty())
			{
				BusinessResult<Lanlavik.GC.GestionCom.Produits.Capsule> result = this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService>().DonnerElement(capsuleId.Value);
				if(this.CheckBusinessResult(result) && result.Value != null)
				{
					Lanlavik.GC.ComptaMat.Parametre.EntrFisc entreprise = this.EntrFisc;
					if( entreprise != null )
					{
						if(result.Value.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Perso)
						{
							paiementApp = entreprise.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.TiersPayeur;
						}
						else if(result.Value.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Banale)
						{
							paiementApp = entreprise.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.TiersPayeur;
						}
					}
				}
			}
            return paiementApp;
        }

        #endregion ReintegrationDetailView

		private void ReintegrationView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter> e)
		{
			Lanlavik.GC.GestionCom.Produits.ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
			e.Params.DepotId = this.DepotId;
			e.Params.SocieteId = this.SocieteId;
			e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Sortie;
			e.Params.FiltreFamille  = ProduitListeCst.FiltreFamille.AFamille;
		}

      /// <summary>
        /// ReintegrationView_InitializeLookupLotDateTirage
        /// </summary>
        private void ReintegrationView_InitializeLookupLotDateTirage(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.LotListeFilter> e)
        {
			e.Params.SocieteId = this.SocieteId;
        }

		private Lanlavik.GC.Common.InfosDomaine InfosDomaine
		{
			get
			{
			   Lanlavik.Data.BusinessResult result;
			   Lanlavik.GC.Common.InfosDomaine infosDomaine = this.Module.InstanceFor<Lanlavik.GC.Common.CommonDataProvider>().InfosDomaineUIService.DonnerElement(out result);
			   CheckBusinessResult(result);
			   return infosDomaine;
			}
		}
		
		/// <summary>
        /// DetentionDroitIdProperty_Changed
        /// </summary>
        private void DetentionDroitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, string> e)
        {
            if (string.Equals(e.CurrentValue, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                // Pas de tiers payeur CRD + compensation possible => Forcer à Faux si acquitté
                this.PreleveEnAcquitte = false;
                this.MoisPaiementTaxe = null;
                this.AvecCompensation = false;
            }
        }
	  
	  /// <summary>
        /// ProduitIdProperty_Changed
        /// </summary>
        private void ProduitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            if(this.Module != null && !e.CurrentValue.IsNullOrEmpty())
            {
                // initialisation valeur par défaut par rapport à si le produit est commercialisable
                BusinessResult<Lanlavik.GC.GestionCom.Produits.Produit> result = this.Module.InstanceFor<ProduitUIService>().DonnerElement(e.CurrentValue);
                if (CheckBusinessResult(result) && result.Value != null)
                {
                    if (string.Equals(result.Value.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal))
					{
						if (Lanlavik.GC.GestionCom.VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.GestionEtatFiscalCsg).Visible)
						{
							if(this.AvecCompensation.HasValue && this.AvecCompensation.Value)
							{
								 e.EntityView.EtatFiscalId = EtatFiscalLogeCode.SousCRD;
							}
							else
							{
								e.EntityView.EtatFiscalId = EtatFiscalLogeCode.Neutre;
							}
						}
						else
						{
							e.EntityView.EtatFiscalId = EtatFiscalLogeCode.Aucun;
						}
					}	
                    else
                    {
                        e.EntityView.EtatFiscalId = EtatFiscalLogeCode.Aucun;
                    }
                }
            }
        }

		/// <summary>
        /// ReintegrationDetailDepotIdProperty_Changing
        /// </summary>
        private void ReintegrationDetailDepotIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<ReintegrationDetail, ReintegrationDetailView, Guid> e)
        {
			//Vérification de l'entreprise fiscale du dépôt source équivalente à celle du dépôt destination
            BusinessResult result;
            DepotSociete depotSocieteOrigine = this.Module.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(this.SocieteId, this.DepotId, out result);
            if (this.CheckBusinessResult(result) && depotSocieteOrigine != null)
            {
                DepotSociete depotSocieteDestination = this.Module.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(this.SocieteId, e.ProposedValue, out result);
                e.BusinessResult.Merge(result);
                if(e.BusinessResult.IsSuccess == true && !Lanlavik.GuidHelper.IsEqual(depotSocieteOrigine.EntrFiscId, depotSocieteDestination?.EntrFiscId))
                {
                    e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Reintegration.EntrFiscDifferent, BusinessErrorResGestionCom.Reintegration.EntrFiscDifferent);
                }
            }
        }

		/// <summary>
        /// ReintegrationView_Initialize
        /// </summary>
        private void ReintegrationView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter> e)
        {
			e.Params.SocieteId = this.SocieteId;
			e.Params.Mode = CommonCst.ModeSocieDepotEmpltEnum.DepotPourSocieteComptePub;
			e.Params.LstSocietesId.Add(this.SocieteId);
        }

       /// <summary>
        /// ReintegrationViewInstance_SetDefaultValues
        /// </summary>
        private void ReintegrationViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Reintegration, ReintegrationView> e)
        {
			e.NewEntity.Dt = Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail;
			e.NewEntity.SocieteId = this.InfosDomaine.SocieteId;
			e.NewEntity.DepotId = this.InfosDomaine.DepotId;
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.DtSysteme = System.DateTime.Now;
            e.NewEntity.DetentionDroitId = DetentionDroitCode.Suspendu;
        }

		/// <summary>
        /// ReintegrationDetailViewInstance_SetDefaultValues
        /// </summary>
        private void ReintegrationDetailViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<ReintegrationDetail, ReintegrationDetailView> e)
        {
            e.NewEntity.DepotId = this.DepotId;
			e.NewEntity.SocieteId = this.SocieteId;
            e.NewEntity.EmplacementId = this.EmplacementId;
		    if (e.NewEntity.Produit != null)
        	{
        		e.NewEntity.Produit.EtatFiscalId = string.Equals(this.DetentionDroitId, DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase) ?
                                                    EtatFiscalLogeCode.SousCRD : EtatFiscalLogeCode.Aucun;
        	}
        }

		#region Indicateur III (DRM)

		private bool EstGestionDetentionDroit()
		{
			bool estGestion = false;
			Lanlavik.GC.ComptaMat.Parametre.EntrFisc entrFisc = this.EntrFisc;
			if (entrFisc != null)
			{
				estGestion = entrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Aucun ||
								entrFisc.ModePaieCapsPerso == ParametreCst.ModePaieCapsEnum.TiersPayeur ||
								entrFisc.ModePaieCapsBanal == ParametreCst.ModePaieCapsEnum.TiersPayeur;
				if (!estGestion)
				{
					// Recherche si Categorie (vin alcool) avec paiement par mise à la consommation
					BusinessResult<IEnumerable<Lanlavik.GC.ComptaMat.Parametre.VinAlc>> result = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerListe();
					if (CheckBusinessResult(result) && !result.Value.IsNullOrEmpty())
					{
						estGestion = Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstPaiementMiseBt(result.Value.ToList());
					}
				}
			}
			return estGestion;
		}
		#endregion

	
   } //Fin de la classe Entité ReintegrationView

} //Fin du namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration
