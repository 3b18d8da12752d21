using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Rules;
using Lanlavik.GC.ComptaMat.Toll;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.Cuverie.Inventaire.Views;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.UIRules;
using Lanlavik.GC.GestionCom.Produits.Vente;
using Lanlavik.GC.GestionCom.Produits.Vente.Lookup;
using Lanlavik.GC.GestionCom.Produits.Vente.UIServices;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon
{
    using Common = Lanlavik.GC.Common; // Lanlavik.GC.GestionCom.Common would hide it otherwise
    public class TravailAFaconDetailView : EntityViewBase<TravailAFaconDetail>
    {
        private State _stateModifCRDTiers;

        private ISaisieTravailAFaconModule TravailAFaconModule
        {
            get
            {
                return Module as ISaisieTravailAFaconModule;
            }
        }

        public TravailAFaconDetailView()
        {
            TravailAFaconDetailViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<TravailAFaconDetail, TravailAFaconDetailView>>(this.TravailAFaconDetailViewInstance_Validating);
            StockProduitView.StockProduitViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<StockProduit, StockProduitView>>(this.StockProduitViewInstance_Validating);
            TravailAFaconDetailViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TravailAFaconDetail, TravailAFaconDetailView>>(this.TravailAFaconDetailViewInstance_SetDefaultValues);

            // Changing
            NbBouteillesProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, int?>>(this.NbBouteillesProperty_Changing);
            VolumeProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, decimal?>>(this.VolumeProperty_Changing);
            StockProduitView.IdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid>>(this.IdProperty_Changing);
            PrixUnitaireProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, double?>>(this.PrixUnitaireProperty_Changing);

            // Changed
            CapsuleIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, Guid?>>(this.CapsuleIdProperty_Changed);
            EstCRDTiersProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, Boolean?>>(this.EstCRDTiersProperty_Changed);
            NbBouteillesProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, int?>>(this.NbBouteillesProperty_Changed);
            VolumeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, decimal?>>(this.VolumeProperty_Changed);
            StockProduitView.DegreProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, double?>>(this.DegreProperty_Changed);
            StockProduitView.IdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid>>(this.IdProperty_Changed);
            StockProduitView.CondiIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid>>(this.CondiIdProperty_Changed);
            StockProduitView.MillesimeIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?>>(this.MillesimeIdProperty_Changed);
            StockProduitView.CuveeIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?>>(this.CuveeIdProperty_Changed);
            StockProduitView.EtatFiscalIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String>>(this.EtatFiscalIdProperty_Changed);
            StockProduitView.DetentionDroitIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String>>(this.DetentionDroitIdProperty_Changed);

            // Initialize
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<LotListeFilter>>(this.FiltreLot);
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(this.TravailAFaconDetailView_Initialize);
            CapsuleLookupModule.LookupEvents[CapsuleIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CapsuleListeFilter>>(TravailAFaconDetailView_InitializeCapsule);
            ListeContenusLookupModule.LookupEvents[StockProduitView.ListeContenuIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI>>(this.FiltreLookupContenus_Initialize);
        }
        #region  Attributs
        public static readonly ViewValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Visibility> VisibiliteCuveProperty = new ViewValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Visibility>("VisibiliteCuve");

        private void EstCRDTiersProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, Boolean?> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId))
            {
                if (!e.EntityView.Module.States.IsActive(StateModifCRDTiers))
                {
                    e.EntityView.Module.States.Include(StateModifCRDTiers);
                    try
                    {
                        e.EntityView.CapsuleId = null;
                    }
                    finally
                    {
                        e.EntityView.Module.States.Exclude(StateModifCRDTiers);
                    }
                }
            }
            if (e.EntityView.EstCRDTiers.GetValueOrDefault() && !string.Equals(e.EntityView.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                if (e.EntityView.VinAlcUtilise != null)
                {
                    if (!e.EntityView.ProduitDetail.IsEditing)
                    {
                        e.EntityView.ProduitDetail.BeginEdit();
                    }
                    e.EntityView.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }
            }
            if (!e.EntityView.EstCRDTiers.GetValueOrDefault() && string.Equals(e.EntityView.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase) && GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId))
            {
                if (e.EntityView.VinAlcUtilise != null)
                {
                    if (!e.EntityView.ProduitDetail.IsEditing)
                    {
                        e.EntityView.ProduitDetail.BeginEdit();
                    }
                    e.EntityView.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
            }
        }

        private State StateModifCRDTiers
        {
            get
            {
                if (_stateModifCRDTiers == null)
                {
                    _stateModifCRDTiers = new State("ModifCRDTiers");
                }
                return _stateModifCRDTiers;
            }
        }

        private void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, Guid?> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId))
            {
                BusinessResult<Capsule> capsuleResult = e.EntityView.ProduitProvider.CapsuleUIService.DonnerElement(e.EntityView.CapsuleId.Value);
                if (e.EntityView.CheckBusinessResult(capsuleResult))
                {
                    if ((capsuleResult.Value != null) && CapsuleRules.EstCapsuleCRD(capsuleResult.Value.TypeDeCapsule))
                    {
                        if (!e.EntityView.ProduitDetail.IsEditing)
                        {
                            e.EntityView.ProduitDetail.BeginEdit();
                        }
                        e.EntityView.ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                }
            }
            if (e.EntityView.EstCRDTiers.GetValueOrDefault() && !GuidHelper.IsNullOrEmpty(e.EntityView.CapsuleId))
            {
                if (!Module.States.IsActive(StateModifCRDTiers))
                {
                    Module.States.Include(StateModifCRDTiers);
                    try
                    {
                        e.EntityView.EstCRDTiers = false;
                    }
                    finally
                    {
                        Module.States.Exclude(StateModifCRDTiers);
                    }
                }
            }
        }

        private void TravailAFaconDetailViewInstance_SetDefaultValues(
            object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<TravailAFaconDetail, TravailAFaconDetailView> e)
        {
            // Initialiser des propriétés de la FDR sélectionnée
            TravailAFaconRules.InitialiserTravailAFaconDetail(e.NewEntity);
        }

        private static BusinessResult ControlerDetailStock(TravailAFaconDetailView entityView)
        {
            var result = new BusinessResult();
            if (string.Equals((entityView.ParentView as TravailAFaconView).Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
            {
                double? stockDispo = entityView.ProduitDetail.DonnerStockDisponible();
                if (stockDispo != null && entityView.ProduitDetail != null)
                {
                    var volumeTravail = Convert.ToDouble(entityView.Volume, System.Globalization.CultureInfo.CurrentCulture);
                    if (volumeTravail > stockDispo.Value)
                    {
                        // Erreur de stock
                        result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(
                            GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.VolSupVolDispo,
                            BusinessViolationLevel.Error,
                            GestionCom.BusinessErrorResGestionCom.TravailAFacon.VolSupVolDispo);
                    }
                    else
                    {
                        BusinessResult arBusinessResult;
                        var article = GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerArticleParId(entityView.ProduitDetail.Id, out arBusinessResult);

                        result.Merge(arBusinessResult);
                        if (result.IsSuccess && article != null)
                        {
                            if (stockDispo.Value - (double)entityView.Volume.Value <= article.SeuilAlerte)
                            {
                                // Seuil d’alerte atteint
                                result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(
                                    GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.SeuilAlerteAtteint,
                                    BusinessViolationLevel.Error,
                                    GestionCom.BusinessErrorResGestionCom.TravailAFacon.SeuilAlerteAtteint);
                            }
                        }
                    }
                }
                else
                {
                    // Erreur de stock
                    result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(
                        GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.VolSupVolDispo,
                        BusinessViolationLevel.Error,
                        GestionCom.BusinessErrorResGestionCom.TravailAFacon.VolSupVolDispo);
                }
            }

            return result;
        }

        #endregion Attributs

        #region Gestion de la vue

        #region Evenements

        private void TravailAFaconDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TravailAFaconDetail, TravailAFaconDetailView> e)
        {
            if (e.EntityView != this || this.ProduitUtilise == null || !this.ProduitUtilise.FamPdtId.HasValue)
            {
                return;
            }

            BusinessResult<FamArt> famArtResult = this.ProduitProvider.FamArtUIService.DonnerElement(this.ProduitUtilise.FamPdtId.Value);
            if (this.CheckBusinessResult(famArtResult))
            {
                if (famArtResult.Value != null)
                {
                    if (this.ProduitUtilise != null)
                    {
                        if (this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) ||
                            famArtResult.Value.TypeFamArt.Equals(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.OrdinalIgnoreCase) ||
                            this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) ||
                            this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase)
                            )
                        {
                            e.BusinessResult.Merge(TravailAFaconRules.ControlerTravailAFaconDetail(e.EntityView.UpdatingEntity, this.Module.InstanceFor<CapsuleUIService>(CapsuleUIService.DefaultDescription).DonnerElement, e.EntityView.CondiUtilise, EstProduitLoge, this.VinAlcUtilise));

                            e.BusinessResult.Merge(ControlerDetailStock(e.EntityView));
                        }
                    }
                }
            }
        }

        private void StockProduitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<StockProduit, StockProduitView> e)
        {
            if (e.EntityView.ParentView == this && this.ProduitUtilise != null && this.ProduitUtilise.FamPdtId.HasValue)
            {
                BusinessResult<FamArt> famArtResult = this.ProduitProvider.FamArtUIService.DonnerElement(this.ProduitUtilise.FamPdtId.Value);
                this.CheckBusinessResult(famArtResult); // affiche une erreur

                if (famArtResult.Value != null
                    && !famArtResult.Value.TypeFamArt.Equals(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.OrdinalIgnoreCase)
                    && !this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)
                    && !this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    StockProduit fr = e.EntityView.UpdatingEntity;
                    e.BusinessResult.EntitiesRef[fr].PropertiesRef["ProduitKey"].Violations.Add(
                        GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.ArticleDoitEtreVinAlcoolOuCapsuleOuProduitDerive,
                        BusinessViolationLevel.Warning,
                        GestionCom.BusinessErrorResGestionCom.TravailAFacon.ArticleDoitEtreVinAlcoolOuCapsuleOuProduitDerive);
                }
            }
        }

        /// <summary>
        /// Avant le changement du produit vérification de certains type de produit
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void IdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            BusinessResult articleResult;
            Produit pr = e.EntityView.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(e.ProposedValue, out articleResult);
            this.CheckBusinessResult(articleResult);

            if (pr != null)
            {
                FamArt famArt = null;
                if (!GuidHelper.IsNullOrEmpty(pr.FamPdtId))
                {
                    BusinessResult famArtResult = null;
                    famArt = this.ProduitProvider.FamArtUIService.DonnerElement(pr.FamPdtId.Value, out famArtResult);
                    this.CheckBusinessResult(famArtResult);
                }

                if (famArt != null)
                {
                    // Si vrac vinAlc ou Sans conditionnement (mais difference vinAlc et pas vinAlc), ou Capsules
                    if (pr.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)
                        || (
                            !famArt.TypeFamArt.Equals(ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL, StringComparison.OrdinalIgnoreCase) &&
                            pr.TypeProduitId.Equals(ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase)
                           ) || pr.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)
                        )
                    {
                        if (!pr.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) || (pr.TypeProduitId.Equals(ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase)))
                        {
                            BusinessResult vinAlcResult;
                            VinAlc vinAlc = this.ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArt.VinAlcId, out vinAlcResult);
                            this.CheckBusinessResult(vinAlcResult);

                            if (vinAlc == null && !pr.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                            {
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[IdProperty.Name].Violations.Add(
                                    GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.ArticleNonCondi,
                                    BusinessViolationLevel.Warning,
                                    GestionCom.BusinessErrorResGestionCom.TravailAFacon.ArticleNonCondi, pr.LibCourt);
                                return;
                            }
                        }
                        else
                        {
                            if (!pr.TypeProduitId.Equals(ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                            {
                                if (GuidHelper.IsNullOrEmpty(pr.CondiProduitId))
                                {
                                    BusinessResult vinAlcResult;
                                    VinAlc vinAlc = this.ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArt.VinAlcId, out vinAlcResult);
                                    this.CheckBusinessResult(vinAlcResult);

                                    if (vinAlc == null)
                                    {
                                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[IdProperty.Name].Violations.Add(
                                            GestionCom.BusinessErrorKindsGestionCom.TravailAFacon.ArticleNonVinAlc,
                                            BusinessViolationLevel.Warning,
                                            GestionCom.BusinessErrorResGestionCom.TravailAFacon.ArticleNonVinAlc, pr.LibCourt);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Avant la modification du volume
        /// Vérifier que la quantité travaillée ne soit pas inférieure à zéro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, decimal?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero,
                    BusinessViolationLevel.Warning,
                    BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }
        }

        /// <summary>
        /// Avant la modification du nombre de bouteilles
        /// Vérifier que la quantité travaillée ne soit pas inférieure à zéro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NbBouteillesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, int?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero,
                    BusinessViolationLevel.Warning,
                    BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }
        }

        /// <summary>
        /// Avant la modification du prix unitaire
        /// Vérifier que le prix unitaire ne soit pas inférieure à zéro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFaconDetail, TravailAFaconDetailView, double?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(
                    BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif,
                    BusinessViolationLevel.Warning,
                    BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }

        /// <summary>
        /// Suite au changement du degré
        /// Déterminer l'alcool pur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DegreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, double?> e)
        {
            const Int32 pourcentageMax = 100;
            if (e.CurrentValue != null)
            {
                VolAlcPur = this.Volume * Convert.ToDecimal(e.EntityView.Degre.Value) / pourcentageMax;
            }
            else
            {
                VolAlcPur = null;
            }
        }

        /// <summary>
        /// Suite au changement du volume
        /// Déterminer l'alcool pur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, decimal?> e)
        {
            const Int32 pourcentageMax = 100;
            if (this.VinAlcUtilise != null)
            {
                Int32? typeVinAlc = this.VinAlcUtilise.TypeVinAlcId;
                if (typeVinAlc.HasValue && VinAlcRules.EstConcerneParAlcoolPur(typeVinAlc.Value, this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal))
                {
                    if (this.ProduitDetail.Degre != null)
                    {
                        VolAlcPur = this.Volume * Convert.ToDecimal(this.ProduitDetail.Degre.Value) / pourcentageMax;
                        return;
                    }
                }
            }

            VolAlcPur = null;
        }

        /// <summary>
        /// Suite au changement du produit
        /// 1) Actualiser le prix unitaire
        /// 2) Actualiser automatiquement la cuvée
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            this.Volume = 0;
            this.NbBouteilles = null;
            this.VolAlcPur = null;
            this.ProduitDetail.CuveeId = null;
            // GC #38713 - Les valeurs de CapsuleId et EstCRDTiers sont à null et false par défaut
            this.CapsuleId = null;
            this.EstCRDTiers = false;

            if (this.ProduitUtilise != null)
            {
                this.ProduitDetail.CuveeId = this.ProduitUtilise.CuveeId;

                // On initialise le nombre de bouteilles à l'affichage dans l'onglet Détail à 0.
                this.NbBouteilles = 0;
                this.Volume = 0;

                // Mise à vide de l'état fiscal pour détention droit autorisé
                if (string.Equals(e.EntityView.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }

                // Recalculer le lot par défaut
                this.ActualiserLotUtiliseParDefaut();

            }

            // Mettre à jour le prix unitaire à chaque changement de produit
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Suite au changement du nombre de bouteilles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NbBouteillesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconDetail, TravailAFaconDetailView, int?> e)
        {
            if (e.CurrentValue != null)
            {
                RecalculVolume();
            }
        }

        /// <summary>
        /// Suite au changement de l'état fiscal
        /// 1) Actualiser le prix unitaire
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void EtatFiscalIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String> e)
        {
            // Mettre à jour le prix unitaire
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Suite au changement de la cuvée
        /// 1) Actualiser le prix unitaire
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void CuveeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            // Mettre à jour le prix unitaire
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Suite au changement du millesime
        /// 1) Actualiser le prix unitaire
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void MillesimeIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid?> e)
        {
            // Mettre à jour le prix unitaire
            MAJPrixUnitaire();
        }

        /// <summary>
        /// Suite au changement du conditionnement
        /// 1) Actualiser le prix unitaire
        /// 2) Actualiser le lot par défaut
        /// 3) Recalculer le nb de Bouteilles
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            // Mettre à jour le PU
            MAJPrixUnitaire();

            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ValueChanged)
            {
                // Mettre à jour le lot
                this.ActualiserLotUtiliseParDefaut();
            }

            RecalculNbBouteilles();
        }

        /// <summary>
        /// Recalculer le nombre de bouteilles
        /// </summary>
        private void RecalculNbBouteilles()
        {
            if (!EstVrac && this.CondiUtilise != null)
            {
                BusinessResult result;
                this.NbBouteilles = (Int32)StockRules.ConvVolumeVersQtStock(Volume.Value, this.ProduitDetail.UniteStockId, this.CondiUtilise.Volume, this.CondiUtilise.Code, (EmbalUtilise != null ? EmbalUtilise.QtColis : 0), EmbalUtilise != null ? EmbalUtilise.Code : null, out result);
                this.CheckBusinessResult(result);
            }
            else
            {
                this.NbBouteilles = null;
            }
        }

        /// <summary>
        /// Recalculer le volume
        /// </summary>
        private void RecalculVolume()
        {
            if (EstProduitLoge && this.CondiUtilise != null)
            {
                BusinessResult result;
                this.Volume = StockRules.ConvQtStockVersVolume(NbBouteilles.Value, this.ProduitDetail.UniteStockId, this.CondiUtilise.Volume, this.CondiUtilise.Code, (EmbalUtilise != null ? EmbalUtilise.QtColis : 0), EmbalUtilise != null ? EmbalUtilise.Code : null, out result);
                this.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Suite au changement du détention de droit
        /// 1) Actualisation de l'état fiscal
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les EventArgs de l'événement</param>
        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, String> e)
        {
            // Pas besoin de modifier l'état fiscal si la vue provient d'une recherche produit
            if (!e.EntityView.IsSelectLookupProduit)
            {
                // Détention : Acquitté
                // Mise à jour de l'état fiscal : Sous CRD
                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                }

                // Détention : Suspendu
                // Mise à jour de l'état fiscal : Aucun
                if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                }
            }

            // Détention : Acquitté
            // Supprimer la capsule
            if (string.Equals(e.CurrentValue, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                CapsuleId = null;
                if (EstCRDTiers.GetValueOrDefault())
                {
                    // GC #38713 - Si EstCRDTiers est à true quand on change la détention en Acquitté
                    // On passe la valeur à false
                    EstCRDTiers = false;
                }
            }
        }

        #endregion Evenements


        #region Fonctions/Propriétés internes

        /// <summary>
        /// Retourne le producteur des produits et ses caches
        /// </summary>
        private ProduitDataProvider ProduitProvider
        {
            get
            {
                return this.Module != null ? this.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription) : null;
            }
        }

        /// <summary>
        /// Retourne le producteur des parametres Compta/Mat avec ses caches
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get
            {
                return this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le produit utilisé
        /// </summary>
        private Produit ProduitUtilise
        {
            get
            {
                if (this.ProduitProvider != null)
                {
                    BusinessResult result;
                    Produit produit = this.ProduitProvider.ProduitUIService.DonnerElement(this.ProduitDetail.Id, out result);

                    this.CheckBusinessResult(result);

                    return produit;
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne la famille d'article utilisé
        /// </summary>
        private FamArt FamArtUtilise
        {
            get
            {
                if ((this.ProduitProvider != null) && (this.ProduitUtilise != null))
                {
                    if (this.ProduitUtilise.FamPdtId.HasValue)
                    {
                        BusinessResult result;
                        FamArt famArt = this.ProduitProvider.FamArtUIService.DonnerElement(this.ProduitUtilise.FamPdtId.Value, out result);

                        this.CheckBusinessResult(result);

                        return famArt;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne la famille Vin/Alcool utilisé
        /// </summary>
        public VinAlc VinAlcUtilise
        {
            get
            {
                if (this.FamArtUtilise != null)
                {
                    BusinessResult result;
                    var vinAlc = this.ParametreComptaMatProvider.VinAlcUIService.DonnerElement(this.FamArtUtilise.VinAlcId, out result);

                    this.CheckBusinessResult(result);

                    return vinAlc;
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne le conditionnement utilisé
        /// </summary>
        public Conditionnement CondiUtilise
        {
            get
            {
                if (this.ProduitProvider != null && this.ProduitDetail != null && !GuidHelper.IsNullOrEmpty(this.ProduitDetail.CondiId))
                {
                    BusinessResult result;
                    var condi = this.ProduitProvider.ConditionnementUIService.DonnerElement(this.ProduitDetail.CondiId, out result);

                    this.CheckBusinessResult(result);

                    return condi;
                }

                return null;
            }
        }

        /// <summary>
        /// Retourne l'emballage utilisé
        ///</summary>
        public Emballage EmbalUtilise
        {
            get
            {
                if ((this.ProduitProvider != null) && (this.ProduitUtilise != null) && (!GuidHelper.IsNullOrEmpty(this.ProduitUtilise.EmballageId)))
                {
                    BusinessResult result;
                    var embal = this.ProduitProvider.EmballageUIService.DonnerElement(this.ProduitUtilise.EmballageId.Value, out result);

                    this.CheckBusinessResult(result);

                    return embal;
                }

                return null;
            }
        }

        /// <summary>
        /// Contrôle la saisie d’un produit acquitté
        /// </summary>
        [DependOn("ProduitDetail.CondiId")]
        public RightType DetentionDroitRightType
        {
            get
            {
                if ((CondiUtilise != null) && CondiUtilise.Loge && VinAlcUtilise != null && !VinAlcUtilise.UniquementAcquittes)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Contrôle la saisie du prix unitaire
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public RightType PrixUnitaireRightType
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(ProduitDetail.Id))
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Retourne vrai/faux si le produit est un article commercialisable/capsule
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public Boolean EstProduitCom
        {
            get
            {
                if (this.ProduitUtilise != null)
                {
                    if (this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase)
                        || (this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Détermine si le produit sélectionné est loge.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public bool EstProduitLoge
        {
            get
            {
                return !this.EstVrac;
            }
        }

        /// <summary>
        /// Détermine si le produit sélectionné est un vin/alcool en vrac.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public Boolean EstVracVinAlc
        {
            get
            {
                if (this.ProduitUtilise != null)
                {
                    if (String.Equals(this.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Détermine si le produit sélectionné est un vin/alcool sans conditionnement
        /// </summary>
        [DependOn("ProduitDetail.CondiId")]
        public Boolean EstVrac
        {
            get
            {
                if (!TravailAFaconModule.EstCondiLoge(ProduitDetail.CondiId) && (this.ProduitUtilise != null) && !this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Détermine si le produit sélectionné est un vin de réserve bourgogne.
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public Boolean EstVinDeReserve
        {
            get
            {
                return (VinAlcUtilise != null && DematerialisationBourgogneRules.EstVinDeReserve(VinAlcUtilise));
            }
        }

        /// <summary>
        /// Détermine le type de droit de contrôle du champ "Tire bouche"
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public RightType DegreAlcoolFortRightType
        {
            get
            {
                BusinessResult<ParamStock> stockResult = this.Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement();
                this.CheckBusinessResult(stockResult);

                // Le « Tire bouche » n’est saisissable que pour les produits concernés par l'alcool pur,
                // sans conditionnement ou avec une gestion du « Tire bouche » sur la famille.
                if (VinAlcUtilise != null && VinAlcUtilise.TypeVinAlcId.HasValue
                    && VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal)
                    && ((CondiUtilise != null && !CondiUtilise.Loge)
                        || (stockResult.Value != null && ParamStockRules.EstGestionTireBoucheSurFamille(stockResult.Value))))
                {
                    return RightType.ReadWrite;
                }
                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Contrôle la saisie du nombre de bouteilles
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.CondiId")]
        public RightType NbBouteillesRightType
        {
            get
            {
                if ((this.CondiUtilise != null && CondiUtilise.Loge) || (this.ProduitUtilise != null && this.ProduitUtilise.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)))
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Contrôle la saisie du volume
        /// </summary>
        [DependOn("ProduitDetail.CondiId")]
        public RightType VolumeRightType
        {
            get
            {
                if (this.CondiUtilise != null && !this.CondiUtilise.Loge)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Retourne le libellé de l'article sélectionné
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        public String LibelleArticle
        {
            get
            {
                if (this.ProduitUtilise != null)
                {
                    return this.ProduitUtilise.LibCourt;
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieTravailAFaconForm.AucunArticle");
                }
            }
        }

        [DependOn("EstProduitCom")]
        public RightType EstProduitComRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(EstProduitCom);
            }
        }

        [DependOn("EstVrac")]
        public RightType EstVracRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(EstVrac);
            }
        }

        /// <summary>
        /// Détermine le type de droit de contrôle du champ "Contenant" (CUVE)
        /// </summary>
        [DependOn("ProduitDetail.CondiId")]
        [DependOn("ProduitDetail.Id")]
        public RightType ContenantCellRightType
        {
            get
            {
                // Pour être éditable il faut que le conditionnement soit vrac et que le produit soit un vin/alcool et possèder le module activé
                if ((CondiUtilise != null) && !CondiUtilise.Loge && VinAlcUtilise != null && Lanlavik.Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Visibilité de la cellule boolSeuleCuve BO_ADV_CUVE_CELLULE
        /// </summary>
        public static Visibility VisibiliteCuve
        {
            get 
            {
                if (!Lanlavik.Windows.UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif)
                {
                   return Visibility.Visible;
                }
                else
                {
                   return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Contrôle la saisie de la capsule
        /// </summary>
        [DependOn("ProduitDetail.Id")]
        [DependOn("ProduitDetail.DetentionDroitId")]
        [DependOn("ProduitDetail.CondiId")]
        public RightType CapsuleCellRightType
        {
            get
            {
                // On rend le champ Capsule accessible
                // si le produit est un vin/alcool loge ET que le produit n’est pas acquitté
                if (VinAlcUtilise != null && CondiUtilise != null && CondiUtilise.Loge && !VinAlcUtilise.UniquementAcquittes && ProduitDetail != null &&
                    !String.Equals(ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        [DependOn("ProduitDetail.Id")]
        public RightType LotCellRightType
        {
            get
            {
                if(VinAlcUtilise != null)
                {
                    return RightType.ReadWrite;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }
        #endregion Fonctions/Propriétés internes


        #region Fonctions internes

        private void TravailAFaconDetailView_InitializeCapsule(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            // Gestion du type de capsule à afficher
            if (string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.Acquittee;
            }
            else if (string.Equals(this.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.SousCRD;
            }
            else
            {
                e.Params.TypeCapsule = e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.Utilisable;
            }

            if (this.CondiUtilise != null)
            {
                e.Params.Centilisation = CondiUtilise.Volume;
                e.Params.EstBib = CondiUtilise.EstBib;
            }

            if (this.VinAlcUtilise != null)
            {
                // Si une couleur est paramétrée au PVA liée au type de vin alcool et à la qualité alcool du vin alcool, nous la récupérons
                if (this.VinAlcUtilise.TypeVinAlcId != null && !string.IsNullOrEmpty(this.VinAlcUtilise.QualiteAlcId))
                {
                    e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule((Int32)this.VinAlcUtilise.TypeVinAlcId, this.VinAlcUtilise.QualiteAlcId);
                }
            }
        }

        /// <summary>
        /// Initialisation de la recherche de lot
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les Paramètres d'initialisation de la recherche</param>
        private void FiltreLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.SocieteId = ((TravailAFaconView)this.ParentView).SocieteId;
            e.Params.DepotId = ((TravailAFaconView)this.ParentView).DepotId;
            e.Params.EmplacementId = ((TravailAFaconView)this.ParentView).EmplacementId;
            e.Params.DateCreation = ((TravailAFaconView)this.ParentView).Dt.HasValue ? ((TravailAFaconView)this.ParentView).Dt.Value : DateTime.Now;
            e.Params.ProduitId = this.ProduitDetail.Id;
            e.Params.LotId = this.ProduitDetail.LotId;
            e.Params.UniteStockId = this.ProduitDetail.UniteStockId;
            e.Params.MillesimeId = this.ProduitDetail.MillesimeId;
            e.Params.CuveeId = this.ProduitDetail.CuveeId;
            e.Params.CondiId = this.ProduitDetail.CondiId;
            e.Params.EtatFiscalId = this.ProduitDetail.EtatFiscalId;
            e.Params.DetentionDroitId = this.ProduitDetail.DetentionDroitId;
        }

        /// <summary>
        /// Initialisation de la recherche d'article du PVA
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les Paramètres d'initialisation de la recherche</param>
        private void TravailAFaconDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {            
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.CommerciableCapsuleProduitEnfant;
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.SansConditionnement;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.VinAlcoolCommerciableCapsuleProduitDerive;
            e.Params.AfficherFamilleVCI = true;

            // Filtrer sur le depot du PVA, vu en réunion le 29/08/2014
            if (this.ParentView != null && (!GuidHelper.IsNullOrEmpty((this.ParentView as TravailAFaconView).DepotId)))
            {
                e.Params.DepotId = (this.ParentView as TravailAFaconView).DepotId;
            }
            if (this.ParentView != null && (!GuidHelper.IsNullOrEmpty((this.ParentView as TravailAFaconView).SocieteId)))
            {
                e.Params.SocieteId = (this.ParentView as TravailAFaconView).SocieteId;
            }
        }

        /// <summary>
        /// Initialise la recherche d'un contenu
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les Paramètres d'initialisation de la recherche</param>
        private void FiltreLookupContenus_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;
            e.Params.ContenuFiltre.Date = (this.ParentView as TravailAFaconView).Dt.HasValue ? (this.ParentView as TravailAFaconView).Dt.Value : DateTime.Now;
            e.Params.ContenuFiltre.TypeRemplissageVide = true;
            e.Params.ContenuFiltre.TypeRemplissageEnVidange = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            e.Params.ContenuFiltre.TypeRemplissageVideVPD = true;
            e.Params.ContenuFiltre.TypeRemplissageEnVidangeVPD = true;

            // On ne peut pas rajouter un vin/alcool en vrac sur un contenant plein
            e.Params.ContenuFiltre.TypeRemplissagePlein = false;
            e.Params.ContenuFiltre.TypeRemplissagePleinDisponible = false;
            e.Params.ContenuFiltre.TypeRemplissagePleinVPD = false;

            // Par défaut on ne voit pas la bouteille seule
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;

            // Par défaut on ne voit que le groupe de bouteilles
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            e.Params.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.GroupeRemplissage;

            e.Params.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            e.Params.ContenuFiltre.FiltreGroupeContenantDisponible = false;
            e.Params.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.GroupeRemplissage;
        }

        /// <summary>
        /// Déterminer le lot par défaut pour l'article sélectionné
        /// </summary>
        private void ActualiserLotUtiliseParDefaut()
        {
            if(VinAlcUtilise != null && VinAlcUtilise.InaoAppelationId != null && this.CondiUtilise != null)
            {
                // Déterminer le lot par défaut pour la commercialisation de produit Vin Alc

                // Verifier que cet article est un produit de type CHAMPAGNE RECIPROCITANTE
                BusinessResult<INAOAppellation> appellationResult = this.Module.InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription).DonnerElement(VinAlcUtilise.InaoAppelationId.Value);
                this.CheckBusinessResult(appellationResult);
                BusinessResult<Boolean> estChampagneResult = ProduitRules.EstProduitContexteChampagneRCA(this.ProduitUtilise, VinAlcUtilise, appellationResult.Value, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, this.CondiUtilise);
                // Si oui
                if (this.CheckBusinessResult(estChampagneResult) && estChampagneResult.Value)
                {
                    // Récupére le lot par défaut
                    BusinessResult<Lot> lotResult = ProduitUIRules.DeterminerLotParDefautCommercialisationVinAlc(false, this.ProduitDetail.Id, this.ProduitDetail.CondiId, this.Module);
                    if (this.CheckBusinessResult(lotResult) && lotResult.Value != null && !Equals(this.ProduitDetail.LotId, lotResult.Value.Id))
                    {
                        if (!this.ProduitDetail.IsEditing)
                        {
                            this.ProduitDetail.BeginEdit();
                        }
                        this.ProduitDetail.LotId = lotResult.Value.Id;
                    }
                }
            }
        }


        /// <summary>
        /// Mettre à jour le prix unitaire avec le prix de revient de l'article sélectionné
        /// </summary>
        private void MAJPrixUnitaire()
        {
            if ((this.ProduitUtilise != null) && (this.ProduitDetail != null))
            {
                this.PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(this.ProduitUtilise.Id, this.ProduitUtilise.TypeProduitId,
                    ((TravailAFaconView)this.ParentView).DepotId, ((TravailAFaconView)this.ParentView).SocieteId, this.ProduitDetail.CondiId,
                    this.ProduitDetail.MillesimeId, this.ProduitDetail.CuveeId, this.ProduitDetail.EtatFiscalId, this.ProduitUtilise,
                    this.FamArtUtilise, this.VinAlcUtilise);
            }
            else
            {
                this.PrixUnitaire = 0;
            }
        }
        #endregion Fonctions internes

        #endregion Gestion de la vue

        #region Propriétés générées

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get
            {
                return GetValue<Guid>(IdProperty);
            }
            set
            {
                SetValue<Guid>(IdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid TravailAFaconId
        {
            get
            {
                return GetValue<Guid>(TravailAFaconIdProperty);
            }
            set
            {
                SetValue<Guid>(TravailAFaconIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Volume
        {
            get
            {
                return GetValue<decimal?>(VolumeProperty);
            }
            set
            {
                SetValue<decimal?>(VolumeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NbBouteilles
        {
            get
            {
                return GetValue<int?>(NbBouteillesProperty);
            }
            set
            {
                SetValue<int?>(NbBouteillesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolAlcPur
        {
            get
            {
                return GetValue<decimal?>(VolAlcPurProperty);
            }
            set
            {
                SetValue<decimal?>(VolAlcPurProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockProduitView ProduitDetail
        {
            get
            {
                return GetValue<StockProduitView>(ProduitDetailProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixUnitaire
        {
            get
            {
                return GetValue<double?>(PrixUnitaireProperty);
            }
            set
            {
                SetValue<double?>(PrixUnitaireProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? CapsuleId
        {
            get
            {
                return GetValue<Guid?>(CapsuleIdProperty);
            }
            set
            {
                SetValue<Guid?>(CapsuleIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? QuantiteCRD
        {
            get
            {
                return GetValue<int?>(QuantiteCRDProperty);
            }
            set
            {
                SetValue<int?>(QuantiteCRDProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstCRDTiers
        {
            get
            {
                return GetValue<bool?>(EstCRDTiersProperty);
            }
            set
            {
                SetValue<bool?>(EstCRDTiersProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TravailAFaconDetail, TravailAFaconDetailView> TravailAFaconDetailViewInstance = new EntityInstanceProperty<TravailAFaconDetail, TravailAFaconDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid> IdProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid> TravailAFaconIdProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid>("TravailAFaconId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, decimal?> VolumeProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, decimal?>("Volume");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, int?> NbBouteillesProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, int?>("NbBouteilles");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, decimal?> VolAlcPurProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, decimal?>("VolAlcPur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<TravailAFaconDetail, TravailAFaconDetailView, StockProduit, StockProduitView> ProduitDetailProperty = new EntityReferenceProperty<TravailAFaconDetail, TravailAFaconDetailView, StockProduit, StockProduitView>("ProduitDetail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, double?> PrixUnitaireProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, double?>("PrixUnitaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid?> CapsuleIdProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, Guid?>("CapsuleId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, int?> QuantiteCRDProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, int?>("QuantiteCRD");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, bool?> EstCRDTiersProperty = new EntityValueProperty<TravailAFaconDetail, TravailAFaconDetailView, bool?>("EstCRDTiers");

        #endregion Propriétés générées
    }
}
