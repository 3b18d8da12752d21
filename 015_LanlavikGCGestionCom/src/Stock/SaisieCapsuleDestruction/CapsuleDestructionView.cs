#region Usings
using Lanlavik.GC.ComptaMat;
#pragma warning disable 1591
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Expressions;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ServiceGroupement;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.Globalization;
using LanlavikExpressions = Lanlavik.Expressions;
using Lanlavik.Windows;
using LanlavikWindowsExpressions = Lanlavik.Windows.Expressions;
using Lanlavik.Windows.UIContracts;
using Lanlavik.GC.GestionCom.Produits;
using CapsuleEntity = Lanlavik.GC.GestionCom.Produits.Capsule;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.Common.UIContracts;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Windows;
using Lanlavik.Resources;
#endregion

namespace Lanlavik.GC.GestionCom.Stock.SaisieCapsuleDestruction
{
    /// <summary>Provides a typed view to use a <see cref="CapsuleDestruction" /> entity in the user interface.</summary>
    public class CapsuleDestructionView : EntityViewBase<CapsuleDestruction>
    {
        #region Properties
        #region Instance property

        /// <summary>The instance property for CapsuleDestructionViewInstance.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CapsuleDestruction, CapsuleDestructionView> CapsuleDestructionViewInstance = new EntityInstanceProperty<CapsuleDestruction, CapsuleDestructionView>();

        #endregion Instance property

        #region Value properties

        /// <summary>The property for Id.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> IdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("Id");

        /// <summary>The property for CapsuleId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> CapsuleIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("CapsuleId");

        /// <summary>The property for Commentaire.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string> CommentaireProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string>("Commentaire");

        /// <summary>The property for DepotId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> DepotIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("DepotId");

        /// <summary>The property for Dt.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, DateTime?> DtProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, DateTime?>("Dt");

        /// <summary>The property for DtSysteme.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, DateTime?> DtSystemeProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, DateTime?>("DtSysteme");

        /// <summary>The property for EmplacementId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid?> EmplacementIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid?>("EmplacementId");

        /// <summary>The property for LotId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> LotIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("LotId");

        /// <summary>The property for MvtStockId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> MvtStockIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("MvtStockId");

        /// <summary>The property for MvtComptaMatId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid?> MvtComptaMatIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid?>("MvtComptaMatId");

        /// <summary>The property for MvtStockNatureId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string> MvtStockNatureIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string>("MvtStockNatureId");

        /// <summary>The property for NrPiece.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, int?> NrPieceProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, int?>("NrPiece");

        /// <summary>The property for Quantite.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, int?> QuantiteProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, int?>("Quantite");

        /// <summary>The property for SocieteId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid> SocieteIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, Guid>("SocieteId");

        /// <summary>The property for UniteStockId.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string> UniteStockIdProperty = new EntityValueProperty<CapsuleDestruction, CapsuleDestructionView, string>("UniteStockId");

        #endregion Value properties
        #endregion Properties

