using Lanlavik.Data;
using Lanlavik.Data.Linq;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Convn;
using Lanlavik.GC.Common.InfosDossierCache;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.UIRules;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Touch;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common.Adaptateurs;
using Lanlavik.GC.Common.IRules;
using Lanlavik.GC.Common.SYSTEM;
using Lanlavik.GC.Common.SYSTEM.SYSTEM020;
using Lanlavik.GC.Common.Tiers.Rules;
using Lanlavik.GC.Common.UI;
using Lanlavik.Windows;
namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente
{
    using EntrepriseFacturanteLookupModule = Lanlavik.GC.GestionCom.Tiers.Lookup.EntrepriseFacturanteLookupModule;
    public partial class RegistreCaveVenteDetailView : EntityViewBase<RegistreCaveVenteDetail>
    {
        public Lanlavik.GC.GestionCom.Produits.Capsule CapsuleUtilise
        {
            get
            {
                Lanlavik.GC.GestionCom.Produits.Capsule retour = null;

                if (!GuidHelper.IsNullOrEmpty(CapsuleId))
                {
                    BusinessResult<Lanlavik.GC.GestionCom.Produits.Capsule> resultat = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService>().DonnerElement(CapsuleId.Value);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }

                return retour;
            }
        }

        public static readonly ViewValueProperty<RegistreCaveVenteDetailView, bool> EstNonCommercialisableProperty =
            RegisterProperty<bool>(r => r.EstNonCommercialisable, false);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView> RegistreCaveVenteDetailViewInstance =
            new EntityInstanceProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid?> CapsuleIdProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid?>("CapsuleId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, string> CommentaireProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, string>("Commentaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid> DepotIdProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid?> EmplacementIdProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid?>("EmplacementId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid> IdProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, double?> PrixUnitaireProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, double?>("PrixUnitaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, decimal?> QuantiteProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, decimal?>("Quantite");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid> SocieteIdProperty =
            new EntityValueProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid>("SocieteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, StockProduit, StockProduitView> ProduitDetailProperty =
            new EntityReferenceProperty<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, StockProduit, StockProduitView>("ProduitDetail");

        static RegistreCaveVenteDetailView()
        {
            CommentaireProperty.MaxLength = 255;
            DepotIdProperty.Changed += DepotIdProperty_Changed;
        }

        public bool EstNonCommercialisable
        {
            get { return GetValue(EstNonCommercialisableProperty); }
            set { SetValue(EstNonCommercialisableProperty, value); }
        }

        /// <summary>
        /// Construire une nouvelle instance de RegistreCaveVenteDetailView
        /// </summary>
        public RegistreCaveVenteDetailView()
        {
            RegistreCaveVenteDetailView.EstNonCommercialisableProperty.Changing += EstNonCommercialisableProperty_Changing;
            RegistreCaveVenteDetailView.EstNonCommercialisableProperty.Changed += EstNonCommercialisableProperty_Changed;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;
            StockProduitView.EtatFiscalIdProperty.Changing += EtatFiscalIdProperty_Changing;
            StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            CapsuleIdProperty.Changed += CapsuleIdProperty_Changed;
            EntrepriseFacturanteLookupModule.LookupEvents[SocieteIdProperty].Initialize += LookupSociete_Initialize;
            DepotLookupModule.LookupEvents[DepotIdProperty].Initialize += LookupDepot_Initialize;
            EmplacementLookupModule.LookupEvents[EmplacementIdProperty].Initialize += LookupEmplacement_Initialize;
            CapsuleLookupModule.LookupEvents[CapsuleIdProperty].Initialize += LookupCapsule_Initialize;
            StockProduitView.StockProduitViewInstance.Initialized += StockProduitViewInstance_Initialized;
            RegistreCaveVenteDetailView.RegistreCaveVenteDetailViewInstance.Initialized += RegistreCaveVenteDetailViewInstance_Initialized;
            LotDateTirageLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += RegistreCaveVenteDetailView_Initialize;
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += RegistreCaveVenteDetailView_Initialize1;
        }

        private void StockProduitViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<StockProduit, StockProduitView> e)
        {           
            e.EntityView.SynchroAutoCondi = false;
        }

        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            EstNonCommercialisable = false;
            Quantite = 0;
            if (ProduitDetail != null)
            {
                if(GuidHelper.IsNullOrEmpty(ProduitDetail.LotId))
                {
                    if (VinAlcCourant != null && VinAlcCourant.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.Oui)
                    {
                        DonnerLotParDefaut(e.EntityView);
                    }
                }
                else
                {
                    BusinessResult resultat;
                    Lot lot = Module.InstanceFor<LotUIService>().DonnerElement(ProduitDetail.LotId.Value, out resultat);
                    if (CheckBusinessResult(resultat) && lot.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable)
                    {
                        EstNonCommercialisable = true;
                        e.EntityView.LotId = lot.Id;
                    }
                }
            }
        }

        private void RegistreCaveVenteDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView> e)
        {
            if(e.EntityView != null && e.EntityView.ParentView != null)
            {
                BusinessResult<bool> resultat = RegistreCaveVenteRules.EstNonCommercialisableSelonLot(e.EntityView.ProduitDetail.LotId, new ChargerLotParId(Module.InstanceFor<LotUIService>().DonnerElement));
                if (CheckBusinessResult(resultat))
                {
                    e.EntityView.EstNonCommercialisable = resultat.Value;
                }
            }
        }

        private void EstNonCommercialisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, bool> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User)
            {
                // Modifier le lot selon si ce produit n'est pas commercialisable ou pas 
                if(VinAlcCourant != null)
                {
                    bool modifierLot = false;
                    if (!GuidHelper.IsNullOrEmpty(e.EntityView.ProduitDetail.LotId))
                    {
                        BusinessResult<Lot> resultat = Module.InstanceFor<LotUIService>().DonnerElement(e.EntityView.ProduitDetail.LotId.Value);
                        if (CheckBusinessResult(resultat) && resultat.Value != null)
                        {
                            if (resultat.Value.TypeCommercialisation == StockCst.TypeCommercialisation.Commercialisable && !EstNonCommercialisable ||
                                resultat.Value.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable && EstNonCommercialisable)
                            {
                                modifierLot = true;
                            }
                        }
                    }

                    if(!modifierLot)
                    {
                        DonnerLotParDefaut(e.EntityView.ProduitDetail);
                    }                    
                }
            }
        }

        private void LookupDepot_Initialize(object sender, InitializeLookupModuleEventArgs<DepotLookupFilter> e)
        {
            e.Params.Mode = CommonCst.ModeSocieDepotEmpltEnum.AvecSocieteDepotEmplt;
        }

        private void RegistreCaveVenteDetailView_Initialize1(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            if (EstNonCommercialisable)
            {
                e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.NonCommercialisable;
            }
            else
            {
                e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.Tous;
            }
            e.Params.TypeCommercialisationPourCreation = e.Params.TypeCommercialisation.Value;
            e.Params.ProduitId = ProduitDetail.Id;
            e.Params.SocieteId = SocieteId;
            e.Params.DepotId = DepotId;
        }

        private void EstNonCommercialisableProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, bool> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.User && !GuidHelper.IsNullOrEmpty(e.EntityView.ProduitDetail.CondiId) && e.ProposedValue)
            {
                BusinessResult<Conditionnement> resultat = Module.InstanceFor<ConditionnementUIService>().DonnerElement(e.EntityView.ProduitDetail.CondiId);
                if (CheckBusinessResult(resultat) && resultat.Value != null)
                {
                    if (!resultat.Value.Loge)
                    {
                        e.CancelValue = true;
                        DialogBox.Error(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.RegistreCaveVente.NonCommercialisableImpossible"));
                    }
                }
            }
        }

        private void RegistreCaveVenteDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.TypeCommercialisation = StockCst.TypeCommercialisation.NonCommercialisable;
            e.Params.TypeCommercialisationPourCreation = e.Params.TypeCommercialisation.Value;
            e.Params.ProduitId = ProduitDetail.Id;
            e.Params.SocieteId = SocieteId;
            e.Params.DepotId = DepotId;
            e.Params.UniteStockId = ProduitDetail.UniteStockId;
        }

        private static void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid> e)
        {
            BusinessResult<Depot> depotResult = e.EntityView.Module.InstanceFor<DepotUIService>().DonnerElement(e.CurrentValue);
            if (e.EntityView.CheckBusinessResult(depotResult))
            {
                if (!depotResult.Value.DepotsSocietes.Exists(d => GuidHelper.IsEqual(d.SocieteId, e.EntityView.SocieteId)))
                {
                    // La société n'est plus valide pour ce dépôt, sélectionner la 1re société du dépôt
                    e.EntityView.SocieteId = depotResult.Value.DepotsSocietes[0].SocieteId;
                }
            }
        }
        private void EtatFiscalIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, string> e)
        {
            //Interdire la modification directe de l'etat fiscal
            e.CancelValue = true;
        }

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            BusinessResult<Conditionnement> condi = Module.InstanceFor<ConditionnementUIService>().DonnerElement(e.CurrentValue);
            if(CheckBusinessResult(condi) && condi.Value != null)
            {
                CapsuleListeFilter filtre = new CapsuleListeFilter();
                filtre.Centilisation = condi.Value.Volume;

                // Filtre sur le type de capsule selon l'état fiscal
                if (string.Equals(e.EntityView.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                {
                    filtre.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.Neutre;
                }
                else if (string.Equals(e.EntityView.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    filtre.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.CapsuleSap;
                }
                else
                {
                    filtre.TypeCapsule = Produits.CapsuleListeCst.TypeCapsuleListeEnum.CapsuleRCC;
                }
                
                // Filtre suivant le conditionnement des capsules
                BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.Produits.Capsule>> capsuleResult = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService>().DonnerListeCapsuleFiltrees(filtre);
                if(CheckBusinessResult(capsuleResult) && capsuleResult.Value != null && capsuleResult.Value.Count() == 1)
                {
                    // Sélectionner la capsule s'il n'y a qu'une possibilité, sinon la désélectionner
                    CapsuleId = capsuleResult.Value.First().Id;
                }
                else
                {
                    CapsuleId = null;
                }

                
                if(!condi.Value.Loge)
                {
                    // Le conditionnement n'est pas loge donc on n'a pas de lot
                    EstNonCommercialisable = false;
                    ProduitDetail.LotId = null;
                    return;
                }
                DonnerLotParDefaut(e.EntityView);
            }
        }

        private void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RegistreCaveVenteDetail, RegistreCaveVenteDetailView, Guid?> e)
        {
            if(ProduitDetail.EntrepotFiscalUtilise != null && !GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult<EntrFisc> entrFisc = Module.InstanceFor<EntrFiscUIService>().DonnerElement(ProduitDetail.EntrepotFiscalUtilise.Id);
                if (CheckBusinessResult(entrFisc) && entrFisc.Value != null)
                {
                    BusinessResult resultat;
                    Produits.Capsule capsule = Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.CapsuleUIService>().DonnerElement(e.CurrentValue.Value, out resultat);
                    if (CheckBusinessResult(resultat))
                    {
                        if(!ProduitDetail.IsEditing)
                        {
                            ProduitDetail.BeginEdit();
                        }

                        ProduitDetail.DetentionDroitId = RegistreCaveVenteRules.DeterminerDetentionDroitCapsuleCRD(capsule.TypeDeCapsule, entrFisc.Value);
                    }
                }
            }
        }

        private void LookupSociete_Initialize(object sender, InitializeLookupModuleEventArgs<EntrepriseFacturanteLookupFilter> e)
        {
            e.Params.Mode = CommonCst.ModeSocieDepotEmpltEnum.AvecSocieteDepotEmplt;
            if (!GuidHelper.IsNullOrEmpty(DepotId))
            {
                e.Params.DepotId = DepotId;
            }
        }

        private void LookupEmplacement_Initialize(object sender, InitializeLookupModuleEventArgs<EmplacementFiltre> e)
        {
            e.Params.DepotId = DepotId;
        }

        private void LookupCapsule_Initialize(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            RegistreCaveVenteRules.DeterminerCapsuleListeFilter(e.Params, ProduitDetail.Entity, ProduitDetail.VinAlcUtilise, ProduitDetail.CondiUtilise);
        }

        private void DonnerLotParDefaut(StockProduitView stockProduit)
        {
            if (stockProduit.Produit != null && stockProduit.CondiUtilise != null)
            {
                INAOAppellation INAOApp = DonnerINAOAppellationCourant(stockProduit.VinAlc);
                BusinessResult<bool> isProduitContexteChampagneRCA = ProduitRules.EstProduitContexteChampagneRCA(stockProduit.Produit,
                                                                                                                 stockProduit.VinAlc,
                                                                                                                 INAOApp,
                                                                                                                 InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif,
                                                                                                                 stockProduit.CondiUtilise);
                if (CheckBusinessResult(isProduitContexteChampagneRCA))
                {
                    if (isProduitContexteChampagneRCA.Value)
                    {
                        BusinessResult<Lot> resultLot = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(EstNonCommercialisable, stockProduit.Produit.Id, stockProduit.CondiUtilise.Id, stockProduit.Module);

                        if (CheckBusinessResult(resultLot))
                        {
                            if (!GuidHelper.IsEqual(stockProduit.LotId, resultLot.Value?.Id))
                            {
                                stockProduit.BeginEdit();
                                stockProduit.LotId = resultLot.Value?.Id;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renvoi l'INAOAppellation associée à l'AOC VinAlc en parametre
        /// </summary>
        /// <param name="vinAlc">VinAlc dont on souhaite connaître l'appellation</param>
        /// <returns>INAOAppellation associée</returns>
        private INAOAppellation DonnerINAOAppellationCourant(VinAlc vinAlc)
        {
            var retour = new BusinessResult<INAOAppellation>();
            
            if (vinAlc != null)
            {
                if (vinAlc.InaoAppelationId.HasValue)
                {
                    retour = Module.InstanceFor<INAOAppellationUIService>().DonnerElement(vinAlc.InaoAppelationId.Value);
                }
            }
            CheckBusinessResult(retour);
            return retour.Value;
        }

        #region Propriétés deviennent readonly avec le TV 0

        /// <summary>
        /// Obtient le volume pure de la quantitée du produit
        /// </summary>
        [DependOn("Quantite")]
        [DependOn("ProduitDetail.Degre")]
        [DependOn("ProduitDetail.CondiId")]
        public double VolumeAlcoolPur
        {
            get
            {
                double degreAlcool = 0;

                if (ProduitDetail.Degre.HasValue)
                {
                    degreAlcool = ProduitDetail.Degre.Value;
                }

                return VinAlcRules.CalculerVolumeEnAlcoolPur((double)Volume, degreAlcool);
            }
        }
        #endregion

        #region Droits d'accès
        /// <summary>
        /// Va déterminer si la colonne degré est visible ou non
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public RightType DegreRightType
        {
            get
            {
                if (ProduitDetail.VinAlcUtilise != null)
                {
                    return GCRightTypeHelper.IsVisibleToRightType(VinAlcRules.EstConcerneParAlcoolPur(ProduitDetail.VinAlcUtilise.TypeVinAlcId.Value, ProduitDetail.VinAlcUtilise.QualiteAlcId, ProduitDetail.VinAlcUtilise.DematLibelleFiscal));
                }

                return RightType.Visible;
            }
        }

        /// <summary>
        /// Permet de calculer le volume
        /// </summary>
        [DependOn("ProduitDetail.Id")] // Dépendance sur l'ID du produit car on charge de nouveau produit (changement d'article)
        [DependOn("Quantite")] // Dépendance sur la quantité
        public decimal Volume
        {
            get
            {
                if (Quantite.HasValue && !EnumerableHelper.IsNullOrEmpty(ProduitDetail.UniteStockId) && ProduitDetail.CondiUtilise != null)
                {
                    BusinessResult resultat;

                    decimal retour = StockRules.ConvQtStockVersVolume((double)Quantite.Value,
                                                                       ProduitDetail.UniteStockId,
                                                                       ProduitDetail.CondiUtilise != null ? ProduitDetail.CondiUtilise.Volume : 0,
                                                                       ProduitDetail.CondiUtilise != null ? ProduitDetail.CondiUtilise.Code : null,
                                                                       EmbalUtilise != null ? EmbalUtilise.QtColis : 0,
                                                                       EmbalUtilise != null ? EmbalUtilise.Code : null,
                                                                       out resultat);

                    if (CheckBusinessResult(resultat))
                    {
                        return retour;
                    }
                }

                return 0;
            }
        }


        /// <summary>
        /// Données chargées à partir de l'IdProduit de ProduitDetail.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public Produit ProduitCourant
        {
            get
            {
                if(ProduitDetail != null && !GuidHelper.IsNullOrEmpty(ProduitDetail.Id))
                {
                    BusinessResult<Produit> resu = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(ProduitDetail.Id);
                    if(CheckBusinessResult(resu))
                    {
                        return resu.Value;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Donne la quantité en stock disponible
        /// </summary>
        [DependOn("EmplacementId")]
        [DependOn("ProduitDetail.EvolutionStockDisponible")]
        public double? QteDispo
        {
            get
            {
                if(ProduitDetail != null && ProduitDetail.EvolutionStockDisponible)
                {
                    return ProduitDetail.DonnerStockDisponible(EmplacementId);
                }
                return null;
            }
        }

        /// <summary>
        /// Indique si la société est modifiable dans la ligne, si le dépôt n'a qu'une seule société associée alors non sinon oui
        /// </summary>
        [DependOn("DepotId")]
        public RightType SocieteCellRightType
        {
            get
            {
                BusinessResult<Depot> resultat = Module.InstanceFor<DepotUIService>().DonnerElement(DepotId);
                if (CheckBusinessResult(resultat) && resultat.Value.DepotsSocietes.Count > 1)
                {
                    return RightType.Editable;
                }
                return RightType.Visible;
            }
        }

        /// <summary>
        /// Indique si la capsule est éditable
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.DetentionDroitId")]
        public RightType CapsuleRightType
        {
            get
            {
                if (ProduitDetail.VinAlcUtilise != null && string.Equals(ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.Editable;
                }
                return RightType.Visible;
            }
        }

        /// <summary>
        /// Indique si la détention droit est éditable
        /// </summary>
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.DetentionDroitCellRightType")]
        public RightType CelluleDetentionRightType
        {
            get
            {
                if (ProduitDetail != null && VinAlcCourant != null)
                {
                    // Case modifiable si on connait des infos qui permettent de la calculer
                    if (EntrFiscUtilise != null && ParamRegion != null && !VinAlcCourant.UniquementAcquittes)
                    {
                        BusinessResult<IEnumerable<VinAlc>> resultat = ParametreComptaMatDataProvider.VinAlcUIService.DonnerListe();
                        if (CheckBusinessResult(resultat))
                        {
                            return RightTypeHelper.GetMoreRestritive(ProduitDetail.DetentionDroitCellRightType, RightTypeHelper.ReadOnlyToRightType(!EntrFiscRules.AfficherColonneDetention(EntrFiscUtilise, VinAlcRules.EstPaiementMiseBt(resultat.Value.ToList()))));
                        }
                        return RightType.Hidden;
                    }
                    else
                    {
                        return RightType.Visible;
                    }
                }
                return RightType.Hidden;
            }
        }

        public EntrFisc EntrFiscUtilise
        {
            get
            {
                EntrFisc retour = null;
                if (DepotSocieteUtilise != null && !GuidHelper.IsNullOrEmpty(DepotSocieteUtilise.EntrFiscId))
                {
                    BusinessResult<EntrFisc> resultat = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(DepotSocieteUtilise.EntrFiscId.Value);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }
                return retour;
            }
        }
        #endregion

        #region Rights
        /// <summary>
        /// Obtient le droit selon que le produit relève du contexte Champagne RCA.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public RightType CommercialisableRightType
        {
            get
            {
                BusinessResult<bool> isProduitContexteChampagneRCA = Module.InstanceFor<ProduitUIService>().EstProduitContexteChampagneRCA(ProduitDetail.Id, ProduitDetail.CondiId);
                if (CheckBusinessResult(isProduitContexteChampagneRCA) && isProduitContexteChampagneRCA.Value)
                {
                    return RightType.Editable;
                }
                return RightType.Visible;
            }
        }

        /// <summary>
        /// Obtient le droit du menu contextuel liste des dates de tirage d'un produit.
        /// </summary>
        [DependOn("EstNonCommercialisable")]
        [DependOn("CommercialisableRightType")]
        public RightType DateTirageRightType
        {
            get
            {
                return RightTypeHelper.GetMoreRestritive(CommercialisableRightType, RightTypeHelper.ReadOnlyToRightType(!EstNonCommercialisable));
            }
        }

        /// <summary>
        /// Obtient le droit de la cellule du lot.
        /// </summary>
        [DependOn("EstNonCommercialisable")]
        public RightType CelluleLotRightType
        {
            get
            {
                if(EstNonCommercialisable)
                {
                    return RightType.Visible;
                }
                return RightType.Editable;
            }
        }

        private DepotSociete DepotSocieteUtilise
        {
            get
            {
                DepotSociete retour = null;
                DepotSociete cleDepotSociete = new DepotSociete();
                cleDepotSociete.SocieteId = SocieteId;
                cleDepotSociete.DepotId = DepotId;
                BusinessResult<DepotSociete> resultat = Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElement(EntityKey.Create(cleDepotSociete));
                if (CheckBusinessResult(resultat))
                {
                    retour = resultat.Value;
                }
                return retour;
            }
        }

        private ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return Module.InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        private ParamRegion ParamRegion
        {
            get
            {
                ParamRegion retour = null;
                if (EntrFiscUtilise != null)
                {
                    BusinessResult<ParamRegion> resultat = ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFiscAvecBusinessResult(EntrFiscUtilise.ParamRegionId, EntrFiscUtilise.Id);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }
                return retour;
            }
        }

        private VinAlc VinAlcCourant
        {
            get
            {
                VinAlc retour = null;
                FamArt famart = FamArtCourant;
                if(famart != null && !GuidHelper.IsNullOrEmpty(famart.VinAlcId))
                {
                    BusinessResult<VinAlc> resultat = ParametreComptaMatDataProvider.VinAlcUIService.DonnerElement(famart.VinAlcId);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }
                return retour;
            }
        }

        private FamArt FamArtCourant
        {
            get
            {
                FamArt retour = null;
                Produit produit = ProduitCourant;
                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    BusinessResult<FamArt> resultat = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }
                return retour;
            }
        }
        #endregion

        private Emballage EmbalUtilise
        {
            get
            {
                Emballage retour = null;
                Produit produit = ProduitCourant;
                if (produit != null && !GuidHelper.IsNullOrEmpty(produit.EmballageId))
                {
                    BusinessResult<Emballage> resultat = Module.InstanceFor<ProduitDataProvider>().EmballageUIService.DonnerElement(produit.EmballageId.Value);
                    if (CheckBusinessResult(resultat))
                    {
                        retour = resultat.Value;
                    }
                }
                return retour;
            }
        }

        /// <summary>
        /// Libellé court du produit de la ligne
        /// </summary>
        [DependOn("ProduitDetail.ProduitKey")]
        public string LibelleProduit
        {
            get
            {
                if (ProduitDetail != null && ProduitDetail.ProduitUtilise != null)
                {
                    return ProduitDetail.ProduitUtilise.LibCourt;
                }
                return string.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? CapsuleId
        {
            get { return GetValue(CapsuleIdProperty); }
            set { SetValue(CapsuleIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get { return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixUnitaire
        {
            get { return GetValue(PrixUnitaireProperty); }
            set { SetValue(PrixUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Quantite
        {
            get { return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockProduitView ProduitDetail
        {
            get { return GetValue(ProduitDetailProperty); }
        }
    }
}
