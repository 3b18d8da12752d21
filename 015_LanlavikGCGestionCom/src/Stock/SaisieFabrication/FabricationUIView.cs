namespace Lanlavik.GC.GestionCom.Stock.SaisieFabrication
{
    using System;
    using Lanlavik.Windows;
    using Lanlavik.GC.Common;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data;
    using static Lanlavik.Windows.DialogBox;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.ComptaMat;

    public class FabricationUIView : EntityViewBase<FabricationUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FabricationUI, FabricationUIView> FabricationUIViewInstance;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FabricationUI, FabricationUIView, Lanlavik.GC.GestionCom.Stock.Fabrication, FabricationView> FabricationProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<FabricationUI, FabricationUIView, NomencConso, NomencConsoView> ConsommationProperty;

        static FabricationUIView()
        {
            FabricationUIViewInstance = new EntityInstanceProperty<FabricationUI, FabricationUIView>();
            FabricationProperty = new EntityReferenceProperty<FabricationUI, FabricationUIView, Lanlavik.GC.GestionCom.Stock.Fabrication, FabricationView>("Fabrication");
            ConsommationProperty = new EntityReferenceProperty<FabricationUI, FabricationUIView, NomencConso, NomencConsoView>("Consommation");
            FabricationUIViewInstance.SetDefaultValues += FabricationUIViewInstance_SetDefaultValues;
        }

        public FabricationUIView()
        {
            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating += NomencConsoLigneViewInstance_Validating;
            NomencConsoFournitureView.DetentionDroitIdProperty.Changed += DetentionDroitIdProperty_Changed;
            NomencConsoFournitureView.EtatFiscalLogeIdProperty.Changed += EtatFiscalLogeIdProperty_Changed;
            NomencConsoLigneView.NomencConsoLigneViewInstance.Initialized += NomencConsoLigneViewInstance_Initialized;
            NomencConsoLigneView.NomencIdProperty.Changed += NomencIdProperty_Changed;
            NomencConsoLigneView.ClientIdProperty.Changed += ClientIdProperty_Changed;
            FabricationView.FabricationViewInstance.Validating += FabricationViewInstance_Validating;
            NomencConsoFournitureView.QtProperty.Changed += QtProperty_Changed;
            NomencConsoFournitureView.MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
            NomencConsoLigneView.FournitureProperty.DeleteItems += FournitureProperty_DeleteItems;
            NomencConsoFournitureView.LotIdProperty.MaxLength = 13;
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public FabricationView Fabrication
        {
            get
            {
                return GetValue<FabricationView>(FabricationProperty);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public NomencConsoView Consommation
        {
            get
            {
                return GetValue<NomencConsoView>(ConsommationProperty);
            }
        }

        /// <summary>
        /// Le paramétrage de stock. 
        /// </summary>        
        public Lanlavik.GC.GestionCom.Stock.ParamStock ParamStock
        {
            get
            {
                BusinessResult resultatRecup;
                Lanlavik.GC.GestionCom.Stock.ParamStock paramStock = Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out resultatRecup);
                
                ThrowBusinessResult(resultatRecup);
                
                return paramStock;
            }
        }

        #region état fiscal et détention des droits
        private void EtatFiscalLogeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, string> e)
        {
            if (StringHelperGc.CompareNullable(Fabrication.ProduitFabrique.EtatFiscalId, e.CurrentValue) != 0)
            {
                if (!Fabrication.ProduitFabrique.IsEditing)
                    Fabrication.ProduitFabrique.BeginEdit();

                if (Fabrication.ProduitFabrique.VinAlc != null)
                    Fabrication.ProduitFabrique.EtatFiscalId = e.CurrentValue;
                else
                    Fabrication.ProduitFabrique.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
            }
        }

        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, string> e)
        {
            if (StringHelperGc.CompareNullable(Fabrication.ProduitFabrique.DetentionDroitId, e.CurrentValue) != 0)
            {
                if (!Fabrication.ProduitFabrique.IsEditing)
                    Fabrication.ProduitFabrique.BeginEdit();

                if (Fabrication.ProduitFabrique.VinAlc != null)
                    Fabrication.ProduitFabrique.DetentionDroitId = e.CurrentValue;
                else
                    Fabrication.ProduitFabrique.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
        }
        #endregion

        #region Fabrication
        #region Validations
        /// <summary>
        /// Validation de l'entité Fabrication avant l'update en base
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FabricationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.Fabrication, FabricationView> e)
        {
            //Avant la validation on s'assure qu'il n'y a pas de ligne de consommation en cours d'édition
            if (Consommation.UneLigne(e.EntityView.Id) != null && Consommation.UneLigne(e.EntityView.Id).IsEditing
                && Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem != null && Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.IsEditing 
                && Consommation.UneLigne(e.EntityView.Id).Validate(LocalizedResourceManager.UICulture))
            {
                Consommation.UneLigne(e.EntityView.Id).EndEdit();
            }
            if (!e.IsChildInError)
            {
                //le DataProvider sera utilisé pour récupérer du Cache client ou serveur toutes les données nécessaires aux règles métier de validation
                FabricationControleDataProviderUI dp;

                #region Pour viti seulement, contrôles de cohérence entre le produit fini et les fournitures utilisées
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
                {
                    //Spécifiques à viti seulement
                    List<System.Guid> listeEntrFiscDepotEtProdFinis = new List<System.Guid>();
                    List<System.Guid> listeMillesime = new List<Guid>();
                    bool millesimeProduitFini2TypesCorrects = false;
                    List<System.Guid> listeCondi = new List<Guid>();
                
                    decimal totalVolUtilise = 0;

                    DepotSociete depotProduitFini = null;
                    BusinessResult resultatRecup;

                    //Si produit fini est un vin
                    if (Fabrication.ProduitFabrique.VinAlc != null)
                    {
                        depotProduitFini = Module.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(Fabrication.SocieteId, Fabrication.DepotId, out resultatRecup);
                        ThrowBusinessResult(resultatRecup);
                        if (depotProduitFini != null && !GuidHelper.IsNullOrEmpty(depotProduitFini.EntrFiscId))
                            listeEntrFiscDepotEtProdFinis.Add(depotProduitFini.EntrFiscId.Value);

                        if (Fabrication.ProduitFabrique.VinAlc.Millesime && !GuidHelper.IsNullOrEmpty(Fabrication.ProduitFabrique.MillesimeId))
                            listeMillesime.Add(Fabrication.ProduitFabrique.MillesimeId.Value);
                        else
                            millesimeProduitFini2TypesCorrects = true;

                        if (!GuidHelper.IsNullOrEmpty(Fabrication.ProduitFabrique.CondiId))
                            listeCondi.Add(Fabrication.ProduitFabrique.CondiId);
                        
                    }

                    foreach (NomencConsoLigneView consoLigne in Consommation.Ligne)
                    {
                        foreach (NomencConsoFournitureView fourniture in consoLigne.Fourniture)
                        {
                            if (fourniture.VinAlc != null)
                            {
                                if (fourniture.VinAlc.Millesime && !GuidHelper.IsNullOrEmpty(fourniture.Produit.MillesimeId))
                                {
                                    if (listeMillesime.IndexOf(fourniture.Produit.MillesimeId.Value) == -1)
                                        listeMillesime.Add(fourniture.Produit.MillesimeId.Value);
                                }
                                else
                                    millesimeProduitFini2TypesCorrects = true;

                                if (fourniture.VolUtilise != null)
                                    totalVolUtilise += fourniture.VolUtilise.Value;

                                if (!GuidHelper.IsNullOrEmpty(fourniture.CondiId))
                                    if (listeCondi.IndexOf(fourniture.CondiId.Value) == -1)
                                        listeCondi.Add(fourniture.CondiId.Value);
                            }
                            if (!GuidHelper.IsEqual(Fabrication.DepotId, fourniture.DepotId))
                            {
                                if (listeEntrFiscDepotEtProdFinis.Count <= 1 && fourniture.Produit != null)
                                {
                                    Lanlavik.GC.GestionCom.Produits.Capsule capsule = null;
                                    if (fourniture.Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                                    {
                                        capsule = Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(fourniture.ProduitId, out resultatRecup);
                                        ThrowBusinessResult(resultatRecup);
                                    }
                                        
                                    if (fourniture.VinAlc != null || fourniture.Produit.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_DERIVE || (capsule != null && capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.VcfJ))
                                    {
                                        depotProduitFini = Module.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(Fabrication.SocieteId, fourniture.DepotId, out resultatRecup);
                                        ThrowBusinessResult(resultatRecup);
                                        if (depotProduitFini != null && !GuidHelper.IsNullOrEmpty(depotProduitFini.EntrFiscId))
                                        {
                                            if (listeEntrFiscDepotEtProdFinis.IndexOf(depotProduitFini.EntrFiscId.Value) == -1)
                                                listeEntrFiscDepotEtProdFinis.Add(depotProduitFini.EntrFiscId.Value);
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                    if (listeEntrFiscDepotEtProdFinis.Count > 1)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.EntrFiscDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.EntrFiscDifferents);                    
                    }
                    //Le produit fini est Loge et est un vin
                    if (e.EntityView.ProduitFabrique.VinAlc != null && e.EntityView.ProduitFabrique.CondiUtilise != null && e.EntityView.ProduitFabrique.CondiUtilise.Loge)
                    {
                        if (listeMillesime.Count > 1 || (listeMillesime.Count==1 && millesimeProduitFini2TypesCorrects == true))
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.MillesimesDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.MillesimesDifferents);                    
                        }
                        //Le volume fabriqué doit être égal au volume utilisé
                        if (e.EntityView.VolFabrique != totalVolUtilise)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.VolumeDifferent, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.VolumeDifferent);
                        }
                        if (listeCondi.Count > 1)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.CondiDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.CondiDifferents);
                        }
                    }
                    
                }
                #endregion
          
                dp = new FabricationControleDataProviderUI();

                //récupération des informations nécessaires via les méthodes du dp
                e.BusinessResult.Merge(dp.Initialiser(e.EntityView.UpdatingEntity, e.EntityView.Module));
                
                //puis on poursuit par les autres contrôles
                if (e.BusinessResult.IsSuccess)
                    e.BusinessResult.Merge(FabricationRules.ControlerFabrication(e.EntityView.UpdatingEntity, dp));
            }

        }


        #region quantité, microVinification utilisées dans viti, millesime et vol fabriqué dans viti et société
        private void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?> e)
        {
            RecalculerPuFabrique();
        }
        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, Guid?> e)
        {
            RecalculerPuFabrique();
        }

        private void FournitureProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoFournitureView> e)
        {
            RecalculerPuFabrique();
        }
        /// <summary>
        /// Recalculer le pu de fabrication si la valorisation est modifiée  mais seulement si on est dans le cadre de lavalorisation manuelle
        /// </summary>
        private void RecalculerPuFabrique()
        {
            if (ParamStock != null && ParamStock.ValorisationStock == true && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Manuelle) //valorisation manuelle
            {
                double puFabrique = 0;
                double volume = Fabrication.QtFabriquee.Value;

                if (Fabrication.ProduitFabrique != null && Fabrication.ProduitFabrique.CondiUtilise != null && FabricationRules.EstSaisieEnVolume(Fabrication.ProduitFabrique.EstVinAlcool, Fabrication.ProduitFabrique.CondiUtilise) == true)
                {
                    System.Nullable<decimal> volUtilise = Fabrication.VolFabrique;
                    if (volUtilise != null && volUtilise > decimal.Zero)
                    {
                        volUtilise = Fabrication.VolFabrique;
                        BusinessResult resultat;
                        volume = Lanlavik.GC.GestionCom.Stock.StockRules.ConvVolumeVersQtStock(volUtilise.Value, Fabrication.ProduitFabrique.UniteStockId, Fabrication.ProduitFabrique.CondiUtilise.Volume, Fabrication.ProduitFabrique.CondiUtilise.Code, 0, "", out resultat);
                        if (!resultat.IsSuccess)
                            ThrowBusinessResult(resultat);
                    }
                }
                if (Fabrication.ProduitFabrique != null && volume > 0)
                {
                    double totalCoutFourniture = 0;
                    foreach (NomencConsoLigneView ligne in Consommation.Ligne)
                    {
                        foreach (NomencConsoFournitureView fourniture in ligne.Fourniture)
                        {
                            if (fourniture.Qt != null && fourniture.Pmpa != null)
                                totalCoutFourniture += fourniture.Qt.Value * fourniture.Pmpa.Value;
                        }
                    }
                    puFabrique = PmpaRules.CalculerPrixUnitaireFabrication(totalCoutFourniture, volume);
                }
                if (!Fabrication.IsEditing)
                    Fabrication.BeginEdit();

                Fabrication.PuFabrique = puFabrique;
            }

        }

        #endregion
        #region default values
        /// <summary>
        /// Initialise les valeurs par défaut de l'écran
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void FabricationUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FabricationUI, FabricationUIView> e)
        {

            //initialisation de l'entité Consommation avec une ligne car ces entités ne sortiront pas du service avec une ligne au départ
            if (e.NewEntity.Consommation == null)
            {
                e.NewEntity.Consommation = new NomencConso();
                (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).InitialiserEntiteConsommation(e.NewEntity.Consommation);
            }

            if (e.NewEntity.Fabrication == null)
            {
                e.NewEntity.Fabrication = new Lanlavik.GC.GestionCom.Stock.Fabrication();
                //ligne qui sera unique
                e.NewEntity.Fabrication.Fourniture.Add(new FabricationFourniture());
                e.NewEntity.Consommation.Ligne.Add(new NomencConsoLigne());
                FabricationView.SetValeurParDefaut(e.NewEntity.Fabrication);
                e.NewEntity.Consommation.Ligne[0].Id = e.NewEntity.Fabrication.Id;
            }
        }
        #endregion

        #endregion
        #endregion
        #region Consommation
        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            if (e.EntityView.IsEditing && e.EntityView.Module != null && (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem != null && (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication != null && !GuidHelper.IsEqual((e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.NomenclatureId, e.EntityView.NomencId))
            {
                (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.NomenclatureId = e.EntityView.NomencId;
            }
        }

        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            if (e.EntityView.IsEditing && e.EntityView.Module != null && (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem != null && (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication != null && !GuidHelper.IsEqual((e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.ClientId, e.EntityView.ClientId))
            {
                (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.ClientId = e.EntityView.ClientId;
            }
        }
        /// <summary>
        /// Controle de la colonne Conditionnement en viti pour s'assurer que les microvinifications utilisées soient vrac.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitId))
            {
                #region controle viti
                if (e.EntityView.VinAlc != null) //nouvelle famille viti
                {

                    //avec le produit fini loge
                    if (e.EntityView.Conditionnement != null && e.EntityView.Conditionnement.Loge)
                    {
                        if (e.EntityView.Fourniture.Count > 0)
                        {
                            int qtVinLoge = 0;
                            int qtVin = 0;
                            string etatFiscal = "";
                            string detentionDroit = "";
                            foreach (NomencConsoFournitureView fourniture in e.EntityView.Fourniture)
                            {
                                //ligne de fourniture actuelle                                
                                if (fourniture.VinAlc != null)
                                {
                                    qtVin++;
                                    //la fourniture est loge:
                                    if (fourniture.Conditionnement != null && fourniture.Conditionnement.Loge)
                                    {
                                        qtVinLoge++;
                                        //contrôle 1: même Conditionnement
                                        if (!GuidHelper.IsEqual(fourniture.CondiId, e.EntityView.CondiId))
                                        {
                                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[NomencConsoLigneView.FournitureProperty.Name].EntityChildRef[fourniture.Entity].PropertiesRef[NomencConsoFournitureView.ProduitIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.CondiDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.CondiDifferents);
                                        }

                                        //contrôle 2: compatibilité des vins et alcools
                                        BusinessResult resultVinAlcFourn = VinAlcRules.EstCompatible(e.EntityView.VinAlc, fourniture.VinAlc);
                                        if (resultVinAlcFourn.HasViolations())
                                        {
                                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[NomencConsoLigneView.FournitureProperty.Name].EntityChildRef[fourniture.Entity].PropertiesRef[NomencConsoFournitureView.ProduitIdProperty.Name].Violations.Merge(resultVinAlcFourn.AllViolations());
                                        }
                                        //contrôle 3: état fiscal identique
                                        if (String.IsNullOrEmpty(etatFiscal))
                                        {
                                            etatFiscal = fourniture.EtatFiscalLogeId;
                                        }
                                        else if (!etatFiscal.Equals(fourniture.EtatFiscalLogeId))
                                        {
                                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[NomencConsoLigneView.FournitureProperty.Name].EntityChildRef[fourniture.Entity].PropertiesRef[NomencConsoFournitureView.EtatFiscalLogeIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.EtatFiscDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.EtatFiscDifferents);
                                        }
                                        //contrôle 4: détention droit identique
                                        if (String.IsNullOrEmpty(detentionDroit))
                                        {
                                            detentionDroit = fourniture.DetentionDroitId;
                                        }
                                        else if (!detentionDroit.Equals(fourniture.DetentionDroitId))
                                        {
                                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[NomencConsoLigneView.FournitureProperty.Name].EntityChildRef[fourniture.Entity].PropertiesRef[NomencConsoFournitureView.DetentionDroitIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Fabrication.DetDroitDifferents, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.DetDroitDifferents);
                                        }
                                        //contrôle 5: Qt > 0
                                        if (fourniture.Qt <= 0)
                                        {
                                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[NomencConsoLigneView.FournitureProperty.Name].EntityChildRef[fourniture.Entity].PropertiesRef["Qt"].Violations.Add(BusinessErrorKindsGestionCom.NomencConso.QtInferieurZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.NomencConso.QtInferieurZero);
                                        }
                                    }
                                }
                            }
                            if (qtVin == 0)
                            {
                                e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.Fabrication.FourniturePasVinAlc, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.FourniturePasVinAlc);
                            }
                            else
                            {
                                if (qtVinLoge == 0)
                                {
                                    e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.Fabrication.ManqueFournitureVinAlcLoge, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.ManqueFournitureVinAlcLoge);
                                }
                            }
                        }
                    }
                    else
                    {
                        //avec le PdtFini vrac
                        if (e.EntityView.Fourniture.Count > 0)
                        {
                            //on vérifie que tous les produits sont Vin et que'il n'y a rien de loge
                            int qt = 0;
                            foreach (NomencConsoFournitureView fourniture in e.EntityView.Fourniture)
                            {
                                if (fourniture.VinAlc != null)
                                {
                                    qt++;
                                    if (fourniture.Conditionnement != null && fourniture.Conditionnement.Loge)
                                    {
                                        e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.Fabrication.FourniturePasVracVinAlc, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.FourniturePasVracVinAlc);
                                    }
                                }
                            }
                            if (qt == 0)
                            {
                                e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.Fabrication.FourniturePasVinAlc, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.FourniturePasVinAlc);
                            }
                        }
                    }
                }
                else
                {
                    if (e.EntityView.Fourniture.Count > 0)
                    {
                        foreach (NomencConsoFournitureView fourniture in e.EntityView.Fourniture)
                        {
                            if (fourniture.VinAlc != null)
                            {
                                if (fourniture.Conditionnement != null && fourniture.Conditionnement.Loge)
                                {
                                    e.BusinessResult.Violations.Add(BusinessErrorKindsGestionCom.Fabrication.FournitureUtiliseeDoitEtreVrac, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Fabrication.FournitureUtiliseeDoitEtreVrac);
                                }
                            }
                        }
                    }
                }
                
                #endregion

                #region Ajoute des lignes de fournitures
                if (e.BusinessResult.IsSuccess && !e.IsChildInError && e.EntityView.IsEditing)
                {
                    if ((e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.Fourniture.Count > 0)
                        (e.EntityView.Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.Fourniture.Clear();

                    foreach (NomencConsoFournitureView fourniture in e.EntityView.Fourniture)
                    {
                        if(fourniture.VinAlc != null && VinAlcRules.EstAncienneFamilleVCI(fourniture.VinAlc))
                            e.BusinessResult.AddWarning(() => fourniture.ProduitId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);

                        FabricationFournitureView ajoutFourniture = (Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication.Fourniture.Add();
                        ajoutFourniture.BeginEdit();
                        ajoutFourniture.Id = fourniture.Id;
                        ajoutFourniture.ProduitId = fourniture.ProduitId;
                        ajoutFourniture.QtUtilisee = fourniture.Qt;
                        ajoutFourniture.Pmpa = fourniture.Pmpa;
                        ajoutFourniture.QtDispo = fourniture.QtDispo;
                        ajoutFourniture.UniteStockId = fourniture.UniteStockId;
                        if (!GuidHelper.IsEqual(ajoutFourniture.LotId, fourniture.LotId))
                        {
                            ajoutFourniture.LotId = fourniture.LotId;
                        }
                        if (!GuidHelper.IsEqual(ajoutFourniture.FournisseurId, fourniture.FournisseurId))
                        {
                            ajoutFourniture.FournisseurId = fourniture.FournisseurId;
                        }
                        ajoutFourniture.DepotId = fourniture.DepotId;
                        ajoutFourniture.EmplacementId = fourniture.EmplacementId;
                        ajoutFourniture.MillesimeId = fourniture.MillesimeId;
                        ajoutFourniture.CondiId = fourniture.CondiId;
                        ajoutFourniture.CuveeId = fourniture.CuveeId;
                        ajoutFourniture.Degre = fourniture.Degre;
                        ajoutFourniture.DetentionDroitId = fourniture.DetentionDroitId;
                        ajoutFourniture.EtatFiscalLogeId = fourniture.EtatFiscalLogeId;
                        ajoutFourniture.VolAlcPur = fourniture.VolAlcPur;
                        ajoutFourniture.VolUtilise = fourniture.VolUtilise;
                        ajoutFourniture.EndEdit();
                    }
                }

               #endregion
            }
        }

        /// <summary>
        /// Abonne la ligne de consommation à l'ajout de fournitures
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomencConsoLigneViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            e.EntityView.OnAjouterFourniture += new AjouterFournitureEventHandler(EntityView_OnAjouterFourniture);
        }

        /// <summary>
        /// Permet de faire certains traitements avant de valider les ajouts de la nomenclature pour viticulture.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EntityView_OnAjouterFourniture(object sender, AjouterFournitureEventArgs e)
        {

            #region si logiciel viticole
            if (FabricationView.EstLogicielViti)
            {
                //on recupere les parametres nécessaires et on appelle la méthode permettant de déterminer l'action à effectuer

                //paramètre d'un produit
                Produit produit = null;
                FamArt famille = null;
                VinAlc vinAlc = null;
                Conditionnement condi = null;
                BusinessResult resultatRecup;


                produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(e.FournitureIdAVerifier, out resultatRecup);
                ThrowBusinessResult(resultatRecup);

                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.CondiProduitId))
                {
                    condi = Module.InstanceFor<ProduitDataProvider>().ConditionnementUIService.DonnerElement(produit.CondiProduitId.Value, out resultatRecup);
                    ThrowBusinessResult(resultatRecup);
                }

                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {

                    famille = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out resultatRecup);
                    ThrowBusinessResult(resultatRecup);
                }
                if (famille != null && !GuidHelper.IsNullOrEmpty(famille.VinAlcId))
                {

                    vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famille.VinAlcId, out resultatRecup);
                    ThrowBusinessResult(resultatRecup);
                }
                
                AjouterFournitureEventArgs.AjouterAction? action;
                action = DeterminerActionPourViti(vinAlc, condi);

                if (action != null)
                {
                    e.ActionAFaire = action.Value;
                    return;
                }
            }
            #endregion
            else
            {
                e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneAcceptee;
            }
        }
        /// <summary>
        /// Action à effectuer sur le DataProvider pour le EntityView_OnAjouterFourniture pour le viti
        /// </summary>
        /// <param name="vinAlcFournitureAVerifier"></param>
        /// <param name="condiFournitureAVerifier"></param>
        /// <returns></returns>
        private AjouterFournitureEventArgs.AjouterAction? DeterminerActionPourViti(VinAlc vinAlcFournitureAVerifier, Conditionnement condiFournitureAVerifier)
        {
            FabricationView fabrication = (Module as Lanlavik.GC.GestionCom.Stock.SaisieFabricationModule).CurrentItem.Fabrication;            

            AjouterFournitureEventArgs.AjouterAction? actionAFaire = null;

            if (fabrication.EstVrac || fabrication.ProduitFabrique.VinAlcUtilise == null)
            {
                if (vinAlcFournitureAVerifier != null && condiFournitureAVerifier != null && condiFournitureAVerifier.Loge)//la fabrication est vrac mais la fourniture que l'on essaie d'ajouter est loge
                {
                    actionAFaire = AjouterFournitureEventArgs.AjouterAction.NomenclatureEffacee;
                    DialogBoxService.ShowMessage("GestionCom.Stock.Erreur.Fabrication.ChgtNomencImpossiblePourFabVracCarArtAssLoge", MessageBoxButton.OK);
                }
                else
                {
                    actionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneAcceptee;
                }

            }
            else if (fabrication.ProduitFabrique.VinAlcUtilise != null && fabrication.ProduitFabrique.CondiUtilise != null && fabrication.ProduitFabrique.CondiUtilise.Loge && vinAlcFournitureAVerifier != null)
            {
                BusinessResult resultat = VinAlcRules.EstCompatible(vinAlcFournitureAVerifier, fabrication.ProduitFabrique.VinAlcUtilise);

                bool vinAlcNonCompatible = false;

                if (resultat.HasViolations(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible))
                {
                    vinAlcNonCompatible = true;
                    resultat.Clear(BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible);
                }
                if (CheckBusinessResult(resultat))
                {
                    if ((vinAlcNonCompatible == true) || (condiFournitureAVerifier != null && !GuidHelper.IsEqual(condiFournitureAVerifier.Id,fabrication.ProduitFabrique.CondiId)))
                    {
                        actionAFaire = AjouterFournitureEventArgs.AjouterAction.NomenclatureEffacee;
                        DialogBoxService.ShowMessage("GestionCom.Stock.Erreur.Fabrication.ChgtNomencImpossibleCarCondiDiffEtPasCompatibles", MessageBoxButton.OK);
                    }
                }
            }

            return actionAFaire;
        }
        #endregion
    }
}
