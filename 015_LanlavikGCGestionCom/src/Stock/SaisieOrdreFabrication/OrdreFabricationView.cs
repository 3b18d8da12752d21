namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.GC.GestionCom.Produits.Lookup;
    using Lanlavik.GC.ComptaMat.UI;
    using Lanlavik.GC.GestionCom.Balance;
    using Lanlavik.GC.GestionCom.Lookup;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Rights;
    using System.Windows;
    using System.Globalization;
    using System.ServiceModel;
    using Lanlavik.GC.GestionCom.UI;
    using Lanlavik.Windows.Prototype.CFGIP;
    
    public class OrdreFabricationView : EntityViewBase<OrdreFabrication>
    {
        public static readonly ViewValueProperty<OrdreFabricationView, int> NombreCartonsProperty = 
            new ViewValueProperty<OrdreFabricationView, int>("NombreCartons", ViewPropertyOptions.Transient);
        public static readonly ViewValueProperty<OrdreFabricationView, EntityKey> ProduitEntityKeyProperty =
            new ViewValueProperty<OrdreFabricationView, EntityKey>("ProduitEntityKey");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabrication, OrdreFabricationView> OrdreFabricationViewInstance =
            new EntityInstanceProperty<OrdreFabrication, OrdreFabricationView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> ClientIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("ClientId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid> CollaborateursProperty =
            new EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid>("Collaborateurs");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> ConditionnementIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("ConditionnementId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> CuveeIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("CuveeId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> DepotIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("DepotId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, DateTime?> DtProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, DateTime?>("Dt");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> EmballageIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("EmballageId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> EmplacementIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("EmplacementId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, bool?> EstTermineProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, bool?>("EstTermine");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, StockCst.EtatOrdreFabrication> EtatProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, StockCst.EtatOrdreFabrication>("Etat");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid> HabillagesProperty =
            new EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid>("Habillages");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> IdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> LotIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("LotId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> MillesimeIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("MillesimeId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid> MisesBtProperty =
            new EntityListPrimitiveProperty<OrdreFabrication, OrdreFabricationView, Guid>("MisesBt");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<OrdreFabrication, OrdreFabricationView, MvtStockInstruction, MvtStockInstructionView> MvtStockInstructionProperty =
            new EntityReferenceProperty<OrdreFabrication, OrdreFabricationView, MvtStockInstruction, MvtStockInstructionView>("MvtStockInstruction");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?> NomenclatureIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid?>("NomenclatureId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, string> NrOrdreProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, string>("NrOrdre");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, string> ObservationsProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, string>("Observations");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> ProduitIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("ProduitId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, int?> QtAFabriquerProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, int?>("QtAFabriquer");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, int?> QtFabriqueeProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, int?>("QtFabriquee");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid> SocieteIdProperty =
            new EntityValueProperty<OrdreFabrication, OrdreFabricationView, Guid>("SocieteId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<OrdreFabrication, OrdreFabricationView, OrdreFabricationCommentaire, OrdreFabricationCommentaireView> CommentairesProperty =
            new EntityReferenceProperty<OrdreFabrication, OrdreFabricationView, OrdreFabricationCommentaire, OrdreFabricationCommentaireView>("Commentaires");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<OrdreFabrication, OrdreFabricationView, OrdreFabricationFourniture, OrdreFabricationFournitureView> FournituresProperty =
            new EntityListProperty<OrdreFabrication, OrdreFabricationView, OrdreFabricationFourniture, OrdreFabricationFournitureView>("Fournitures");

        private Guid? _nomencVisibiliteProduit = null;
        private bool _nomencReadOnly = false;
        private bool _nomencClientReadOnly = false;

        static OrdreFabricationView()
        {
            NrOrdreProperty.MaxLength = 20;
            ObservationsProperty.MaxLength = 1000;
        }

        public OrdreFabricationView()
        {
            this.IsSelectLookupProduit = false;
            this.EstEnReCalculQtFabNbCartons = false;
            ProduitIdProperty.Changed += ProduitIdProperty_Changed;
            QtAFabriquerProperty.Changed += QtAFabriquerProperty_Changed;
            ConditionnementIdProperty.Changed += ConditionnementIdProperty_Changed;
            SocieteIdProperty.Changed += SocieteIdProperty_Changed;
            DepotIdProperty.Changed += DepotIdProperty_Changed;
            NomenclatureIdProperty.Changed += NomenclatureIdProperty_Changed;
            ClientIdProperty.Changed += ClientIdProperty_Changed;
            EmballageIdProperty.Changed += EmballageIdProperty_Changed;
            NombreCartonsProperty.Changed += NombreCartonsProperty_Changed;
            ProduitEntityKeyProperty.Changed += ProduitEntityKeyProperty_Changed;
            EstTermineProperty.Changed += EstTermineProperty_Changed;

            // rellie au lookup nomenclature
            NomencInteropLookupModule.LookupEvents[NomenclatureIdProperty].Initialize += NomencLookup_Initialize;

            OrdreFabricationViewInstance.Initialized += OrdreFabricationViewInstance_Initialized;
            OrdreFabricationViewInstance.SetDefaultValues += OrdreFabricationViewInstance_SetDefaultValues;
            OrdreFabricationViewInstance.Validating += OrdreFabricationViewInstance_Validating;
            ProduitListeLookupModule.LookupEvents[ProduitEntityKeyProperty].Initialize += LookupProduit_Initialize;
        }

        private void EstTermineProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, bool?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                if (e.CurrentValue.Value && (e.EntityView.Etat != StockCst.EtatOrdreFabrication.Cloture))
                {
                    if (!e.EntityView.IsEditing)
                        e.EntityView.BeginEdit();
                    e.EntityView.Etat = StockCst.EtatOrdreFabrication.Cloture;
                }
            }
        }

        private void NomencLookup_Initialize(
            object sender, 
            InitializeLookupModuleEventArgs<NomenclatureListeLookupFilter> e)
        {
            e.Params.ProduitId = this.ProduitId;
            e.Params.TypeSortie = (ProduitCst.NomencSortie)ProduitCst.NomencSortie.Contenance;
        }
        
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<OrdreFabrication, OrdreFabricationView> e)
        {
            // Contrôle de la validité date de saisie posée vis à vis des campagnes 
            List<Guid> depotIds = new List<Guid>();
            depotIds.Add(this.DepotId);
            if (this.Dt.HasValue)
            {
                BusinessResult<bool> result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(this.SocieteId, depotIds, this.Dt.Value);
                e.BusinessResult.Merge(result);
                if (e.BusinessResult.IsSuccess && !result.Value)
                {
                    // Erreur de date de saisie hors campagnes
                    OrdreFabrication entite = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }
                if (e.BusinessResult.IsSuccess)
                {
                    bool aDeclarationCourant;
                    DateTime declarationPeriodeEncours;
                    BusinessResult<bool> result2 = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(this.SocieteId, depotIds, this.Dt.Value, out aDeclarationCourant, out declarationPeriodeEncours);
                    e.BusinessResult.Merge(result2);
                    if (e.BusinessResult.IsSuccess && !result2.Value)
                    {
                        // Erreur mouvement de stock hors DRM
                        OrdreFabrication entite = e.EntityView.Entity;
                        if (aDeclarationCourant)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM",
                                declarationPeriodeEncours.ToString("MM/yyyy", CultureInfo.CurrentCulture), this.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                // Ajout d'un avertissement
                                e.BusinessResult.AddWarning(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }
        
        private void OrdreFabricationViewInstance_Validating(
            object sender, 
            EntityInstancePropertyValidatingEventArgs<OrdreFabrication, OrdreFabricationView> e)
        {
            if (e.EntityView != this)
                return;
            ControlerDateSaisieCampagneEtDrm(e);
            // Controles bloquants
            BusinessResult<Depot> depotResult = Module.InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerElement(e.EntityView.UpdatingEntity.DepotId);
            if (CheckBusinessResult(depotResult))
            {
                CheckBusinessResult(OrdreFabricationRules.ControlerOrdreFabrication(e.EntityView.UpdatingEntity, depotResult.Value));
                this.VerificationMillesimeEtCuvee(e, e.EntityView.UpdatingEntity);
            }
        }

        private void VerificationMillesimeEtCuvee(
            EntityInstancePropertyValidatingEventArgs<OrdreFabrication, OrdreFabricationView> e,
            OrdreFabrication of)
        {
            if (of.MillesimeId.IsNullOrEmpty() || of.CuveeId.IsNullOrEmpty())
            {
                BusinessResult paramStockResult;
                ParamStock paramStock = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out paramStockResult);
                CheckBusinessResult(paramStockResult);
                if (paramStockResult.IsSuccess && paramStock != null && !paramStock.UtilArtGererStockTirBou)
                {
                    BusinessResult<Produit> produitReult = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(of.ProduitId);
                    CheckBusinessResult(produitReult);
                    if (produitReult.IsSuccess && produitReult.Value != null)
                    {
                        if (produitReult.Value.FamPdtId.HasValue)
                        {
                            BusinessResult<FamArt> familleResult = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produitReult.Value.FamPdtId.Value);
                            CheckBusinessResult(familleResult);
                            if (familleResult.IsSuccess && familleResult.Value != null)
                            {
                                if (of.MillesimeId.IsNullOrEmpty())
                                {
                                    BusinessResult<VinAlc> vinAlcResult = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(familleResult.Value.VinAlcId);
                                    if (vinAlcResult.IsSuccess && vinAlcResult.Value != null && vinAlcResult.Value.Millesime)
                                    {
                                        CheckBusinessError(() => e.EntityView.MillesimeId, BusinessErrorKindsGestionCom.OrdreFabrication.MillesimeObligatoire, BusinessErrorResGestionCom.OrdreFabrication.MillesimeObligatoire);
                                    }
                                }
                                if (of.CuveeId.IsNullOrEmpty() && familleResult.Value.StockDetailCuvee)
                                {
                                    CheckBusinessError(() => e.EntityView.CuveeId, BusinessErrorKindsCommon.ErreursCommunes.CodeObligatoire, BusinessErrorResCommon.ErreursCommunes.CodeObligatoire);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        private void ProduitIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid> e)
        {
            // récupère la nouvelle contenance dans les nomenclatures liées au produit
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                NomencConsoLigneView ligne = (this.Module as INomencConsoView).NomencConsoView.UneLigne(this.Id);
                if (ligne != null && !ProduitId.IsEqual(ligne.ProduitId))
                {
                    (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(this.Id, 
                        NomencConsoEnum.DonneeModifiee.ProduitID, null, null, null, ProduitId, null, null, null, null, null, 0 );
                }
            }

            if (!e.CurrentValue.IsNullOrEmpty())
            {
                BusinessResult<Produit> result = e.EntityView.Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(e.CurrentValue);
                CheckBusinessResult(result);
                if (result.IsSuccess && result.Value != null)
                {
                    if (!e.EntityView.IsEditing)
                        e.EntityView.BeginEdit();
                    if (result.Value.CondiProduitId.HasValue)
                    {
                        ConditionnementUIService cUIServ = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription);
                        BusinessResult<Conditionnement> condiResult
                            = cUIServ.DonnerElement(result.Value.CondiProduitId.Value);
                        CheckBusinessResult(condiResult);
                        if (condiResult.IsSuccess && condiResult.Value != null && condiResult.Value.Loge)
                        {
                            e.EntityView.ConditionnementId = result.Value.CondiProduitId.Value;
                        }
                    }
                    if (result.Value.MillesimeId.HasValue)
                    {
                        e.EntityView.MillesimeId = result.Value.MillesimeId.Value;
                    }
                    e.EntityView.CuveeId = result.Value.CuveeId;
                    e.EntityView.EmballageId = result.Value.EmballageId;
                }
            }
        }

        private void QtAFabriquerProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, int?> e)
        {
            if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
            {
                (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(
                    e.EntityView.Id,
                    NomencConsoEnum.DonneeModifiee.QuantiteAFabriquer, null, null, null, null, null, null, null, null, null, e.EntityView.QtAFabriquer.GetValueOrDefault());
            }
            CalculerNombreCartons(e.CurrentValue, e.EntityView.EmballageId, e.EntityView, true);
        }
        
        private void EmballageIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid?> e)
        {
            CalculerNombreCartons(QtAFabriquer, e.CurrentValue, e.EntityView, true);
        }
        
        private void NombreCartonsProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, int> e)
        {
            try
            {
                if (!e.EntityView.EstEnReCalculQtFabNbCartons)
                {
                    e.EntityView.EstEnReCalculQtFabNbCartons = true;
                    if (!e.EntityView.EmballageId.IsNullOrEmpty())
                    {
                        BusinessResult<Emballage> emballageResult = e.EntityView.Module.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerElement(e.EntityView.EmballageId.Value);
                        e.EntityView.CheckBusinessResult(emballageResult);
                        if (emballageResult.IsSuccess && emballageResult.Value != null)
                        {
                            if (!e.EntityView.IsEditing)
                                e.EntityView.BeginEdit();
                            e.EntityView.QtAFabriquer = Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, e.CurrentValue * emballageResult.Value.QtColis, 0));
                        }
                    }
                }
            }
            finally
            {
                e.EntityView.EstEnReCalculQtFabNbCartons = false;
            }
        }

        /// <summary>
        /// Recuperer/calculer le nombre de cartons
        /// </summary>
        /// <param name="qtAFabriquer">Quantité à fabriquer</param>
        /// <param name="emballageId">Emballage Id</param>
        /// <param name="majView">Si TRUE met à jour le nb de cartons</param>
        /// <returns></returns>
        private static int CalculerNombreCartons(int? qtAFabriquer, Guid? emballageId, OrdreFabricationView entityView, bool majView)
        {
            int nombreCartons = 0;
            try
            {
                if (!entityView.EstEnReCalculQtFabNbCartons)
                {
                    entityView.EstEnReCalculQtFabNbCartons = true;
                    if (qtAFabriquer.HasValue && (!emballageId.IsNullOrEmpty()))
                    {
                        BusinessResult<Emballage> emballageResult = entityView.Module.InstanceFor<EmballageUIService>(EmballageUIService.DefaultDescription).DonnerElement(emballageId.Value);
                        entityView.CheckBusinessResult(emballageResult);
                        if (emballageResult.IsSuccess && emballageResult.Value != null)
                        {
                            if (emballageResult.Value.QtColis > 0)
                            {
                                nombreCartons = Convert.ToInt32(Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, qtAFabriquer.Value / emballageResult.Value.QtColis, 0));
                                if (majView)
                                {
                                    if (!entityView.IsEditing)
                                        entityView.BeginEdit();
                                    entityView.NombreCartons = nombreCartons;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                entityView.EstEnReCalculQtFabNbCartons = false;
            }
            return nombreCartons;
        }

        private void ConditionnementIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid> e)
        {
            // notifie nomencleature de changement de conditionnement
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                NomencConsoLigneView ligne = (this.Module as INomencConsoView).NomencConsoView.UneLigne(this.Id);
                if (ligne != null && !ConditionnementId.IsEqual(ligne.CondiId))
                {
                    (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(this.Id,
                        NomencConsoEnum.DonneeModifiee.ConditionnementID, null, null, null, null, ConditionnementId, null, null, null, null, 0);
                }
            }
        }

        private void DepotIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid> e)
        {
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(
                        Guid.Empty, NomencConsoEnum.DonneeModifiee.DepotID, null, DepotId, null, null, null, null, null, null, null, 0);
            }
        }

        private void SocieteIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid> e)
        {
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(
                        Guid.Empty, NomencConsoEnum.DonneeModifiee.SocieteID, SocieteId, null, null, null, null, null, null, null, null, 0);
            }
        }
        
        private void ClientIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid?> e)
        {
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                NomencConsoLigneView ligne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                if (ligne != null && !e.EntityView.ClientId.IsEqual(ligne.ClientId))
                {
                    (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.ClientID,
                        null, null, null, null, null, null, null, null, ClientId, 0 );
                }
            }
        }
        
        private void NomenclatureIdProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, Guid?> e)
        {
            if ((this.Module as INomencConsoView).NomencConsoView != null)
            {
                NomencConsoLigneView ligne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                if (ligne != null)
                {
                    if (!e.EntityView.NomenclatureId.IsEqual(ligne.NomencId))
                    {
                        (this.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id, NomencConsoEnum.DonneeModifiee.NomenclatureId,
                            null, null, null, null, null, NomenclatureId, null, null, null, 0 );
                    }
                }
            }
        }
        
        private void ProduitEntityKeyProperty_Changed(
            object sender, 
            UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, EntityKey> e)
        {
            if (IsSelectLookupProduit)
            {
                return;
            }
            if (!e.EntityView.IsEditing)
                e.EntityView.BeginEdit();
            if (e.CurrentValue == null)
            {
                this.ProduitId = Guid.Empty;
            }
            else
            {
                IsSelectLookupProduit = true;
                try
                {
                    if (e.CurrentValue["MillesimeId"] != null)
                    {
                        this.MillesimeId = (Guid)e.CurrentValue["MillesimeId"];
                    }
                    if (e.CurrentValue["CuveeId"] != null)
                    {
                        this.CuveeId = (Guid)e.CurrentValue["CuveeId"];
                    }
                    if (e.CurrentValue["CondiId"] != null)
                    {
                        if (!this.ConditionnementId.IsEqual((Guid)e.CurrentValue["CondiId"]))
                        {
                            ConditionnementUIService cUIServ = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription);
                            BusinessResult<Conditionnement> condiResult
                                = cUIServ.DonnerElement((Guid)e.CurrentValue["CondiId"]);
                            CheckBusinessResult(condiResult);
                            if (condiResult.IsSuccess && condiResult.Value != null && condiResult.Value.Loge)
                            {
                                this.ConditionnementId = (Guid)e.CurrentValue["CondiId"];
                            }
                        }
                        this.ProduitId = (Guid)e.CurrentValue["Id"];
                    }
                    MiseAJourMillesimeCuveeConditionnementSiNull(e);
                }
                finally
                {
                    IsSelectLookupProduit = false;
                }
            }
        }

        /// <summary>
        /// Met à jour le millesime et la cuvée par défaut
        /// </summary>
        /// <param name="e"></param>
        private void MiseAJourMillesimeCuveeConditionnementSiNull(UpdatablePropertyChangedEventArgs<OrdreFabrication, OrdreFabricationView, EntityKey> e)
        {
            if (e.CurrentValue["MillesimeId"] == null || e.CurrentValue["CuveeId"] == null || e.CurrentValue["CondiId"] == null)
            {
                BusinessResult produitResult;
                Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement((Guid)e.CurrentValue["Id"], out produitResult);
                ThrowBusinessResult(produitResult);
                if (produit != null)
                {
                    if (e.CurrentValue["CondiId"] == null && !this.ConditionnementId.IsEqual(produit.CondiProduitId))
                    {
                        if (!produit.CondiProduitId.IsNullOrEmpty())
                        {
                            ConditionnementUIService cUIServ = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription);
                            BusinessResult<Conditionnement> condiResult
                                = cUIServ.DonnerElement(produit.CondiProduitId.Value);
                            CheckBusinessResult(condiResult);
                            if (condiResult.IsSuccess && condiResult.Value != null && condiResult.Value.Loge)
                            {
                                this.ConditionnementId = produit.CondiProduitId.Value;
                            }
                        }
                        else
                        {
                            this.ConditionnementId = Guid.Empty;
                        }
                    }
                    if (e.CurrentValue["MillesimeId"] == null && !this.MillesimeId.IsEqual(produit.MillesimeId))
                    {
                        if (!produit.MillesimeId.IsNullOrEmpty())
                        {
                            this.MillesimeId = produit.MillesimeId.Value;
                        }
                        else
                        {
                            this.MillesimeId = Guid.Empty;
                        }
                    }
                    if (e.CurrentValue["CuveeId"] == null && !this.CuveeId.IsEqual(produit.CuveeId))
                    {
                        if (!produit.CuveeId.IsNullOrEmpty())
                        {
                            this.CuveeId = produit.CuveeId.Value;
                        }
                        else
                        {
                            this.CuveeId = Guid.Empty;
                        }
                    }
                    if (produit.GestionEmplacement && this.EmplacementId.IsNullOrEmpty() && EmplacementParDefaut != null)
                        this.EmplacementId = EmplacementParDefaut.EmplacementId;

                    // on fait en sorte que le lot soit null avec toutes ces modifications
                    if (!this.LotId.IsNullOrEmpty())
                    {
                        this.LotId = null;
                    }
                    
                    this.ProduitId = (Guid)e.CurrentValue["Id"];
                    RenseignerProduitEntityKey();
                }
            }

        }
        
        private void OrdreFabricationViewInstance_SetDefaultValues(
            object sender, 
            EntityInstancePropertySetDefaultValuesEventArgs<OrdreFabrication, OrdreFabricationView> e)
        {
            if (e.NewEntity.Commentaires == null)
            {
                e.NewEntity.Commentaires = new OrdreFabricationCommentaire();
            }
            
            if(e.NewEntity.MvtStockInstruction == null)
            {
                e.NewEntity.MvtStockInstruction = new MvtStockInstruction();
            }

            e.NewEntity.SocieteId = this.SocieteIdParDefaut;
            e.NewEntity.DepotId = DepotIdParDefaut;
            e.NewEntity.Dt = DateTime.Now;

            BusinessResult<string> result = ServiceProviderHelper<IOrdreFabricationService>.Instance.DonnerNouveauNrOrdre();
            if (result.IsSuccess)
            {
                e.NewEntity.NrOrdre = result.Value;
            }
        }
        
        private void LookupProduit_Initialize(
            object sender, 
            InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            if (!DepotId.IsNullOrEmpty())
                e.Params.DepotId = this.DepotId;
            if (!SocieteId.IsNullOrEmpty())
                e.Params.SocieteId = this.SocieteId;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.FabriquePropre;
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Loge;
            BusinessResult paramStockResult;
            ParamStock paramStock = this.Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out paramStockResult);
            this.CheckBusinessResult(paramStockResult);
            if (paramStock != null)
            {
                if (!paramStock.GestStockTirBou || paramStock.UtilArtGererStockTirBou)
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.TermineStock;
                }
                else
                {
                    e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.TermineAcheminement;
                }
                return;
            }

            ExceptionHelper.AfficherMessageSortieAppli();
        }
        
        private void OrdreFabricationViewInstance_Initialized(
            object sender,
            EntityInstancePropertyInitializedEventArgs<OrdreFabrication, OrdreFabricationView> e)
        {
            // Recuperer le nombre de cartons
            e.EntityView.NombreCartons = CalculerNombreCartons(e.EntityView.QtAFabriquer, e.EntityView.EmballageId, e.EntityView, false);
            RenseignerProduitEntityKey();
        }
        
        [DependOn("ProduitId")]
        public RightType ClientRightType
        {
            get
            {
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.ReadOnlyToRightType(NomencClientReadOnly),
                    SaisieRightType);
            }
        }

        private bool NomencClientReadOnly
        {
            get
            {
                // calcul du readonly uniquement si le produit a changé
                if (this.ProduitId.IsNullOrEmpty())
                {
                    return true;
                }
                else
                {
                    if (!_nomencVisibiliteProduit.IsEqual(this.ProduitId))
                    {
                        ChargerNomencReadOnly();
                    }
                    return _nomencClientReadOnly;
                }
            }
        }

        [DependOn("ProduitId")]
        public RightType NomenclatureRightType
        {
            get
            {
                return RightTypeHelper.GetMoreRestritive(RightTypeHelper.ReadOnlyToRightType(NomencReadOnly),
                    SaisieRightType);
            }
        }

        [DependOn("Habillages.Count")]
        [DependOn("MisesBt.Count")]
        public RightType SaisieRightType
        {
            get
            {
                if (!this.Habillages.IsNullOrEmpty() || !this.MisesBt.IsNullOrEmpty())
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.Update;
                }
            }
        }

        private bool NomencReadOnly
        {
            get
            {
                // calcul du readonly uniquement si le produit a changé
                if (this.ProduitId.IsNullOrEmpty())
                {
                    return true;
                }
                else
                {
                    if (!_nomencVisibiliteProduit.IsEqual(this.ProduitId))
                    {
                        ChargerNomencReadOnly();
                    }
                    return _nomencReadOnly;
                }
            }
        }

        private void ChargerNomencReadOnly()
        {
            if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.FabricationNiveau5)
                || VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.FabricationNiveau4))
            {
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult msgResult;
                    bool existeNonReadOnly, existeNonClientReadOnly;

                    ArticleInteropServiceProxy.Instance.ExistenceMultiArtAssEn(this.ProduitId,
                            EnumHelper.GetDataValue(ProduitCst.NomencSortie.MultiContenance), out existeNonReadOnly, out existeNonClientReadOnly, out msgResult);
                    CheckBusinessResult(msgResult);
                    _nomencReadOnly = !existeNonReadOnly;
                    _nomencClientReadOnly = !existeNonClientReadOnly;
                    _nomencVisibiliteProduit = this.ProduitId;
                }
                else
                {
                    _nomencReadOnly = true;
                    _nomencClientReadOnly = true;
                    _nomencVisibiliteProduit = null;
                }
            }
            else
            {
                _nomencReadOnly = true;
                _nomencClientReadOnly = true;
                _nomencVisibiliteProduit = null;
            }
        }

        [DependOn("Etat")]
        public string LibelleEtat
        {
            get
            {
                return EnumHelper.GetResourceString(this.Etat);
            }
        }

        [DependOn("QtAFabriquer")]
        [DependOn("QtFabriquee")]
        public int QuantiteRestantAFabriquer
        {
            get
            {
                if (QtAFabriquer.HasValue)
                {
                    if (QtFabriquee.HasValue)
                    {
                        return QtAFabriquer.Value - QtFabriquee.Value;
                    }
                } 
                return 0;
            }
        }

        [DependOn("ProduitId")]
        public string ProduitLibelleCourt
        {
            get
            {
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult<Produit> produitResult = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(ProduitId);
                    this.CheckBusinessResult(produitResult);
                    if (produitResult.IsSuccess && produitResult.Value != null)
                    {
                        return produitResult.Value.LibCourt;
                    }
                }
                return string.Empty;
            }
        }
        
        [DependOn("ProduitId")]
        public RightType MillesimeRightType
        {
            get
            {
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult paramStockResult;
                    ParamStock paramStock = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out paramStockResult);
                    this.CheckBusinessResult(paramStockResult);
                    if (paramStockResult.IsSuccess)
                    {
                        BusinessResult<Produit> produitResult = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(this.ProduitId);
                        this.CheckBusinessResult(produitResult);
                        if (produitResult.IsSuccess && produitResult.Value != null)
                        {
                            Produit produit = produitResult.Value;
                            BusinessResult<FamArt> famArtResult = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value);
                            this.CheckBusinessResult(famArtResult);
                            if (famArtResult.IsSuccess && famArtResult.Value != null)
                            {
                                BusinessResult<VinAlc> vinAlcResult = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(famArtResult.Value.VinAlcId);
                                
                                if (paramStock != null && !paramStock.UtilArtGererStockTirBou && vinAlcResult.IsSuccess && vinAlcResult.Value != null && vinAlcResult.Value.Millesime)
                                {
                                    return RightType.Update;
                                }
                                if (!produit.CondiProduitId.IsNullOrEmpty() && produit.MillesimeId.IsNullOrEmpty())
                                {
                                    BusinessResult<Conditionnement> condiResult = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(produit.CondiProduitId.Value);
                                    this.CheckBusinessResult(condiResult);
                                    if (condiResult.IsSuccess && condiResult.Value != null && condiResult.Value.Loge)
                                    {
                                        return RightType.Update;
                                    }
                                }
                            }
                        }
                    }
                }
                return RightType.ReadOnly;
            }
        }
        
        [DependOn("ProduitId")]
        public RightType CuveeRightType
        {
            get
            {
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult paramStockResult;
                    ParamStock paramStock = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out paramStockResult);
                    if (this.CheckBusinessResult(paramStockResult))
                    {
                        BusinessResult<Produit> produitResult = Module.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerElement(this.ProduitId);
                        if (this.CheckBusinessResult(produitResult) && produitResult.Value != null)
                        {
                            Produit produit = produitResult.Value;
                            BusinessResult<FamArt> famArtResult = Module.InstanceFor<FamArtUIService>(FamArtUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value);
                            if (this.CheckBusinessResult(famArtResult) && paramStock != null && !paramStock.UtilArtGererStockTirBou && famArtResult.Value != null && famArtResult.Value.StockDetailCuvee)
                            {
                                return RightType.Update;
                            }
                            if (!produit.CondiProduitId.IsNullOrEmpty() && produit.CuveeId.IsNullOrEmpty())
                            {
                                BusinessResult<Conditionnement> condiResult = Module.InstanceFor<ConditionnementUIService>(ConditionnementUIService.DefaultDescription).DonnerElement(produit.CondiProduitId.Value);
                                this.CheckBusinessResult(condiResult);
                                if (condiResult.IsSuccess && condiResult.Value != null && condiResult.Value.Loge)
                                {
                                    return RightType.Update;
                                }
                            }
                        }
                    }
                }
                return RightType.ReadOnly;
            }
        }
        
        public int NombreCartons
        {
            get { return this.GetValue(NombreCartonsProperty); }
            set{ this.SetValue(NombreCartonsProperty, value);}
        }

        public EntityKey ProduitEntityKey
        {
            get { return this.GetValue(ProduitEntityKeyProperty);}
            set{ this.SetValue(ProduitEntityKeyProperty, value);}
        }
        
        [DependOn("ProduitId")]
        public RightType EmballageRightType
        {
            get
            {
                if (!this.ProduitId.IsNullOrEmpty())
                {
                    BusinessResult msgResult;
                    ProduitBase produitBase = this.Module.InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).DonnerProduitBaseInfosParId(this.ProduitId, ProduitBaseChargementEnum.Simple, out msgResult);
                    if (this.CheckBusinessResult(msgResult) && produitBase != null 
                        && produitBase.ProduitCaracteristique != null
                        && !produitBase.ProduitCaracteristique.EmballageId.IsNullOrEmpty())
                    {
                        return RightType.ReadOnly;
                    }
                }
                return RightType.Update;
            }
        }

        public System.String TermeCuvee
        {
            get
            {
                BusinessResult msgResult;
                string termeCuvee = this.Module.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale(
                    "GestionCom.Stock.SaisieOrdreFabricationForm", 
                    "TermeCuvee", 
                    UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out msgResult);
                this.ThrowBusinessResult(msgResult);
                return termeCuvee;
            }
        }

        public RightType ZonesEnLienAvecFamilleRightType
        {
            get
            {
                BusinessResult msgResult;
                ParamStock paramStock = this.Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out msgResult);
                this.ThrowBusinessResult(msgResult);
                if (paramStock != null)
                {
                    if (!paramStock.GestStockTirBou || paramStock.UtilArtGererStockTirBou)
                    {
                        return RightType.ReadOnly;
                    }
                    else
                    {
                        return RightType.Update;
                    }
                }
                ExceptionHelper.AfficherMessageSortieAppli();
                return RightType.Undetermined;
            }
        }
        /// <summary>
        /// Retourne l'identifiant Societe par défaut
        /// </summary>
        private Guid SocieteIdParDefaut
        {
            get
            {
                if (this.InfosDomaine != null)
                    return this.InfosDomaine.SocieteId;
                return Guid.Empty;
            }
        }
        
        /// <summary>
        /// Retourne l'identifiant Depot par défaut
        /// </summary>
        private Guid DepotIdParDefaut
        {
            get
            {
                if(this.InfosDomaine !=null)
                    return this.InfosDomaine.DepotId;

                return Guid.Empty;
            }
        }
        /// <summary>
        /// Fonction de récupèration des infos domaine en cours
        /// </summary>
        public InfosDomaine InfosDomaine
        {
            get
            {
                if (this.Module != null)
                {
                    BusinessResult result;
                    var infodomaine =this.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).InfosDomaineUIService.DonnerElement(out result);
                    ThrowBusinessResult(result);
                    return infodomaine;
                }
                return null;
                
            }
        }

        /// <summary>
        /// Emplacement par défaut connu par le dépôt associé à la MBT saisie
        /// </summary>
        public EmplacementDepotDefaut EmplacementParDefaut
        {
            get
            {
                if (this.Module != null && !this.DepotId.IsNullOrEmpty())
                {
                    BusinessResult msgResult;
                    EmplacementDepotDefaut emplacement = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).EmplacementDepotDefautUIService.DonnerElement(this.DepotId, out msgResult);
                    ThrowBusinessResult(msgResult);
                    return emplacement;
                }
                return null;
            }
        }

        public static Visibility ContreEtiquettesDestinationVisibility
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        public bool EstEnReCalculQtFabNbCartons
        {
            get;
            set;
        }

        public bool IsSelectLookupProduit
        {
            get;
            set;
        }

        private void RenseignerProduitEntityKey()
        {
            ProduitListe p = new ProduitListe();
            if (!ProduitId.IsNullOrEmpty()) 
            { 
                p.Id = ProduitId; 
                p.ProduitInfosListe = new ProduitInfosListe(); 
                p.ProduitInfosListe.CondiId = ConditionnementId;
                p.ProduitInfosListe.MillesimeId = MillesimeId;
                p.ProduitInfosListe.CuveeId = CuveeId; 
            }
            ProduitEntityKey = EntityKey.Create(p);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? ClientId
        {
            get { return this.GetValue(ClientIdProperty); }
            set { this.SetValue(ClientIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> Collaborateurs
        {
            get { return this.GetValue(CollaborateursProperty); }
            set { this.SetValue(CollaborateursProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ConditionnementId
        {
            get { return this.GetValue(ConditionnementIdProperty); }
            set { this.SetValue(ConditionnementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? CuveeId
        {
            get { return this.GetValue(CuveeIdProperty); }
            set { this.SetValue(CuveeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return this.GetValue(DepotIdProperty); }
            set { this.SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get { return this.GetValue(DtProperty); }
            set { this.SetValue(DtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmballageId
        {
            get { return this.GetValue(EmballageIdProperty); }
            set { this.SetValue(EmballageIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return this.GetValue(EmplacementIdProperty); }
            set { this.SetValue(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstTermine
        {
            get { return this.GetValue(EstTermineProperty); }
            set { this.SetValue(EstTermineProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.EtatOrdreFabrication Etat
        {
            get { return this.GetValue(EtatProperty); }
            set { this.SetValue(EtatProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> Habillages
        {
            get { return this.GetValue(HabillagesProperty); }
            set { this.SetValue(HabillagesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return this.GetValue(LotIdProperty); }
            set { this.SetValue(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MillesimeId
        {
            get { return this.GetValue(MillesimeIdProperty); }
            set { this.SetValue(MillesimeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> MisesBt
        {
            get { return this.GetValue(MisesBtProperty); }
            set { this.SetValue(MisesBtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MvtStockInstructionView MvtStockInstruction
        {
            get { return this.GetValue(MvtStockInstructionProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? NomenclatureId
        {
            get { return this.GetValue(NomenclatureIdProperty); }
            set { this.SetValue(NomenclatureIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrOrdre
        {
            get { return this.GetValue(NrOrdreProperty); }
            set { this.SetValue(NrOrdreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Observations
        {
            get { return this.GetValue(ObservationsProperty); }
            set { this.SetValue(ObservationsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return this.GetValue(ProduitIdProperty); }
            set { this.SetValue(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? QtAFabriquer
        {
            get { return this.GetValue(QtAFabriquerProperty); }
            set { this.SetValue(QtAFabriquerProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? QtFabriquee
        {
            get { return this.GetValue(QtFabriqueeProperty); }
            set { this.SetValue(QtFabriqueeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return this.GetValue(SocieteIdProperty); }
            set { this.SetValue(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public OrdreFabricationCommentaireView Commentaires
        {
            get { return this.GetValue(CommentairesProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<OrdreFabricationFournitureView> Fournitures
        {
            get { return this.GetValue(FournituresProperty); }
        }
    }
}
