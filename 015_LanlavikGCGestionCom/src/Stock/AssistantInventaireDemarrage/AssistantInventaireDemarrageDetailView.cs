#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage {
    using System;
    using Lanlavik.Windows.Data.PropertyDescription;


    public class AssistantInventaireDemarrageDetailView : Lanlavik.Windows.Data.EntityViewBase<AssistantInventaireDemarrageDetail> {
        
        public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Lanlavik.Data.EntityKey> ProduitKeyProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Lanlavik.Data.EntityKey>("ProduitKey", ((Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions)(1)));
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("SonarLint.CodeSmell", "S1444:PublicStaticReadonlyMutableFieldsShouldNotBeUsed", Justification="Valeur unique de l\'événement Initialized")]
        public static readonly EntityInstanceProperty< AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView> AssistantInventaireDemarrageDetailViewInstance = new EntityInstanceProperty<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid> IdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>> CondiProduitIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>>("CondiProduitId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>> CuveeIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>>("CuveeId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<double>> DegreInventaireProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<double>>("DegreInventaire");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid> DepotIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid>("DepotId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>> EmplacementIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>>("EmplacementId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,string> EtatFiscalIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,string>("EtatFiscalId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<System.Guid>> FamPdtIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<System.Guid>>("FamPdtId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>> LotIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<System.Guid>>("LotId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<System.Guid>> MillesimeIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<System.Guid>>("MillesimeId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid> ProduitIdProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid>("ProduitId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<double>> QtInventaireProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Nullable<double>>("QtInventaire");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<decimal>> VolInventaireProperty = new EntityValueProperty<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,Nullable<decimal>>("VolInventaire");
        
        static AssistantInventaireDemarrageDetailView() {
            AssistantInventaireDemarrageDetailViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>>(AssistantInventaireDemarrageDetailViewInstance_Initialized);
            DepotIdProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<AssistantInventaireDemarrageDetail,AssistantInventaireDemarrageDetailView,System.Guid>>(DepotIdProperty_Changed);
        }
        
        public AssistantInventaireDemarrageDetailView() {
            AssistantInventaireDemarrageDetailViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>>(AssistantInventaireDemarrageDetailViewInstance_SetDefaultValues);
            AssistantInventaireDemarrageDetailViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView>>(AssistantInventaireDemarrageDetailViewInstance_Validating);

            Lanlavik.GC.GestionCom.Produits.Lookup.ProduitListeLookupModule.LookupEvents[ProduitKeyProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter>>(LookupProduit_Initialize);
            ProduitKeyProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView, Lanlavik.Data.EntityKey>>(ProduitKeyProperty_Changed);

            Lanlavik.GC.GestionCom.Stock.Lookup.EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<EmplacementFiltre>>(LookupEmplacement_Initialize);

            Lanlavik.GC.GestionCom.Produits.Lookup.ConditionnementLookupModule.LookupEvents[CondiProduitIdProperty].Initialize += new System.EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ConditionnementLookupFilter>>(LookupConditionneemnt_Initialize);

        }


        private void AssistantInventaireDemarrageDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView> e) {
            bool estMillesime = false;
            if (this.FamilleCourante != null && this.FamilleCourante.VinAlc != null) {
                estMillesime = this.FamilleCourante.VinAlc.Millesime;
            }

            var brProduit = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().ProduitUIService.DonnerElement(e.EntityView.UpdatingEntity.ProduitId);
            if (!e.EntityView.CheckBusinessResult(brProduit)) {
                return;
            }
            var brVinAlc = Lanlavik.GC.GestionCom.Produits.ProduitRules.DonnerVinAlcDuProduit(e.EntityView.UpdatingEntity.ProduitId
                , this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().ProduitUIService.DonnerElement
                , this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().FamArtUIService.DonnerElement
                , this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement);
            if (!this.CheckBusinessResult(brVinAlc)) {
                return;
            }
            e.EntityView.CheckBusinessResult(AssistantInventaireDemarrageRules.ValiderAssistantInventaireDemarrageDetail(e.EntityView.UpdatingEntity, estMillesime, brVinAlc.Value.EstSansCapsuleCRD, brProduit.Value.Code));
        }

        /// <summary>
        /// Appliquer des filtres supplémentaires à l'objet produit en cours de lecture. Utilisé lors du remplissage de la lookup
        /// </summary>
        /// <param name="produitListe"> produit en cours de lecture </param>
        /// <returns> produit à ajouter ou non </returns>
        private bool AppliquerFiltreSupplementaireProduit(Lanlavik.GC.GestionCom.Produits.ProduitListe produitListe) {
            if (produitListe == null) {
                return false;
            }
            var brVinAlc = Lanlavik.GC.GestionCom.Produits.ProduitRules.DonnerVinAlcDuProduit(produitListe.Id
                , this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().ProduitUIService.DonnerElement
                , this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().FamArtUIService.DonnerElement
                , this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement);
            if (!this.CheckBusinessResult(brVinAlc)) {
                return false;
            }

            bool ajouterProduit = false;
            switch (this.EtapeCourante) {
                case EtapeAssistantInventaireDemarrageEnum.Champagne:
                case EtapeAssistantInventaireDemarrageEnum.ChampagneApart:
                    ajouterProduit = true;
                    break;
                case EtapeAssistantInventaireDemarrageEnum.ProduitAlcool:
                case EtapeAssistantInventaireDemarrageEnum.ProduitAlcoolApart:
                    if (brVinAlc.Value != null) {
                        //Sur l'étape produit alcool seuls les alcools sans champagne doivent être affichés
                        var result = Lanlavik.GC.ComptaMat.Parametre.VinAlcRules.EstAppellationChampagne(brVinAlc.Value.Id
                            , vin => new Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> { Value = brVinAlc.Value }); //On force l'appel au VinAlc déjà récupéré en base
                        if (!this.CheckBusinessResult(result)) {
                            break;
                        }
                        ajouterProduit = !result.Value;
                    }
                    break;
                default:
                    ajouterProduit = true;
                    break;
            }

            return ajouterProduit;
        }

        private void AssistantInventaireDemarrageDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView> e) {

            if (this.ParametresAssistant.DepotsId.Count == 1) {
                e.NewEntity.DepotId = this.ParametresAssistant.DepotsId[0];
            }

            if (this.EtapeCourante == EtapeAssistantInventaireDemarrageEnum.CommercAlcool) {
                Lanlavik.GC.GestionCom.Produits.Lot lotCommerc = null;
                Lanlavik.Data.BusinessResult brLot;
                lotCommerc = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>().DonnerElementParCode(StockCst.CodeLot_cst.Commerc, out brLot);
                if (this.CheckBusinessResult(brLot)) {
                    if (lotCommerc != null && !Lanlavik.GuidHelper.IsNullOrEmpty(lotCommerc.Id)) {
                        e.NewEntity.LotId = lotCommerc.Id;
                    }
                }
            }
        }

        private void LookupProduit_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter> e) {
            Lanlavik.GC.GestionCom.Produits.ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            InventaireRules.InitialiserProduitListeFilter(e.Params,
                                                          this.ParametresAssistant.SocieteId,
                                                          this.DepotId,
                                                          StockCst.StockTypeArticleEnum.Groupe,
                                                          Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                                                          Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif);
            AssistantInventaireDemarrageRules.CompleterProduitListeFiltre(this.EtapeCourante, filtreProduitSupplementaire: this.AppliquerFiltreSupplementaireProduit, produitListeFiltre: e.Params, estRegistreCaveAutonomeActif: Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
        }

        private static void AssistantInventaireDemarrageDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView> e) {

            if (Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId)) {
                e.EntityView.ProduitKey = null;
            }

            var produit = new Lanlavik.GC.GestionCom.Produits.ProduitListe();
            produit.Id = e.EntityView.ProduitId;
            produit.ProduitInfosListe = new Lanlavik.GC.GestionCom.Produits.ProduitInfosListe();
            produit.ProduitInfosListe.CondiId = e.EntityView.CondiProduitId;
            produit.ProduitInfosListe.MillesimeId = e.EntityView.MillesimeId;
            produit.ProduitInfosListe.CuveeId = e.EntityView.CuveeId;
            produit.EtatFiscalLogeId = e.EntityView.EtatFiscalId;
            e.EntityView.ProduitKey = Lanlavik.Data.EntityKey.Create(produit);
        }

        private void ProduitKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView, Lanlavik.Data.EntityKey> e) {

            e.EntityView.ProduitId = System.Guid.Empty;
            e.EntityView.FamPdtId = System.Guid.Empty;

            e.EntityView.CondiProduitId = null;
            e.EntityView.CuveeId = null;
            e.EntityView.MillesimeId = null;
            e.EntityView.QtInventaire = 0;
            e.EntityView.VolInventaire = 0;
            e.EntityView.EtatFiscalId = null;
            if (e.CurrentValue != null) {

                var brProduit = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().ProduitUIService.DonnerElement((System.Guid)e.CurrentValue["Id"]);
                this.CheckBusinessResult(brProduit);
                if (brProduit.Value != null) {
                    e.EntityView.FamPdtId = brProduit.Value.FamPdtId.Value;

                    if (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif
                        && this.EtapeCourante != EtapeAssistantInventaireDemarrageEnum.RetraitRegistreCave) {

                        e.EntityView.CondiProduitId = null;
                        var brConditionnementListe = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ConditionnementUIService>().DonnerListe();
                        brProduit.Merge(brConditionnementListe);
                        if (this.CheckBusinessResult(brProduit)
                            && brConditionnementListe.Value != null) {
                            e.EntityView.CondiProduitId = AssistantInventaireDemarrageRules.DonnerConditionnementIdRCAutonome(brConditionnementListe.Value);
                        }
                    }
                    else {
                        e.EntityView.CondiProduitId = brProduit.Value.CondiProduitId;
                    }

                    e.EntityView.MillesimeId = brProduit.Value.MillesimeId;
                    e.EntityView.CuveeId = brProduit.Value.CuveeId;
                    e.EntityView.DegreInventaire = brProduit.Value.Degre;
                    e.EntityView.EtatFiscalId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;

                    e.EntityView.ProduitId = brProduit.Value.Id;
                    if (!brProduit.Value.GestionEmplacement && !Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.EmplacementId)) {
                        e.EntityView.EmplacementId = null;
                    }
                }
            }
        }

        /// <summary>
        /// RAZ de l'emplacement en fonction du changement de dépôt
        /// </summary>
        /// <remarks>Fait après l'ajustement des propriétés pour lancer les validations au bon moment</remarks>
        private static void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AssistantInventaireDemarrageDetail, AssistantInventaireDemarrageDetailView, System.Guid> e) {

            e.EntityView.EmplacementId = null;
        }

        private void LookupEmplacement_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<EmplacementFiltre> e) {
            e.Params.DepotId = this.DepotId;
        }

        private void LookupConditionneemnt_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ConditionnementLookupFilter> e) {

            if (EtapeCourante == EtapeAssistantInventaireDemarrageEnum.RetraitRegistreCave) {
                e.Params.EstLoge = false;
                e.Params.EstNonLoge = true;
            }
            else {
                e.Params.EstLoge = true;
                e.Params.EstNonLoge = false;
            }
        }

        #region région Properties, méthodes

        public AssistantInventaireDemarrageParamUI ParametresAssistant {
            get {
                if (this.ParentView != null) {
                    var context = this.ParentView as IAssistantInventaireDemarrageContextProvider;
                    if (context != null) {
                        return context.DonnerParametresAssistant();
                    }
                    else {
                        Lanlavik.GC.Common.ExceptionHelper.AfficherMessageSortieAppli("Ancêtre non géré");
                    }
                }
                return null;
            }
        }

        public EtapeAssistantInventaireDemarrageEnum EtapeCourante {
            get {
                if (this.ParentView != null) {
                    var context = this.ParentView as IAssistantInventaireDemarrageContextProvider;
                    if (context != null) {
                        return context.DonnerEtapeCourante();
                    }
                    else {
                        Lanlavik.GC.Common.ExceptionHelper.AfficherMessageSortieAppli("Ancêtre non géré");
                    }
                }
                return EtapeAssistantInventaireDemarrageEnum.VinBu;
            }
        }

        /// <summary>
        /// Clef du produit pour la lookup produit
        /// </summary>
        public Lanlavik.Data.EntityKey ProduitKey {
            get {
                return this.GetValue(ProduitKeyProperty);
            }
            set {
                this.SetValue(ProduitKeyProperty, value);
            }
        }

        /// <summary>
        /// Famille article de l'entité aciteul
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("FamPdtId")]
        public Lanlavik.GC.GestionCom.Produits.FamArt FamilleCourante {
            get {
                var familleArticle = new Lanlavik.GC.GestionCom.Produits.FamArt();
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.FamPdtId) && this.Module != null) {
                    var result = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitDataProvider>().FamArtUIService.DonnerElement(this.FamPdtId.Value);

                    if (this.CheckBusinessResult(result) && result.Value != null) {
                        familleArticle = result.Value;

                        //Recup Vinalc & Millesime
                        var brVin = this.Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerElement(familleArticle.VinAlcId);
                        result.Merge(brVin);
                        if (this.CheckBusinessResult(result) && brVin.Value != null) {
                            familleArticle.VinAlc = brVin.Value;
                        }
                    }
                }
                return familleArticle;
            }
        }

        /// <summary>
        /// Produit de la ligne
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitCourant {
            get {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitId) && this.Module != null) {
                    var result = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.ProduitUIService>().DonnerElement(this.ProduitId);
                    this.CheckBusinessResult(result);

                    return result.Value;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Dépot
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("DepotId")]
        public Depot DepotCourant {
            get {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.DepotId)) {
                    var result = this.Module.InstanceFor<DepotUIService>().DonnerElement(this.DepotId);
                    this.CheckBusinessResult(result);

                    return result.Value;
                }
                else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Date du tirage en fonction du lot
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("LotId")]
        public string DtTirage {
            get {
                if (this.LotId.HasValue) {
                    Lanlavik.Data.BusinessResult brLot;
                    var lotCourant = this.Module.InstanceFor<Lanlavik.GC.GestionCom.Produits.LotUIService>().DonnerElement(this.LotId.Value, out brLot);

                    if (this.CheckBusinessResult(brLot) && lotCourant != null) {
                        if (lotCourant.DtTirage != null) {
                            return lotCourant.DtTirage.Value.ToShortDateString();
                        }
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Indique la permission sur la colonne cuvee - Lecture seule ou requis
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public Lanlavik.Rights.RightType CuveeCellRightType {
            get {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitId) && this.FamilleCourante != null && this.ProduitCourant != null && string.Equals(this.ProduitCourant.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal)
                    && this.FamilleCourante.StockDetailCuvee && (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif && this.EtapeCourante == EtapeAssistantInventaireDemarrageEnum.RetraitRegistreCave)) {
                    return Lanlavik.Rights.RightType.ReadWrite;
                }
                else {
                    return Lanlavik.Rights.RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Indique la permission sur la colonne millésime - Lecture seule ou requis
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        public Lanlavik.Rights.RightType MillesimeCellRightType {
            get {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitId) && this.ProduitCourant != null && this.FamilleCourante != null && this.FamilleCourante.VinAlc != null) {
                    if (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif
                        && !this.FamilleCourante.VinAlc.Millesime) {
                        return Lanlavik.Rights.RightType.None;
                    }
                    else if (string.Equals(this.ProduitCourant.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)) {
                        return Lanlavik.Rights.RightType.ReadWrite;
                    }
                    else {
                        return Lanlavik.Rights.RightType.ReadOnly;
                    }
                }
                else {
                    return Lanlavik.Rights.RightType.None;
                }
            }
        }

        /// <summary>
        /// Indique la permission sur la colonne emplacement - Lecture seule ou requis
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("ProduitId")]
        [Lanlavik.Data.DependOnAttribute("DepotId")]
        public Lanlavik.Rights.RightType EmplacementCellRightType {
            get {
                return Lanlavik.GC.GestionCom.Produits.ProduitRules.DonnerAccessibiliteEmplacement(this.ProduitCourant, this.DepotCourant);
            }
        }

        #endregion

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return this.GetValue(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CondiProduitId {
            get {
                return this.GetValue(CondiProduitIdProperty);
            }
            set {
                this.SetValue(CondiProduitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> CuveeId {
            get {
                return this.GetValue(CuveeIdProperty);
            }
            set {
                this.SetValue(CuveeIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> DegreInventaire {
            get {
                return this.GetValue(DegreInventaireProperty);
            }
            set {
                this.SetValue(DegreInventaireProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId {
            get {
                return this.GetValue(DepotIdProperty);
            }
            set {
                this.SetValue(DepotIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmplacementId {
            get {
                return this.GetValue(EmplacementIdProperty);
            }
            set {
                this.SetValue(EmplacementIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatFiscalId {
            get {
                return this.GetValue(EtatFiscalIdProperty);
            }
            set {
                this.SetValue(EtatFiscalIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FamPdtId {
            get {
                return this.GetValue(FamPdtIdProperty);
            }
            set {
                this.SetValue(FamPdtIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId {
            get {
                return this.GetValue(LotIdProperty);
            }
            set {
                this.SetValue(LotIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MillesimeId {
            get {
                return this.GetValue(MillesimeIdProperty);
            }
            set {
                this.SetValue(MillesimeIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId {
            get {
                return this.GetValue(ProduitIdProperty);
            }
            set {
                this.SetValue(ProduitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtInventaire {
            get {
                return this.GetValue(QtInventaireProperty);
            }
            set {
                this.SetValue(QtInventaireProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> VolInventaire {
            get {
                return this.GetValue(VolInventaireProperty);
            }
            set {
                this.SetValue(VolInventaireProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