        #region Value properties

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.Id" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get {  return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.CapsuleId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CapsuleId
        {
            get {  return GetValue(CapsuleIdProperty); }
            set { SetValue(CapsuleIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.Commentaire" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire
        {
            get {  return GetValue(CommentaireProperty); }
            set { SetValue(CommentaireProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.DepotId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get {  return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.Dt" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? Dt
        {
            get {  return GetValue(DtProperty); }
            set { SetValue(DtProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.DtSysteme" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtSysteme
        {
            get { return GetValue(DtSystemeProperty); }
            set { SetValue(DtSystemeProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.EmplacementId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get {  return GetValue(EmplacementIdProperty); }
            set { SetValue(EmplacementIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.LotId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid LotId
        {
            get {  return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.MvtStockId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid MvtStockId
        {
            get {  return GetValue(MvtStockIdProperty); }
            set { SetValue(MvtStockIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.MvtComptaMatId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MvtComptaMatId
        {
            get {  return GetValue(MvtComptaMatIdProperty); }
            set { SetValue(MvtComptaMatIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.MvtStockNatureId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string MvtStockNatureId
        {
            get {  return GetValue(MvtStockNatureIdProperty); }
            set { SetValue(MvtStockNatureIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.NrPiece" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrPiece
        {
            get {  return GetValue(NrPieceProperty); }
            set { SetValue(NrPieceProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.Quantite" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? Quantite
        {
            get {  return GetValue(QuantiteProperty); }
            set { SetValue(QuantiteProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.SocieteId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get {  return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>Gets or sets the value of the <see cref="CapsuleDestructionView.UniteStockId" /> property of this <see cref="CapsuleDestructionView" />.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get {  return GetValue(UniteStockIdProperty); }
            set { SetValue(UniteStockIdProperty, value); }
        }

        #endregion Value properties

        #region Behavior

        /// <summary>Dernière vue abonnée à la lookup des lots : l'évènement ne dit pas pour quelle vue elle s'ouvre.</summary>
        private static CapsuleDestructionView vueAbonneeLot;

        /// <summary>Initializes a new instance of the <see cref="CapsuleDestructionView" /> class.</summary>
        public CapsuleDestructionView()
        {
            CapsuleDestructionViewInstance.SetDefaultValues += CapsuleDestructionViewInstance_SetDefaultValues;
            CapsuleDestructionViewInstance.Validating += CapsuleDestructionViewInstance_Validating;
            QuantiteProperty.Changing += QuantiteProperty_Changing;
            if (vueAbonneeLot != null)
                LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize -= vueAbonneeLot.FiltreLot;
            vueAbonneeLot = this;
            LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += FiltreLot;
        }

        static CapsuleDestructionView()
        {
            LotIdProperty.MaxLength = ProduitCst.TailleDonnees.CodeLotTaille;
        }

        private void FiltreLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.DepotId = DepotId;
            e.Params.SocieteId = SocieteId;
            e.Params.EmplacementId = EmplacementId;
            e.Params.ProduitId = CapsuleId;
            e.Params.LotId = LotId;
            e.Params.DateCreation = Dt.Value;
        }

        private void QuantiteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<CapsuleDestruction, CapsuleDestructionView, int?> e)
        {
            if (e.EntityView != this)
                return;
            if (e.ProposedValue <= 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.CapsuleDestruction.QuantitePositive, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CapsuleDestruction.QuantitePositive);
            }
        }

        /// <summary>Control de la date de saisie pour les capsules.</summary>
        /// <param name="e">Event arguments EntityInstancePropertyValidatingEventArgs.</param>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<CapsuleDestruction, CapsuleDestructionView> e)
        {
            if (Dt != null)
            {
                // Vérification de la date de saisie. La date doit appartenir à une campagne ouverte
                List<Guid> depots = new List<Guid>();
                depots.Add(DepotId);

                BusinessResult<bool> datesaisie_result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(SocieteId, depots, Dt.Value);
                e.BusinessResult.Merge(datesaisie_result);
                if (e.BusinessResult.IsSuccess)
                {
                    if (!datesaisie_result.Value)
                    {
                        var capsuleDestruction = e.EntityView.Entity;
                        e.BusinessResult.AddError((System.Linq.Expressions.Expression<Func<DateTime>>)(() => capsuleDestruction.Dt), BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                    }
                }

                if (e.BusinessResult.IsSuccess)
                {
                    // Contrôle de la date de saisie DRM
                    bool saisieDateHorsTolerance;
                    DateTime dateDRM;
                    BusinessResult<bool> datesaisieDRM_result = ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(SocieteId, depots, Dt.Value, out saisieDateHorsTolerance, out dateDRM);
                    e.BusinessResult.Merge(datesaisieDRM_result);
                    if (e.BusinessResult.IsSuccess && !datesaisieDRM_result.Value)
                    {
                        var capsuleDestruction = e.EntityView.Entity;
                        if (saisieDateHorsTolerance)
                        {
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM", new[] { dateDRM.ToString("MM/yyyy", CultureInfo.CurrentCulture), Dt.Value.ToShortDateString() }), MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddError((System.Linq.Expressions.Expression<Func<DateTime>>)(() => capsuleDestruction.Dt), BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddWarning((System.Linq.Expressions.Expression<Func<DateTime>>)(() => capsuleDestruction.Dt), BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM, BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        private void CapsuleDestructionViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CapsuleDestruction, CapsuleDestructionView> e)
        {
            if (e.EntityView != this)
                return;
            if (e.EntityView.DepotId.IsNullOrEmpty())
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            if (e.EntityView.SocieteId.IsNullOrEmpty())
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[SocieteIdProperty.Name].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            
            if (e.EntityView.Quantite < 1)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.CapsuleDestruction.QuantiteObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CapsuleDestruction.QuantiteObligatoire);
            }

            if (!e.EntityView.Dt.HasValue || e.EntityView.Dt.Equals(0))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DtProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            if (e.EntityView.CapsuleId == Guid.Empty)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CapsuleIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.CapsuleDestruction.CapsuleObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CapsuleDestruction.CapsuleObligatoire);
            }

            ControlerDateSaisieCampagneEtDrm(e);

            if (Produit != null)
            {
                BusinessResult paramStock_businessResult;
                ParamStock paramStock = Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out paramStock_businessResult);
                CheckBusinessResult(paramStock_businessResult);

                // -Récuperation du stock correspondant à la couple capsule/Depot/emplacement
                Stock stockForStockService = StockRules.DetermineCritereStock(CapsuleDestructionTransformation.CapsuleDestructionVersMvtStockDetailFictif(e.EntityView.UpdatingEntity, Produit.UniteStockId), paramStock, e.EntityView.Produit, e.EntityView.FamArt, null, false, InfosAppliUIContext.DefaultContext.EstLogicielViticole, e.EntityView.EmplacementId.HasValue);
                BusinessResult<Stock> stockBusinessResult = ServiceProviderHelper<IStockService>.Instance.ChargerQuantiteStock(stockForStockService);
                e.BusinessResult.Merge(stockBusinessResult);

                if (e.BusinessResult.IsSuccess && stockBusinessResult.Value != null)
                {
                    if (e.EntityView.Quantite > stockBusinessResult.Value.QtPhysique)
                    {
                        // -La quantité à detruire n'est pas disponible dans le stock
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.CapsuleDestruction.QteSupQteDispo, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.CapsuleDestruction.QteSupQteDispo);
                    }
                    else if (stockBusinessResult.Value.QtPhysique - Quantite == ArticleCourant.SeuilAlerte)
                    {
                        // -Le seuil d'alerte a été atteint
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint);
                    }
                    else  if (stockBusinessResult.Value.QtPhysique - Quantite < ArticleCourant.SeuilAlerte)
                    {
                        // -Le seuil d'alerte a été dépassé
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse);
                    }
                }
            }
        }

        private void CapsuleDestructionViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CapsuleDestruction, CapsuleDestructionView> e)
        {
            if (e.EntityView != this)
                return;
            if (e.NewEntity.Id.IsNullOrEmpty())
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
            
            e.NewEntity.Dt = InfosDossierUIContext.DefaultContext.DateTravail;
            e.NewEntity.MvtStockNatureId = StockCst.MvtStockNatureCode.CapsuleDestru;

            BusinessResult<DepotSociete> depotSocieteBusinessResult = Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();
            if (CheckBusinessResult(depotSocieteBusinessResult) && depotSocieteBusinessResult.Value != null && !depotSocieteBusinessResult.Value.EntrFiscId.IsNullOrEmpty())
            {
                e.NewEntity.DepotId = depotSocieteBusinessResult.Value.DepotId;
                e.NewEntity.SocieteId = depotSocieteBusinessResult.Value.SocieteId;
            }
        }

        #endregion

        /// <summary>Get the <see cref="NrPiece" /></summary>
        [DependOn("NrPiece")]
        public string NrPieceLibelle
        {
            get
            {
                return (NrPiece > 0) ? NrPiece.Value.ToString(CultureInfo.CurrentUICulture) : null;
            }
        }

        /// <summary>Get the capsule of <see cref="CapsuleId" /></summary>
        [DependOn("CapsuleId")]
        public CapsuleEntity DetailCapsule
        {
            get
            {
                BusinessResult businessResultValue;
                CapsuleEntity Packs = Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(CapsuleId, out businessResultValue);
                ThrowBusinessResult(businessResultValue);
                return Packs;
            }
        }

        private Article ArticleCourant
        {
            get
            {
                if (!CapsuleId.IsNullOrEmpty())
                {
                    BusinessResult artBusinessResult;
                    Article art = Module.InstanceFor<InteropDataProvider>().ArticleUIService.DonnerElement(CapsuleId, out artBusinessResult);
                    ThrowBusinessResult(artBusinessResult);
                    return art;
                }
                return null;
            }
        }

        private Produit Produit
        {
            get
            {
                if (!CapsuleId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(CapsuleId, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return produit;
                }
                return null;
            }
        }

        private FamArt FamArt
        {
            get
            {
                if (Produit != null && !Produit.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    FamArt famart = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(Produit.FamPdtId.Value, out businessResult);
                    ThrowBusinessResult(businessResult);
                    return famart;
                }
                return null;
            }
        }
    }
}
#pragma warning restore 1591
