using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Text;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    /// <summary>
    /// Vue de Habillage
    /// </summary> 
    public class HabillageView : EntityViewBase<Habillage>
    {
        private bool _miseSaisieTireBouche;

        #region Définition des propriétés del'entité

        /// <summary>
        /// Instance property validation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Habillage, HabillageView> HabillageViewInstance = new EntityInstanceProperty<Habillage, HabillageView>();

        /// <summary>
        /// CommentaireProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.String> CommentaireProperty =
            new EntityValueProperty<Habillage, HabillageView, System.String>("Commentaire");

        /// <summary>
        /// DepotIdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Guid> DepotIdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Guid>("DepotId");

        /// <summary>
        /// DtProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Nullable<System.DateTime>> DtProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Nullable<System.DateTime>>("Dt");

        /// <summary>
        /// DtSystemeProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Nullable<System.DateTime>> DtSystemeProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Nullable<System.DateTime>>("DtSysteme");

        /// <summary>
        /// IdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Guid> IdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Guid>("Id");

        /// <summary>
        /// MvtComptaMatIdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Guid>> MvtComptaMatIdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Guid>>("MvtComptaMatId");

        /// <summary>
        /// MvtStockIdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Guid> MvtStockIdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Guid>("MvtStockId");

        /// <summary>
        /// NrOrdreFabricationProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.String> NrOrdreFabricationProperty =
            new EntityValueProperty<Habillage, HabillageView, System.String>("NrOrdreFabrication");

        /// <summary>
        /// NrPieceProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Int32>> NrPieceProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Int32>>("NrPiece");

        /// <summary>
        /// OrdreFabricationIdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Guid>> OrdreFabricationIdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Nullable<System.Guid>>("OrdreFabricationId");

        /// <summary>
        /// SocieteIdProperty property identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Habillage, HabillageView, System.Guid> SocieteIdProperty =
            new EntityValueProperty<Habillage, HabillageView, System.Guid>("SocieteId");

        /// <summary>
        /// DetailProperty property list identifier
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<Habillage, HabillageView, HabillageDetail, HabillageDetailView> DetailProperty
            = new EntityListProperty<Habillage, HabillageView, HabillageDetail, HabillageDetailView>("Detail");
        #endregion

        static HabillageView()
        {
            HabillageViewInstance.Validating += HabillageViewInstance_Validating;

            DepotIdProperty.Changed += DepotIdProperty_Changed;
            HabillageViewInstance.Initialized += HabillageViewInstance_Initialized;
        }

        private static void HabillageViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Habillage, HabillageView> e)
        {
            if (e.EntityView.Detail != null && e.EntityView.Detail.Count > 0 && e.EntityView.Detail[0].ProduitUtilise != null)
            {
                e.EntityView.MiseSaisieTireBouche = e.EntityView.Detail[0].ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
            }
            else
            {
                e.EntityView.MiseSaisieTireBouche = (e.EntityView.Module as SaisieHabillageModule).ParamGeneralHabillageTireBouche;
            }
        }

        /// <summary>
        /// Vide les emplacements des lignes de détail lorsque le dépôt ne gère pas les emplacements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DepotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Habillage, HabillageView, Guid> e)
        {
            if (e.EntityView.IsEditing && e.EntityView.Depot != null
                && !e.EntityView.Depot.GestionEmplacement
                && e.EntityView.Detail != null && e.EntityView.Detail.Count > 0)
            {
                foreach (HabillageDetailView HabillageDetailV in e.EntityView.Detail)
                {
                    if (!HabillageDetailV.EmplacementUtiliseId.IsNullOrEmpty() || !HabillageDetailV.EmplacementHabilleId.IsNullOrEmpty())
                    {
                        // Si l'item courant est en modification, on n'est peut-être en erreur et il faut alors vider les emplacements avant d'appeler EndEdit()
                        if (e.EntityView.Detail.CurrentItem != null && e.EntityView.Detail.CurrentItem.IsEditing)
                        {
                            if (!e.EntityView.Detail.CurrentItem.EmplacementUtiliseId.IsNullOrEmpty())
                            {
                                e.EntityView.Detail.CurrentItem.EmplacementUtiliseId = null;
                            }
                            if (!e.EntityView.Detail.CurrentItem.EmplacementHabilleId.IsNullOrEmpty())
                            {
                                e.EntityView.Detail.CurrentItem.EmplacementHabilleId = null;
                            }
                            e.EntityView.Detail.CurrentItem.EndEdit();
                        }

                        if (!HabillageDetailV.IsEditing)
                        {
                            HabillageDetailV.BeginEdit();
                        }
                        if (!HabillageDetailV.EmplacementUtiliseId.IsNullOrEmpty())
                        {
                            HabillageDetailV.EmplacementUtiliseId = null;
                        }
                        if (!HabillageDetailV.EmplacementHabilleId.IsNullOrEmpty())
                        {
                            HabillageDetailV.EmplacementHabilleId = null;
                        }
                        HabillageDetailV.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Lanlavik.GC.GestionCom.Stock.SaisieHabillage.HabillageView"/>.
        /// </summary>
        public HabillageView()
        {
            HabillageViewInstance.SetDefaultValues += HabillageViewInstance_SetDefaultValues;
        }

        private void HabillageViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Habillage, HabillageView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            if ((this.Module as SaisieHabillageModule).HabillageOrdre == null)
            {
                if (!(this.Module as SaisieHabillageModule).EstDepuisMiseBt)
                {
                    e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
                    MiseSaisieTireBouche = (this.Module as SaisieHabillageModule).ParamGeneralHabillageTireBouche;

                }
                else
                {
                    if (Detail != null && Detail.Count > 0 && Detail[0].ProduitUtilise != null)
                    {
                        MiseSaisieTireBouche = Detail[0].ProduitUtilise.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                    }
                    else
                    {
                        MiseSaisieTireBouche = (this.Module as SaisieHabillageModule).ParamGeneralHabillageTireBouche;
                    }
                }
            }
            
        }

        private static void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<Habillage, HabillageView> e)
        {
            if (e.EntityView.Dt.HasValue)
            {
                List<Guid> depotsIds = new List<Guid>();
                depotsIds.Add(e.EntityView.DepotId);
                BusinessResult<bool> result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(e.EntityView.SocieteId, depotsIds, e.EntityView.Dt.Value);
                e.BusinessResult.Merge(result);
                if (e.BusinessResult.IsSuccess && !result.Value)
                {
                    Habillage entite = e.EntityView.Entity;
                    e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }
                if (e.BusinessResult.IsSuccess)
                {
                    Boolean existeDrmMoisEnCours;
                    DateTime momentDrmIdentifie;
                    BusinessResult<bool> resultDateSaisieAppartientDRMEnCours = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(e.EntityView.SocieteId, depotsIds, e.EntityView.Dt.Value, out existeDrmMoisEnCours, out momentDrmIdentifie);
                    e.BusinessResult.Merge(resultDateSaisieAppartientDRMEnCours);
                    if (e.BusinessResult.IsSuccess && !resultDateSaisieAppartientDRMEnCours.Value)
                    {
                        Habillage entite = e.EntityView.Entity;
                        if (existeDrmMoisEnCours)
                        {
                            MessageBoxResult resultat = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", momentDrmIdentifie.ToString("MM/yyyy", CultureInfo.CurrentCulture), e.EntityView.Dt.Value.ToShortDateString()), MessageBoxButton.YesNo);
                            if (resultat != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning(() => entite.Dt, BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        private static void HabillageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Habillage, HabillageView> e)
        {
            if (!e.EntityView.Dt.HasValue || e.EntityView.Dt.Equals(0))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DtProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }
            else if (e.EntityView.SituationDt.Equals(ParametreCst.SituationDt.CampagneCloturee))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DtProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneCloturee, BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneCloturee, e.EntityView.Dt.Value.ToShortDateString());
            }
            ControlerDateSaisieCampagneEtDrm(e);

            BusinessResult resultat;

            EntrepriseFacturante entrepriseFact = e.EntityView.Module.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(e.EntityView.SocieteId, out resultat);
            e.EntityView.ThrowBusinessResult(resultat);

            if (entrepriseFact == null)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[SocieteIdProperty.Name].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            if (e.EntityView.Depot != null)
            {
                if (e.EntityView.DepotSociete == null)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotHorsSociete, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotHorsSociete, e.EntityView.Depot.Nom, "");
                }
                if (e.EntityView.DepotSociete == null)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotHorsSociete, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotHorsSociete, (e.EntityView.Depot != null ? e.EntityView.Depot.Nom : ""), "");
                }
                else if (e.EntityView.DepotSociete.EntrFiscId.IsNullOrEmpty())
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotSansEntrFisc, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotSansEntrFisc, (e.EntityView.Depot != null ? e.EntityView.Depot.Nom : ""));
                }
            }
            else
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            foreach (HabillageDetailView item in e.EntityView.Detail)
            {
                if (!(item.ProduitUtiliseId).Equals(Guid.Empty))
                {
                    if ((item.ProduitHabilleId).Equals(Guid.Empty) && !((e.EntityView.Module as SaisieHabillageModule).EstDepuisMiseBt))
                    {
                        e.BusinessResult.EntitiesRef[item.Entity].PropertiesRef[HabillageDetailView.ProduitHabilleKeyProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Habillage.PdtHabilleInexistant, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.PdtHabilleInexistant, " ");
                    }

                }
                BusinessResult retourLigne;
                item.Verifier_CoherenceGenerale(out retourLigne);
                if (retourLigne.HasViolations())
                {
                    e.BusinessResult.Merge(retourLigne);
                }
            }
        }

        /// <summary>
        /// Obtient le dépôt de <see cref="HabillageView.Habillage"/>.
        /// </summary>
        /// <value>
        /// Dépôt de <see cref="HabillageView.DepotId"/>.
        /// </value>
        public Depot Depot
        {
            get
            {
                if (!DepotId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    Depot depot = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(DepotId, out result);
                    ThrowBusinessResult(result);
                    return (depot);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Obtient le relation des dépôts à la société de <see cref="HabillageView.Depot"/>.
        /// </summary>
        /// <value>
        /// Relation des dépôts à la société de <see cref="HabillageView.Depot"/> s'il y en a un, null sinon.
        /// </value>
        public DepotSociete DepotSociete
        {
            get
            {
                if (!DepotId.IsNullOrEmpty() && !SocieteId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    DepotSociete depot = Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(SocieteId, DepotId, out result);
                    ThrowBusinessResult(result);
                    return (depot);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets or sets MiseSaisieTireBouche
        /// </summary>
        public bool MiseSaisieTireBouche
        {
            get
            {
                return _miseSaisieTireBouche;
            }
            set
            {
                if (_miseSaisieTireBouche != value)
                {
                    _miseSaisieTireBouche = value;
                    RaisePropertyChanged("MiseSaisieTireBouche");
                }
            }
        }

        /// <summary>
        /// Gets the MiseSaisieProduitCommercial
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        public bool MiseSaisieProduitCommercial
        {
            get
            {
                return !MiseSaisieTireBouche;
            }
        }

        [DependOn("NrPiece")]
        public String NrPieceLibelle
        {
            get
            {
                if (NrPiece > 0)
                {
                    return NrPiece.Value.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the SituationDt based on Dt, DepotId and SocieteId
        /// </summary>
        /// <value>
        /// The situation dt.
        /// </value>
        [DependOn("Dt")]
        [DependOn("SocieteId")]
        [DependOn("DepotId")]
        public ParametreCst.SituationDt SituationDt
        {
            get
            {
                DateTime dateInferieureAuMois = new DateTime(Dt.Value.Year, Dt.Value.Month, 1);
                EntrFiscMoisInfoUIService serviceMoisInfo = this.Module.InstanceFor<DeclarationsDataProvider>(DeclarationsDataProvider.DefaultDescription).EntrFiscMoisInfoUIService;
                Guid entrepriseFiscaleId = this.DepotSociete != null && this.DepotSociete.EntrFiscId.HasValue ? this.DepotSociete.EntrFiscId.Value : Guid.Empty;
                
                BusinessResult result;
                EntrFiscMoisInfo moisInfo = serviceMoisInfo.DonnerElementParEntityKey(entrepriseFiscaleId, dateInferieureAuMois, out result);
                ThrowBusinessResult(result);

                if (moisInfo == null)
                {
                    //La date n'est pas dans une campagne ouverte.
                    return ParametreCst.SituationDt.DateNonComprise;
                }

                return moisInfo.SituationDt;
            }
        }

        /// <summary>
        /// Récupère le volume du produit habillé.
        /// </summary>
        /// <value>
        /// Le volume du produit habillé.
        /// </value>
        [DependOn("Detail[AnyItems].VolHabille")]
        public decimal VolHabille
        {
            get
            {
                decimal volHabille = 0;
                foreach (var item in Detail)
                {
                    volHabille += item.VolHabille;
                }
                return volHabille;
            }
        }

        /// <summary>
        /// Récupère le libellé de NrOrdre avec son libellé.
        /// </summary>
        /// <value>
        /// Le libelle de NrOrdreFabrication.
        /// </value>
        [DependOn("NrOrdreFabrication")]
        public String NrOrdreFabricationLibelle
        {
            get
            {
                if (!String.IsNullOrEmpty(NrOrdreFabrication))
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieHabillageForm.NrOrdre", NrOrdreFabrication);
                }
                return string.Empty;
            }
        }

        [DependOn("MiseSaisieTireBouche")]
        public RightType MillesimeUtiliseRightType
        {
            get
            {
                return (MiseSaisieTireBouche && VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.VIN_ALCOOL)).VisibilityToRightType();
            }
        }

        [DependOn("MiseSaisieTireBouche")]
        public Visibility MiseSurPdtCommercialVisibilite
        {
            get { return BoolToVisibility(!MiseSaisieTireBouche); }
        }

        [DependOn("MiseSaisieTireBouche")]
        public RightType MiseSurTireBoucheRightType
        {
            get
            {
                return MiseSaisieTireBouche.VisibilityToRightType();
            }
        }

        [DependOn("MiseSaisieTireBouche")]
        public RightType CuveeRightType
        {
            get
            {
                return (MiseSaisieTireBouche &&
                        VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.SAISIE_ENTREE_SORTIE_LABO_OPERATION).Visible == true).VisibilityToRightType();
            }
        }

        public Visibility CuveeVisibilite
        {
            get
            {
                return BoolToVisibility(!InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif);
            }
        }

        [DependOn("DepotId")]
        [DependOn("Detail.CurrentItem.ProduitUtiliseId")]
        public RightType EmplacementUtiliseRightType
        {
            get
            {
                return
                RightTypeHelper.GetMoreRestritive(
                    RightTypeHelper.GetMoreRestritive(
                        VisibiliteGestionComUIService.EstVisibleConcept(
                            VisibiliteGestionComEnum.EMPLACEMENT).VisibilityToRightType(),
                        (Depot == null || !Depot.GestionEmplacement).ReadOnlyToRightType()),
                    (Detail.CurrentItem == null || Detail.CurrentItem.ProduitUtilise == null || !(Detail.CurrentItem.ProduitUtilise.GestionEmplacement)).ReadOnlyToRightType());
            }
        }

        [DependOn("DepotId")]
        [DependOn("Detail.CurrentItem.ProduitHabilleId")]
        public RightType EmplacementHabilleRightType
        {
            get
            {
                return
                RightTypeHelper.GetMoreRestritive(
                    RightTypeHelper.GetMoreRestritive(
                        VisibiliteGestionComUIService.EstVisibleConcept(
                            VisibiliteGestionComEnum.EMPLACEMENT).VisibilityToRightType(),
                        (Depot == null || !Depot.GestionEmplacement).ReadOnlyToRightType()),
                    (Detail.CurrentItem == null || Detail.CurrentItem.ProduitHabille == null || !(Detail.CurrentItem.ProduitHabille.GestionEmplacement)).ReadOnlyToRightType());
            }
        }

        #region Accesseurs de l'entité

        /// <summary>
        /// Gets or sets Commentaire
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String Commentaire { get { return GetValue(CommentaireProperty); } set { SetValue(CommentaireProperty, value); } }

        /// <summary>
        /// Gets or sets DepotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId { get { return GetValue(DepotIdProperty); } set { SetValue(DepotIdProperty, value); } }

        /// <summary>
        /// Gets or sets Dt
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Dt { get { return GetValue(DtProperty); } set { SetValue(DtProperty, value); } }

        /// <summary>
        /// Gets or sets DtSysteme
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DtSysteme { get { return GetValue(DtSystemeProperty); } set { SetValue(DtSystemeProperty, value); } }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }

        /// <summary>
        /// Gets or sets MvtComptaMatId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> MvtComptaMatId { get { return GetValue(MvtComptaMatIdProperty); } set { SetValue(MvtComptaMatIdProperty, value); } }

        /// <summary>
        /// Gets or sets MvtStockId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid MvtStockId { get { return GetValue(MvtStockIdProperty); } set { SetValue(MvtStockIdProperty, value); } }

        /// <summary>
        /// Gets or sets NrOrdreFabrication
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.String NrOrdreFabrication { get { return GetValue(NrOrdreFabricationProperty); } set { SetValue(NrOrdreFabricationProperty, value); } }

        /// <summary>
        /// Gets or sets NrPiece
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> NrPiece { get { return GetValue(NrPieceProperty); } set { SetValue(NrPieceProperty, value); } }

        /// <summary>
        /// Gets or sets OrdreFabricationId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> OrdreFabricationId { get { return GetValue(OrdreFabricationIdProperty); } set { SetValue(OrdreFabricationIdProperty, value); } }

        /// <summary>
        /// Gets or sets SocieteId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId { get { return GetValue(SocieteIdProperty); } set { SetValue(SocieteIdProperty, value); } }

        /// <summary>
        /// Gets Detail
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<HabillageDetailView> Detail { get { return GetValue(DetailProperty); } }
        #endregion
    }


}
