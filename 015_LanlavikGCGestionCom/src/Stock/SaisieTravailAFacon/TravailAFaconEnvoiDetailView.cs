using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.GC.Cuverie.Inventaire.Lookup;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Stock.InternalInterfaces;
using Lanlavik.GC.GestionCom.Documents.InternalInterfaces;
using Lanlavik.GC.GestionCom.BL;
using Lanlavik.GC.GestionCom.BL.InternalInterfaces;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Basket.InternalInterfaces;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Collections.ObjectModel;
using Lanlavik.Windows.Controls.DataGrid;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Interfaces;
using Lanlavik.Windows.PrototypeControls.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.GestionCom.Nomenclature.InternalInterfaces;
using Lanlavik.GC.Common.Exceptions;
using IWForms = System.Windows.Forms;
using System.Windows;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.Unite;
using Lanlavik.GC.ComptaMat.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Linq.Expressions;
using Lanlavik.GC.GestionCom.Parametres.InternalInterfaces;
using Lanlavik.GC.GestionCom.CommerceElectronique.InternalInterfaces;
using Lanlavik.Rights;
using Lanlavik.GC.CRM.Sociétés.Entities;
using Lanlavik.Windows.TreeView.ViewData;
using Lanlavik.GC.CRM.Sociétés;
using Lanlavik.GC.CRM.Sociétés.InternalInterfaces;
using Lanlavik.GC.Cuverie.Inventaire.Entities;
using Lanlavik.GC.Common.Exports;
using Lanlavik.GC.GestionCom.BL.UIEntities;
using Lanlavik.GC.GestionCom.Commission.InternalInterfaces;
using Lanlavik.GC.GestionCom.Commission.Entities;
using Telerik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon
{
    /// <summary>
    /// Représente la couche UI du détail d’un travail à façon
    /// </summary>
    public class TravailAFaconEnvoiDetailView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.TravailAFaconEnvoiDetail>
    {


        // G-Stock 
        /// <summary>
        /// Permet de savoir si l'on envoi ou non le détail à la crd
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<TravailAFaconEnvoiDetail>.ViewValueProperty<TravailAFaconEnvoiDetailView, bool> EstEnvoiCRDProperty = new Lanlavik.Windows.Data.Internal.ViewBase<TravailAFaconEnvoiDetail>.ViewValueProperty<TravailAFaconEnvoiDetailView, bool>("EstEnvoiCRD", ViewPropertyOptions.AffectsValidation);

        #region Constructeur(s)

        /// <summary>
        /// Constructeur statique de TravailAFaconEnvoiDetailView
        /// </summary>
        static TravailAFaconEnvoiDetailView()
        {
            EstEnvoiCRDProperty.Changed += EstEnvoiCRDProperty_Changed;
        }

        /// <summary>
        /// Constructeur de TravailAFaconEnvoiDetailView
        /// </summary>
        public TravailAFaconEnvoiDetailView()
        {
            TravailAFaconEnvoiDetailViewInstance.Validating += TravailAFaconEnvoiDetailViewInstance_Validating;
            TravailAFaconEnvoiDetailViewInstance.SetDefaultValues += TravailAFaconEnvoiDetailViewInstance_SetDefaultValues;
            TravailAFaconEnvoiDetailViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView>>(TravailAFaconEnvoiDetailViewInstance_Initialized);

            VolumeProperty.Changing += VolumeProperty_Changing;
            StockProduitView.DegreProperty.Changed += DegreProperty_Changed;
            VolumeProperty.Changed += VolumeProperty_Changed;
            QuantiteProperty.Changing += QuantiteProperty_Changing;
            QuantiteProperty.Changed += QuantiteProperty_Changed;
            StockProduitView.IdProperty.Changing += IdProperty_Changing;
            StockProduitView.IdProperty.Changed += IdProperty_Changed;
            StockProduitView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            LotInteropLookupModule.LookupEvents[StockProduitView.LotIdProperty].Initialize += FiltreLot;
            ListeContenusLookupModule.LookupEvents[StockProduitView.ListeContenuIdProperty].Initialize += TravailAFaconEnvoiDetailView_Initialize;
            ProduitListeLookupModule.LookupEvents[StockProduitView.ProduitKeyProperty].Initialize += TravailAFaconEnvoiDetailView_ProuitInitialize;
        }

        #endregion

        #region Lookup d'initialisation

        #region Lookup ProduitDetailProperty.ListeContenuIdProperty 

        private void TravailAFaconEnvoiDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<ContenuListeLookupFilterUI> e)
        {
            ContenuListeLookupFilterUI filtre = e.Params;

            #region initialisation par defaut
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriques = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesDisponible = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantPileBarriquesVPD = false;
            filtre.ContenuFiltre.Date = (ParentView as TravailAFaconView).Dt ?? DateTime.Now;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteille = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgees = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleDisponible = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteilleVPD = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesDisponible = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantLotBouteillesDegorgeesVPD = false;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantGroupe = true;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantGroupeVPD = true;
            filtre.ContenuFiltre.FiltreGroupeContenant = FiltreGroupeContenantEnum.Tous;
            filtre.ContenuFiltre.ContenantFiltre.TypeContenantGroupeDisponible = true;
            filtre.ContenuFiltre.FiltreGroupeContenantDisponible = false;
            filtre.ContenuFiltre.FiltreGroupeContenantVDP = FiltreGroupeContenantEnum.Tous;
            filtre.ContenuFiltre.ContenusAyantUneDescendance = false;
            filtre.ContenuFiltre.TypeRemplissageVide = false;

            #endregion

            #region Filtre 

            if (!(ParentView as TravailAFaconView).SocieteId.IsNullOrEmpty())
            {
                filtre.ContenuFiltre.ContenantFiltre.Entreprises.Clear();
                filtre.ContenuFiltre.ContenantFiltre.Entreprises.Add((ParentView as TravailAFaconView).SocieteId);
            }

            if (!(ParentView as TravailAFaconView).DepotId.IsNullOrEmpty())
            {
                filtre.ContenuFiltre.ContenantFiltre.Entreprises.Clear();
                filtre.ContenuFiltre.ContenantFiltre.Entreprises.Add((ParentView as TravailAFaconView).DepotId);
            }

            if (!this.ProduitDetail.VinAlc.Id.IsNullOrEmpty())
            {
                filtre.ContenuFiltre.FamPdts.Clear();
                filtre.ContenuFiltre.FamPdts.Add(this.ProduitDetail.VinAlc.Id);
            }

            if (!this.ProduitDetail.MillesimeId.IsNullOrEmpty())
            {
                filtre.ContenuFiltre.Millesimes.Clear();
                filtre.ContenuFiltre.Millesimes.Add(this.ProduitDetail.MillesimeId.GetValueOrDefault());
            }
            #endregion
        }

        #endregion

        #region Lookup TravailAFaconEnvoiDetailView_Produit
        private void TravailAFaconEnvoiDetailView_ProuitInitialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            // Chargement de la liste en mode SaisiTravailAFaconPrestationTiers
            if (ParentView is TravailAFaconView)
            {
                if (!(ParentView as TravailAFaconView).DepotId.IsNullOrEmpty())
                {
                    e.Params.DepotId = (ParentView as TravailAFaconView).DepotId;
                }
                if (!(ParentView as TravailAFaconView).SocieteId.IsNullOrEmpty())
                {
                   e.Params.SocieteId = (ParentView as TravailAFaconView).SocieteId;
                }
                if (!string.Equals((ParentView as TravailAFaconView).Prestation, StockCst.TypePrestation.Autre, StringComparison.OrdinalIgnoreCase)
                    && (!string.Equals((ParentView as TravailAFaconView).Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase)))
                {
                    e.Params.FiltreConditionnementVrac = ProduitListeCst.FiltreConditionnementVrac.Rectificacion;
                }
            }
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.SaisiTravailAFaconPrestationTiers;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Rectificacion;
            e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.Rectificacion;
            e.Params.AfficherFamilleVCI = true;
        }
        #endregion

        #endregion

        #region Mapping de la classe métier

        /// <summary>
        /// Initialise l'identifiant d'une nouvelle entité
        /// </summary>
        private void TravailAFaconEnvoiDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView> e)
        {
            if (e.NewEntity.Id.IsNullOrEmpty())
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
        }
        /// <summary>
        /// Vérifie si le volume qui est passé en param est inférieur au stock en cours
        /// vis @param entityView Represente un object de class <see cref="TravailAFaconEnvoiDetailView"/>
        /// </summary>
        /// <returns>De class <see cref="BusinessResult"/>Retourne un resulat de chèck</returns>
        private static BusinessResult ControlerDetailStock(TravailAFaconEnvoiDetailView entityView)
        {
            BusinessResult result = new BusinessResult();

            double? stockdispo = entityView.ProduitDetail.DonnerStockDisponible();
            //est-ce que la prestation de service est différente de Prestation Tiers
            if (!string.Equals((entityView.ParentView as TravailAFaconView).Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
            {
                // Si volume envoyé supérieure au volume disponible
                if (stockdispo != null && entityView.ProduitDetail != null)
                {
                    if (Convert.ToDouble(entityView.Volume, System.Globalization.CultureInfo.CurrentCulture) > stockdispo.Value)
                    {
                        //Message d'erreur Volume à envoyer supérieur au volume disponible
                        result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TravailAFacon.VolSupVolDispo, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TravailAFacon.VolSupVolDispo);
                    }
                    else
                    {
                        //Message d'info Volume restant en stock inférieur au volume d'alerte
                        BusinessResult resultArticle;
                        Article article = ArticleInteropServiceProxy.Instance.ChargerArticleParId(entityView.ProduitDetail.Id, out resultArticle);
                        result.Merge(resultArticle);
                        if (result.IsSuccess && article != null)
                        {
                            if (stockdispo.Value - (double)entityView.Volume.Value <= article.SeuilAlerte)
                            {
                                result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TravailAFacon.SeuilAlerteAtteint, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TravailAFacon.SeuilAlerteAtteint);
                            }
                        }
                    }
                }
                else
                {
                    //Message d'info Stock en cours égal à 0
                    result.EntitiesRef[entityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TravailAFacon.VolSupVolDispo, BusinessViolationLevel.Error, BusinessErrorResGestionCom.TravailAFacon.VolSupVolDispo);
                }
            }

            return result;
        }

        /// <summary>
        /// controle la validité de l'entité selectionnée
        /// vis @param e Represente un object de class <see cref="EntityInstancePropertyValidatingEventArgs"/>
        /// </summary>
        private void TravailAFaconEnvoiDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView> e)
        {
            if (e.EntityView != this)
                return;
            BusinessResult result = new BusinessResult();

            if (((ParentView as TravailAFaconView).TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi) && (e.EntityView.ProduitDetail != null) && (ProduitUtilise != null))
            {
                //Le produit utilisé doit être loge
                if (EstProduitLoge)
                {
                    if (e.EntityView.Quantite <= 0)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[QuantiteProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire, BusinessViolationLevel.Warning, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
                    }
                }
                
                //Le produit utilisé ne doit pas être loge
                if (!EstProduitLoge)
                {
                    if (e.EntityView.Volume <= 0)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[VolumeProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TravailAFacon.VolumePositif, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.TravailAFacon.VolumePositif);
                    }
                }

                e.BusinessResult.Merge(ControlerDetailStock(e.EntityView));

                //Controle des articles de valo alcool pur et du millesime
                if ((ProduitUtilise != null) && (VinAlcUtilise != null) && string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)
                    && (VinAlcUtilise.Millesime) && e.EntityView.ProduitDetail.MillesimeId.IsNullOrEmpty())
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[StockProduitView.MillesimeIdProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, BusinessViolationLevel.Warning, BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
                }
                
                if (ProduitEstAlcFort)
                {
                    if ( e.EntityView.ProduitDetail.Degre == null
                        || e.EntityView.ProduitDetail.Degre == 0)
                    {
                        StockProduit stockProduit = e.EntityView.ProduitDetail.UpdatingEntity;
                        e.BusinessResult.AddError(() => stockProduit.Degre, BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                    }
                }

                // G-Stock
                if (EstEnvoiCRD)
                {
                    result = TravailAFaconRules.ControlerEnvoiCRD(e.EntityView.UpdatingEntity);
                    e.BusinessResult.Merge(result);
                }

                CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Si une capsule ou une quantité à envoyer à la crd non nulle est renseignée, alors estEnvoiCRD devient true
        /// vis @param e Represente un object de class <see cref="EntityInstancePropertyInitializedEventArgs"/>
        /// </summary>
        private void TravailAFaconEnvoiDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView> e)
        {
            if ((e.EntityView.CapsuleId.IsNullOrEmpty() == false)
                || (e.EntityView.QuantiteCRD != null && e.EntityView.QuantiteCRD != 0))
            {
                e.EntityView.EstEnvoiCRD = true;
            }
        }
        #endregion

        #region Lookup

        private void FiltreLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.ProduitId = ProduitDetail.Id;
            e.Params.SocieteId = (ParentView as TravailAFaconView).SocieteId;
            e.Params.DepotId = (ParentView as TravailAFaconView).DepotId;
            e.Params.EmplacementId = (ParentView as TravailAFaconView).EmplacementId;

            e.Params.LotId = ProduitDetail.LotId;
            e.Params.UniteStockId = ProduitDetail.UniteStockId;
            e.Params.DateCreation = (ParentView as TravailAFaconView).Dt ?? DateTime.Now;
            e.Params.MillesimeId = ProduitDetail.MillesimeId;
            e.Params.CuveeId = ProduitDetail.CuveeId;
            e.Params.CondiId = ProduitDetail.CondiId;
            e.Params.EtatFiscalId = ProduitDetail.EtatFiscalId;
            e.Params.DetentionDroitId = ProduitDetail.DetentionDroitId;
        }
        #endregion

        #region Changed des properties

        /// <summary>
        /// Vérifie si le volune passé n'est pas inférieur à O
        /// vis @param sender Represente un object de classe <see cref="System.Object"/>
        /// vis @param e Represente les arguments du changement du volume
        /// </summary>
        public void VolumeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, decimal?> e)
        {
            Requires.NotNull(e, "e");
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Warning, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }
        }

        /// <summary>
        /// Controle si la Qte entre dans la saisie est supérieur à zero
        /// </summary>
        /// <param name="sender"> Represente un object de classe <see cref="System.Object"/></param>
        /// <param name="e">Represente les arguments du changement de la quantité</param>
        private void QuantiteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, int?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.QuantiteSupZero, BusinessViolationLevel.Warning, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }
        }

        /// <summary>
        /// Récupère le produit lors du changement de ProduitDetail 
        /// </summary>
        /// <param name="sender"> Represente un object de classe <see cref="System.Object"/></param>
        /// <param name="e">Represente les arguments du changement de l'identifiant du produit</param>
        public void IdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            Requires.NotNull(e, "e");

            BusinessResult result;
            Produit produit = ProduitProvider.ProduitUIService.DonnerElement(e.ProposedValue, out result);
            CheckBusinessResult(result);
            FamArt famArt = null;
            if (produit != null && !produit.FamPdtId.IsNullOrEmpty())
            {
                BusinessResult result2;
                famArt = ProduitProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value, out result2);
                CheckBusinessResult(result2);
            }

            if (produit != null && famArt != null)
            {
                BusinessResult result3;
                VinAlc vinAlc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(famArt.VinAlcId, out result3);
                CheckBusinessResult(result3);
                if (vinAlc == null)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[IdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TravailAFacon.ArticleNonVinAlc,
                                                                                           BusinessViolationLevel.Warning,
                                                                                           BusinessErrorResGestionCom.TravailAFacon.ArticleNonVinAlc,
                                                                                           produit.LibCourt);
                }
            }
        }

        /// <summary>
        /// Modifie le volume lors de l'affectation du produit envoyé avec le nouveau volume du conditionnemnt
        /// </summary>
        /// <param name="sender"> Represente un object de classe <see cref="System.Object"/></param>
        /// <param name="e">Represente les arguments du changement de l'identifiant du produit</param>
        private void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            Volume = new decimal();
            Quantite = null;
            VolAlcPur = null;
            Guid? capsuleideaux = null;
            CapsuleId = capsuleideaux;
            QuantiteCRD = null;
            if (ProduitUtilise != null)
            {
                if (ProduitUtilise.CondiProduitId != null && !ProduitUtilise.CondiProduitId.IsNullOrEmpty())
                {
                    ProduitDetail.CondiId = ProduitUtilise.CondiProduitId.Value;
                }
                // Réinitialisation des proprités liées aux produits afin d'eviter les erreurs de validation
                ProduitDetail.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                ProduitDetail.CuveeId = ProduitUtilise.CuveeId;
                Quantite = 0;
                Volume = 0;
            }
        }

        /// <summary>
        /// Calcule le volume d'alcool pur du vin d'alcool fort
        /// vis @param sender Represente un object de classe <see cref="System.Object"/>
        /// vis @param e Represente les arguments du changement du volume
        /// </summary>
        private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, decimal?> e)
        {
            const int c_CENT = 100;
            if (VinAlcUtilise != null)
            {
                if (VinAlcUtilise.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal) && (ProduitDetail.Degre != null))
                {
                    VolAlcPur = (Volume * Convert.ToDecimal(ProduitDetail.Degre)) / c_CENT;
                    return;
                }
            }
            VolAlcPur = null;
        }

        /// <summary>
        /// Lors du changement de la quantité en LOGE, il faut mettre à jour le Volume de façon identique, et vice versa
        /// </summary>
        private void QuantiteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, int?> e)
        {
            if (e.CurrentValue != null)
            {
                RecalculVolume();
            }

            // G-Stock
            if (EstProduitLoge && CondiUtilise != null && EstEnvoiCRD)
            {
                QuantiteCRD = Quantite;
            }
        }

        private void CondiIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, Guid> e)
        {
            RecalculQuantite();
        }

        private void RecalculQuantite()
        {
            if (!EstVrac && CondiUtilise != null)
            {
                BusinessResult result;
                Quantite = (int)StockRules.ConvVolumeVersQtStock(Volume.Value, ProduitDetail.UniteStockId,
                                                             CondiUtilise.Volume, CondiUtilise.Code, 0, null, out result);
                CheckBusinessResult(result);
            }
            else
            {
                Quantite = null;
            }
        }

        private void RecalculVolume()
        {
            if (EstProduitLoge && ProduitDetail.CondiUtilise != null)
            {
                BusinessResult result;
                Volume = StockRules.ConvQtStockVersVolume(Quantite.Value, ProduitDetail.UniteStockId, ProduitDetail.CondiUtilise.Volume,
                                                           ProduitDetail.CondiUtilise.Code, 0, null, out result);
                CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Calcule le volume d'alcool pur du vin d'alcool fort
        /// </summary>
        private void DegreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<StockProduit, StockProduitView, double?> e)
        {
            const int c_CENT = 100;
            if (e.CurrentValue != null)
            {
                VolAlcPur = (Volume * Convert.ToDecimal(e.EntityView.Degre)) / c_CENT;
            }
            else
            {
                VolAlcPur = null;
            }
        }

        // G-Stock
        private static void EstEnvoiCRDProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, bool> e)
        {
            if (e.CurrentValue == false)
            {
                e.EntityView.CapsuleId = null;
                e.EntityView.QuantiteCRD = null;
            }
            else
            {
                if (e.EntityView.EstProduitLoge)
                {
                    e.EntityView.QuantiteCRD = e.EntityView.Quantite;
                }
            }
        }
        #endregion

        #region Properties

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        public string LibelleArticle
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    return ProduitUtilise.LibCourt;
                }
                else
                {
                    return "";
                }
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.CondiId")]
        public bool EstVrac
        {
            get
            {
                if (CondiUtilise != null && CondiUtilise.Loge == false)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        /// <summary>
        /// Le produit est il un alcool fort ?
        /// </summary>
        public bool ProduitEstAlcFort
        {
            get
            {
                if (VinAlcUtilise != null)
                {
                    if (VinAlcUtilise.TypeVinAlcId != null)
                    {
                        if (VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        public Lanlavik.Rights.RightType DegreAlcoolFortRightType
        {
            get
            {
                Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.ParamEntrFisc> resultParamEntrFisc =
                    Module.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.ParamEntrFiscUIService>(Lanlavik.GC.ComptaMat.Parametre.ParamEntrFiscUIService.DefaultDescription).DonnerElement(((TravailAFaconView)this.ParentView).EntrepotFiscalUtilise.ParamEntrFiscId.Value);
                if (CheckBusinessResult(resultParamEntrFisc) && resultParamEntrFisc.Value != null && resultParamEntrFisc.Value.EstDematDRM)
                    return RightType.Required;

                if (VisibiliteComptaMatUIService.DonnerVisibiliter(Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum.D).Visible)
                {
                    if (VinAlcUtilise != null)
                    {
                        if (VinAlcUtilise.TypeVinAlcId != null)
                        {
                            if (VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal) && CondiUtilise != null && CondiUtilise.Loge == false)
                            {
                                return RightType.Required;
                            }
                        }
                    }
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        /// <summary>
        /// Le VolumeAlcoolFort n'est visible que si la visibilité D est active
        /// </summary>
        public static RightType VolumeAlcoolFortRightType
        {
            get
            {
                if (VisibiliteComptaMatUIService.DonnerVisibiliter(Lanlavik.GC.ComptaMat.VisibiliteComptaMatEnum.D).Visible)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [Lanlavik.Data.DependOnAttribute("EstVrac")]
        /// <summary>
        /// Si le produit n'est pas en Vrac il ne doit pas être possible de saisir la case à cocher EstVrac
        /// </summary>
        public Lanlavik.Rights.RightType EstVracRightType
        {
            get
            {
                return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(EstVrac == true);
            }
        }

        [Lanlavik.Data.DependOnAttribute("EstVrac")]
        /// <summary>
        /// Si le produit n'est pas en Vrac il ne doit pas être possible de saisir le volume
        /// </summary>
        public Lanlavik.Rights.RightType VolumeRightType
        {
            get
            {
                return Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(EstVrac == false);
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        /// <summary>
        /// Le produit est il un produit commercialisable ?
        /// vis @return true or false
        /// </summary>
        public bool EstProduitCom
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    if (string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        [Lanlavik.Data.DependOnAttribute("ProduitDetail.CondiId")]
        /// <summary>
        /// Le produit envoyée ou retournée est il loge
        /// </summary>
        public bool EstProduitLoge
        {
            get
            {
                return !EstVrac;
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        /// <summary>
        /// Le produit est il un produit vin alcool en vrac ?
        /// </summary>
        public bool EstVracVinAlc
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    if (string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.Id")]
        /// <summary>
        /// Retourne vrai si le vin d'alcool est un vin de réserve
        /// </summary>
        public bool EstVinDeReserve
        {
            get
            {
                return (VinAlcUtilise != null) && Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationBourgogneRules.EstVinDeReserve(VinAlcUtilise);
            }
        }

        [Lanlavik.Data.DependOnAttribute("EstEnvoiCRD")]
        /// <summary>
        /// Met le fond de la ligne en GRAS s'il faut envoyer ou non le détail à la crd
        /// </summary>
        public FontWeight FondGras
        {
            get
            {
                if (EstEnvoiCRD)
                {
                    return FontWeights.Bold;
                }
                else
                {
                    return FontWeights.Normal;
                }
            }
        }
        #endregion

        #region accesseurs Privees

        private Produit ProduitUtilise
        {
            get
            {
                BusinessResult result;
                Produit produit = ProduitProvider.ProduitUIService.DonnerElement(ProduitDetail.Id, out result);
                ThrowBusinessResult(result);
                return produit;
            }
        }

        private ProduitDataProvider ProduitProvider
        {
            get
            {
                return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
            }
        }

        private FamArt FamArtUtilise
        {
            get
            {
                if (ProduitUtilise != null)
                {
                    if (ProduitUtilise.FamPdtId != null)
                    {
                        BusinessResult result;
                        FamArt FamArtUtilise = ProduitProvider.FamArtUIService.DonnerElement(ProduitUtilise.FamPdtId.Value, out result);
                        CheckBusinessResult(result);
                        return FamArtUtilise;
                    }
                }
                return null;
            }
        }

        public VinAlc VinAlcUtilise
        {
            get
            {
                if (FamArtUtilise != null)
                {
                    BusinessResult result;
                    VinAlc vinAlcUtilise = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(FamArtUtilise.VinAlcId, out result);
                    CheckBusinessResult(result);
                    return vinAlcUtilise;
                }
                return null;
            }
        }

        public Conditionnement CondiUtilise
        {
            get
            {
                if (ProduitDetail != null && !ProduitDetail.CondiId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    Conditionnement condiUtilise = ProduitProvider.ConditionnementUIService.DonnerElement(ProduitDetail.CondiId, out result);
                    CheckBusinessResult(result);
                    return condiUtilise;
                }
                return null;
            }
        }

        public Emballage EmbalUtilise
        {
            get
            {
                if (ProduitUtilise != null && !ProduitUtilise.EmballageId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    Emballage embalUtilise = ProduitProvider.EmballageUIService.DonnerElement(ProduitUtilise.EmballageId.Value, out result);
                    CheckBusinessResult(result);
                    return embalUtilise;
                }
                return null;
            }
        }

        [Lanlavik.Data.DependOnAttribute("ProduitDetail.ProduitKey")]
        /// <summary>
        /// Gère le droit en saisie pour le conditionnement
        /// Obligatoire sauf si lecteur std gere les tirs bou et article ne gere pas stock tir bou mais produit est un vin alcool vrac
        /// </summary>
        public Lanlavik.Rights.RightType ConditionnementRightType
        {
            get
            {
                BusinessResult<ParamStock> result = Module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement();
                CheckBusinessResult(result);

                if ((ProduitUtilise != null && CondiUtilise == null) || (result.Value != null && result.Value.GestStockTirBou && !result.Value.UtilArtGererStockTirBou && ProduitUtilise != null && string.Equals(ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase)))
                {
                    return RightType.Required;
                }

                return RightType.ReadOnly;
            }
        }

        private ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get
            {
                return Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            }
        }

        // G-Stock        
        /// <summary>
        /// permet de savoir si l'on envoi ou non le détail à la crd ou en tant que volume
        /// </summary>
        public bool EstEnvoiCRD
        {
            get
            {
                return GetValue(EstEnvoiCRDProperty);
            }

            set
            {
                SetValue(EstEnvoiCRDProperty, value);
            }
        }
        #endregion


        //Generation automatique

        #region Properties statiques

        /// <summary>
        /// Propriété contenant le TravailAFaconEnvoiDetailView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView> TravailAFaconEnvoiDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView>();

        /// <summary>
        /// Propriété Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Guid>("Id");

        /// <summary>
        /// Propriété TravailAFaconId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Guid> TravailAFaconIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Guid>("TravailAFaconId");

        /// <summary>
        /// Propriété Volume
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Decimal>> VolumeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Decimal>>("Volume");

        /// <summary>
        /// Propriété Quantite
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<int>> QuantiteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<int>>("Quantite");

        /// <summary>
        /// Propriété VolAlcPur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Decimal>> VolAlcPurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Decimal>>("VolAlcPur");

        /// <summary>
        /// Propriété ProduitDetail
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::Lanlavik.GC.GestionCom.Produits.StockProduit, global::Lanlavik.GC.GestionCom.Produits.StockProduitView> ProduitDetailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::Lanlavik.GC.GestionCom.Produits.StockProduit, global::Lanlavik.GC.GestionCom.Produits.StockProduitView>("ProduitDetail");

        /// <summary>
        /// Propriété CapsuleId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Guid>> CapsuleIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<global::System.Guid>>("CapsuleId");

        /// <summary>
        /// Propriété QuantiteCRD
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<int>> QuantiteCRDProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TravailAFaconEnvoiDetail, TravailAFaconEnvoiDetailView, global::System.Nullable<int>>("QuantiteCRD");

        #endregion

        #region Properties

        /// <summary>
        /// Propriété Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }

        /// <summary>
        /// Propriété TravailAFaconId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid TravailAFaconId
        {
            get
            {
                return GetValue(TravailAFaconIdProperty);
            }
            set
            {
                SetValue(TravailAFaconIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété Volume
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Decimal> Volume
        {
            get
            {
                return GetValue(VolumeProperty);
            }
            set
            {
                SetValue(VolumeProperty, value);
            }
        }

        /// <summary>
        /// Propriété Quantite
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<int> Quantite
        {
            get
            {
                return GetValue(QuantiteProperty);
            }
            set
            {
                SetValue(QuantiteProperty, value);
            }
        }

        /// <summary>
        /// Propriété VolAlcPur
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Decimal> VolAlcPur
        {
            get
            {
                return GetValue(VolAlcPurProperty);
            }
            set
            {
                SetValue(VolAlcPurProperty, value);
            }
        }

        /// <summary>
        /// Propriété ProduitDetail
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Produits.StockProduitView ProduitDetail
        {
            get
            {
                return GetValue(ProduitDetailProperty);
            }
        }

        /// <summary>
        /// Propriété CapsuleId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Guid> CapsuleId
        {
            get
            {
                return GetValue(CapsuleIdProperty);
            }
            set
            {
                SetValue(CapsuleIdProperty, value);
            }
        }

        /// <summary>
        /// Propriété QuantiteCRD
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<int> QuantiteCRD
        {
            get
            {
                return GetValue(QuantiteCRDProperty);
            }
            set
            {
                SetValue(QuantiteCRDProperty, value);
            }
        }

        #endregion
    }
}
