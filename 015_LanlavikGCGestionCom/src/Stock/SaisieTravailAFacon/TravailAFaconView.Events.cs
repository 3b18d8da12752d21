/*
 * Drives the behaviour of the job-work entry view. The constructor subscribes handlers to the
 * shared instance descriptor (initialization, default values, validation), to the Changing and
 * Changed notifications of the movement type, depot, service provider, prestation and stock
 * product key, and to the initialization of the prestation and capsule lookups. The Changing
 * handlers clear results or the detail list and open an edit on the send detail before a value
 * changes. The Changed handlers then cancel that edit or discard values that no longer fit.
 * Validation first checks the entry date against the open campaign and DRM. It then loads the tax
 * warehouse settings and the products, article families, VinAlc and capsules referenced by the
 * details, each kept once, and passes them to TravailAFaconRules.Controler.
 */
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Stock.SaisieTravailAFacon
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client; // the namespace Lanlavik.GC.GestionCom.Client would hide it otherwise
    #region TravailAFaconViewGeneratedCodeDom

    public partial class TravailAFaconView
    {
        /// <summary>
        /// Constructeur de class
        /// </summary>
        public TravailAFaconView()
        {
            // The descriptors are static fields, so every constructed view adds its own
            // subscription to the same events. For that reason, handlers that act on one view read
            // e.EntityView or test it against this.
            TravailAFaconViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<TravailAFacon, TravailAFaconView>>(this.TravailAFaconViewInstance_Initialized);
            TravailAFaconViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TravailAFacon, TravailAFaconView>>(this.TravailAFaconViewInstance_SetDefaultValues);
            TravailAFaconViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<TravailAFacon, TravailAFaconView>>(this.TravailAFaconViewInstance_Validating);
            // This listens on the stock product view's key descriptor, not on a property of this
            // view, so the handler receives a StockProduitView in its arguments.
            StockProduitView.ProduitKeyProperty.Changing += ProduitKeyProperty_Changing;
            TypeMvtProperty.Changing += TypeMvtProperty_Changing;
            TypeMvtProperty.Changed += TypeMvtProperty_Changed;
            // Lookup events are keyed by the descriptor being looked up: the prestation field, and
            // the CapsuleId field of the send detail view.
            UILookupModuleBase<PrestationLookupModule, Prestation, EntityViewBase<Prestation>, string, PrestationLookupFilter, EntityViewBase<PrestationLookupFilter>>.LookupEvents[PrestationProperty].Initialize += this.TravailAFaconView_InitializePrestation;
            UILookupModuleBase<CapsuleLookupModule, Capsule, EntityViewBase<Capsule>, Guid, CapsuleListeFilter, EntityViewBase<CapsuleListeFilter>>.LookupEvents[TravailAFaconEnvoiDetailView.CapsuleIdProperty].Initialize += this.TravailAFaconView_Initialize;
            DepotIdProperty.Changing += DepotIdProperty_Changing;
            PrestataireIdProperty.Changing += PrestataireIdProperty_Changing;
            PrestationProperty.Changed += PrestationProperty_Changed;
        }

        /// <summary>
        /// Fills the capsule lookup filter from the send detail. The capsule type follows the
        /// fiscal state: SousCRD gives AvecCRD, Neutre gives Objectif, and any other value gives
        /// SansCRD. Volume, BIB flag and colours are set only when their source data is present. In
        /// every other case the filter keeps the values it already had.
        /// </summary>
        private void TravailAFaconView_Initialize(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            // The static string.Equals returns false for a null fiscal state, so a product with no
            // fiscal state falls through to SansCRD.
            if (string.Equals(EnvoiDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.AvecCRD;
            }
            else if (string.Equals(EnvoiDetail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.Neutre, StringComparison.OrdinalIgnoreCase))
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.Objectif;
            }
            else
            {
                e.Params.TypeCapsule = e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.SansCRD;
            }

            // Controler la contenance
            if (EnvoiDetail.CondiUtilise != null
                && EnvoiDetail.CondiUtilise.Loge)
            {
                // Volume and BIB filter apply only to packaging flagged Loge; for any other
                // packaging, capsules of every size pass.
                e.Params.Centilisation = EnvoiDetail.CondiUtilise.Volume;
                e.Params.EstBib = EnvoiDetail.CondiUtilise.EstBib;
            }

            // Controler la couleur
            if (EnvoiDetail.VinAlcUtilise != null)
            {
                // Colours need both a wine type and a non-empty quality, because
                // RenvoyerCouleurCapsule takes both.
                if (EnvoiDetail.VinAlcUtilise.TypeVinAlcId.HasValue &&
                    !string.IsNullOrEmpty(EnvoiDetail.VinAlcUtilise.QualiteAlcId))
                {
                    // For an Elaboration prestation the colours come from the sparkling-wine type
                    // paired with the product's quality, not from the product's own wine type.
                    if (string.Equals(Prestation, StockCst.TypePrestation.Elaboration, StringComparison.OrdinalIgnoreCase))
                    {
                        // la comparaison se fait sur les vins mousseux
                        e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(
                            ParametreCst.TypeVinAlcCode.VinMousseux, EnvoiDetail.VinAlcUtilise.QualiteAlcId);
                    }
                    else
                    {
                        e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(
                            EnvoiDetail.VinAlcUtilise.TypeVinAlcId.Value, EnvoiDetail.VinAlcUtilise.QualiteAlcId);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Evenement déclenché lors d'un changement de prestation
        /// </summary>
        private void PrestationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFacon, TravailAFaconView, string> e)
        {
            // brGC is assigned only when a provider id is set and a lookup runs, so the check at
            // the end is skipped when no lookup was made.
            BusinessResult brGC = null;
            // With a PrestationTiers prestation the provider must be a client. Example: a supplier
            // id chosen under another prestation is not found as a client, so DonnerElement
            // returns null and the id is reset to Guid.Empty. The empty value passes
            // PrestataireIdProperty_Changing without a lookup.
            if (EstPrestationPourUnTiers)
            {
                //Dans le cas où l'on passe d'une prestation fournisseurId à ClientId on vide le champs PrestataireId si une valeur nulle
                if (!GuidHelper.IsNullOrEmpty(this.PrestataireId)
                    && e.EntityView.Module.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(this.PrestataireId, out brGC) == null)
                {
                    this.PrestataireId = Guid.Empty;
                }

                // CRD sending is not offered for a client prestation (EnvoiCRDRightType returns
                // None), so any CRD data already entered is removed.
                if (this.EnvoiDetail.EstEnvoiCRD)
                {
                    // BeginEdit is called only when no edit is open, so an edit started by a
                    // Changing handler is reused and not restarted.
                    if (!this.EnvoiDetail.IsEditing)
                    {
                        this.EnvoiDetail.BeginEdit();
                    }
                    this.EnvoiDetail.QuantiteCRD = null;
                    this.EnvoiDetail.CapsuleId = null;
                    this.EnvoiDetail.EstEnvoiCRD = false;
                }
            }
            else
            {
                //Dans le cas où l'on passe d'une prestation ClientId à fournisseurId on vide le champs PrestataireId si une valeur nulle
                if (!GuidHelper.IsNullOrEmpty(this.PrestataireId)
                    && e.EntityView.Module.InstanceFor<TiersDataProvider>().FournisseurUIService.DonnerElement(this.PrestataireId, out brGC) == null)
                {
                    this.PrestataireId = Guid.Empty;
                }
            }

            // Lookup errors are reported after the id may already have been cleared.
            if (brGC != null)
            {
                CheckBusinessResult(brGC);
            }

        }

        /// <summary>
        /// Evenement déclenché lors de la modification du depot du vin
        /// </summary>
        private void DepotIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFacon, TravailAFaconView, Guid> e)
        {
            // For ReintegrationCooperative, changing the depot discards the detail lines and
            // returns at once, without opening an edit on the send detail.
            if (string.Equals(e.EntityView.Prestation, StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase))
            {
                e.EntityView.Details.CancelEdit();
                e.EntityView.Details.Clear();
                e.EntityView.ClearBusinessResult();
                return;
            }
            // This tests the current movement type. When sending, only the send detail is reset
            // for editing and the lines are kept. For any other type, the lines are dropped
            // because they belong to the previous depot.
            if (e.EntityView.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoyer)
            {
                e.EntityView.EnvoiDetail.ClearBusinessResult();
                e.EntityView.EnvoiDetail.BeginEdit();
            }
            else
            {
                e.EntityView.Details.CancelEdit();
                e.EntityView.Details.Clear();
                e.EntityView.ClearBusinessResult();
                e.EntityView.EnvoiDetail.BeginEdit();
            }
        }

        /// <summary>
        /// Evenement déclenché lors d'un changement du type de mouvement
        /// </summary>
        private void TypeMvtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TravailAFacon, TravailAFaconView, StockCst.TravailAFaconTypeMvtEnum> e)
        {
            // Runs after the change, with the new value. Example: Receptionner to Envoyer. The
            // Changing handler clears the lines and opens an edit on the send detail. This handler
            // then cancels that edit, restoring the send detail to its prior state, and switches
            // product validation on. Leaving Envoyer only switches validation off, and the edit
            // opened by the Changing handler stays open.
            if (e.EntityView.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoyer)
            {
                e.EntityView.EnvoiDetail.CancelEdit();
                e.EntityView.EnvoiDetail.ProduitDetail.ExecuteValidate = true;
            }
            else
            {
                e.EntityView.EnvoiDetail.ProduitDetail.ExecuteValidate = false;
            }
        }

        /// <summary>
        /// Evenement déclenché lors d'un changement du type de mouvement
        /// </summary>
        private void TypeMvtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFacon, TravailAFaconView, StockCst.TravailAFaconTypeMvtEnum> e)
        {
            // Reads TypeMvt, not e.ProposedValue, so the branch depends on the type being left.
            // Leaving Envoyer clears the send detail's result and opens an edit on it. Leaving any
            // other type discards the received lines and the view's result before opening that
            // edit.
            if (e.EntityView.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoyer)
            {
                e.EntityView.EnvoiDetail.ClearBusinessResult();
                e.EntityView.EnvoiDetail.BeginEdit();
            }
            else
            {
                e.EntityView.Details.CancelEdit();
                e.EntityView.Details.Clear();
                e.EntityView.ClearBusinessResult();
                e.EntityView.EnvoiDetail.BeginEdit();
            }
        }



        /// <summary>
        /// Initialisation de la recherche de prestation
        /// </summary>
        /// <param name="sender">Contrôle</param>
        /// <param name="e">Arguments</param>
        private void TravailAFaconView_InitializePrestation(object sender, InitializeLookupModuleEventArgs<PrestationLookupFilter> e)
        {
            // The prestation lookup offers strong-alcohol prestations according to whether the
            // service reports any strong-alcohol VinAlc. The module must implement
            // ISaisieTravailAFaconModule, otherwise the as cast yields null and the next line
            // throws.
            BusinessResult br;
            e.Params.AlcFort = (ServiceProviderHelper<IVinAlcService>.Instance.ExisterVinAlcAlcoolFort(out br));
            e.Params.ModeSaisieTravailFacon = (Module as ISaisieTravailAFaconModule).ModeSaisieTravailFacon;

            // The service result is reported only after both filter parameters are set.
            CheckBusinessResult(br);
        }

        #region Validation

        /// <summary>
        /// Validation de si la post saisie est une date valide appartement à la campagne ouverte et au DRM en cours
        /// </summary>
        /// <param name="e">Les arguments de l'événement</param>
        private void ControlerDateSaisieCampagneEtDrm(EntityInstancePropertyValidatingEventArgs<TravailAFacon, TravailAFaconView> e)
        {
            // With no date, nothing is checked. Both service checks receive a one-element list
            // holding this view's depot.
            if (Dt != null)
            {
                List<Guid> depotIds = new List<Guid> { DepotId };

                BusinessResult<bool> brBool =
                        ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientCampagneOuverte(SocieteId, depotIds, Dt.Value);
                e.BusinessResult.Merge(brBool);

                // A successful call with a false value means the date is outside every open
                // campaign, and an error is set on Dt.
                if (e.BusinessResult.IsSuccess && brBool.Value == false)
                {
                    // la date de saisie ne correspond pas a une campagne ouverte
                    TravailAFacon entite = e.EntityView.Entity;
                    e.BusinessResult.AddError<DateTime>(() => entite.Dt,
                        BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsCampagne,
                        BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsCampagne);
                }
                // IsSuccess covers the whole validation result, so a campaign error, or any error
                // merged earlier, skips the DRM check and its dialog.
                if (e.BusinessResult.IsSuccess)
                {
                    // On recherche les drms en cours [On prend le premier DRM en cours ou à défaut un avec le plus grand numéro]
                    BusinessResult<bool> drmBool =
                        ServiceProviderHelper<IMvtComptaMatService>.Instance.EstDateSaisieAppartientDRMEnCours(SocieteId, depotIds, Dt.Value, out bool DRMExiste, out DateTime dtPremierJourDrm);
                    e.BusinessResult.Merge(drmBool);

                    if (e.BusinessResult.IsSuccess && drmBool.Value == false)
                    {
                        // date de saisie ne correspond pas a un drm ouvert
                        TravailAFacon entite = e.EntityView.Entity;

                        // If no DRM exists, nothing is added. If one does, the user sees the first
                        // DRM month (MM/yyyy) and the entered date. Answering Yes records a
                        // warning and lets the save go on; answering No records an error.
                        if (DRMExiste)
                        {
                            // un DRM existe et demande confirmation pour la date de saisie
                            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("ComptaMat.Declarations.MvtComptaMat.QuestionDateSaisieHorsDRM"
                            , dtPremierJourDrm.ToString("MM/yyyy", CultureInfo.CurrentCulture), Dt.Value.ToShortDateString()), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                            {
                                e.BusinessResult.AddWarning<DateTime>(() => entite.Dt,
                                        BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                        BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                            else
                            {
                                e.BusinessResult.AddError<DateTime>(() => entite.Dt,
                                        BusinessErrorKindsComptaMat.MvtComptaMat.DateSaisieHorsDRM,
                                        BusinessErrorResComptaMat.MvtComptaMat.DateSaisieHorsDRM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validation de l'entité du travail à façon
        /// </summary>
        /// <param name="e">Les arguments de l'événement</param>
        private void TravailAFaconViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TravailAFacon, TravailAFaconView> e)
        {
            // The Validating event is shared by all views, so events raised for another view are
            // ignored.
            if (e.EntityView != this)
                return;
            //Validation de la date de saisie en fonction de la campagne et du DRM
            ControlerDateSaisieCampagneEtDrm(e);

            // Récupération du paramétrage de l'entrepôt fiscal
            BusinessResult<ParamEntrFisc> br = Module.InstanceFor<ParamEntrFiscUIService>().DonnerElement(EntrepotFiscalUtilise.ParamEntrFiscId.Value);
            // Each stage runs only if everything before it succeeded: date checks, warehouse
            // settings, then data loading, then the rules.
            e.BusinessResult.Merge(br);

            if (e.BusinessResult.IsSuccess)
            {
                List<Produit> listeProduit = new List<Produit>();
                List<FamArt> listeFamArt = new List<FamArt>();
                List<VinAlc> listeVinAlc = new List<VinAlc>();
                List<Capsule> listeCapsule = new List<Capsule>();
                // The lists start empty and are filled in place from the entity being updated
                // (UpdatingEntity), not from the list view.
                e.BusinessResult.Merge(RecupererInfosAControler(e.EntityView.UpdatingEntity.Details, listeProduit, listeFamArt, listeVinAlc, listeCapsule));

                if (e.BusinessResult.IsSuccess)
                {
                    e.BusinessResult.Merge(TravailAFaconRules.Controler(e.EntityView.UpdatingEntity,
                   e.EntityView.EntrepotFiscalUtilise,
                   br.Value,
                   listeProduit,
                   listeFamArt,
                   listeVinAlc,
                   listeCapsule));
                }
            }
        }

        /// <summary>
        /// Récupère les entités nécessaires au du travail à façon pour la validation
        /// </summary>
        /// <param name="listeTravailAFaconDetail">Les détails du travail à façon</param>
        /// <param name="listeProduit">La liste de produit </param>
        /// <param name="listeFamArt">La liste de familles d'article</param>
        /// <param name="listeVinAlc">La liste de vin alcool</param>
        /// <param name="listeCapsule">La liste de capsule</param>
        private BusinessResult RecupererInfosAControler(List<TravailAFaconDetail> listeTravailAFaconDetail, List<Produit> listeProduit, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc, List<Capsule> listeCapsule)
        {
            // Accumulates every lookup result in br and stops at the first failure, leaving the
            // lists as filled so far. Example: three lines with the same product P of family F and
            // capsules C1, C1, C2 give [P], [F] and [C1, C2]. P is still fetched once per line,
            // because the duplicate test comes after the call.
            BusinessResult br = new BusinessResult();

            foreach (TravailAFaconDetail detail in listeTravailAFaconDetail)
            {
                var brProduit = Module.InstanceFor<ProduitUIService>().DonnerElement(detail.ProduitDetail.Id);
                br.Merge(brProduit);
                if (!br.IsSuccess)
                {
                    break;
                }
                // A product already listed skips the family and VinAlc loading, since they were
                // loaded with it the first time.
                if (brProduit.Value != null && !listeProduit.Exists(p => GuidHelper.IsEqual(p.Id, detail.ProduitDetail.Id)))
                {
                    listeProduit.Add(brProduit.Value);

                    if (!listeFamArt.Exists(f => GuidHelper.IsEqual(f.Id, brProduit.Value.FamPdtId)))
                    {
                        var brFamArt = Module.InstanceFor<FamArtUIService>().DonnerElement(brProduit.Value.FamPdtId.Value);
                        br.Merge(brFamArt);
                        if (br.IsSuccess && brFamArt.Value != null)
                        {
                            // Tested again by the loaded family's id before adding, so the family
                            // list never holds the same id twice.
                            if (!listeFamArt.Exists(fa => GuidHelper.IsEqual(fa.Id, brFamArt.Value.Id)))
                            {
                                listeFamArt.Add(brFamArt.Value);
                                if (!GuidHelper.IsNullOrEmpty(brFamArt.Value.VinAlcId))
                                {
                                    br.Merge(RecupererVinAlc(listeVinAlc, brFamArt.Value.VinAlcId));
                                }
                            }
                        }
                    }
                }

                if (!br.IsSuccess)
                {
                    break;
                }

                // Récupérer les capsules
                br.Merge(RecupererCapsule(listeCapsule, detail));
                if (!br.IsSuccess)
                {
                    break;
                }
            }

            return br;
        }

        /// <summary>
        /// Récupère les vin alcool des produits si l'information n'est pas présente dans la familleArticle
        /// </summary>
        /// <param name="listeVinAlc">La liste de VinAlc</param>
        /// <param name="vinAlcId">Identifiant de la vinAlc</param>
        private BusinessResult RecupererVinAlc(List<VinAlc> listeVinAlc, Guid vinAlcId)
        {
            // Adds the VinAlc only on success, when a value is returned and its id is not yet
            // listed. The caller has already checked that the id is set.
            BusinessResult returnVinAlc = new BusinessResult();

            BusinessResult<VinAlc> brVinAlc = Module.InstanceFor<VinAlcUIService>().DonnerElement(vinAlcId);
            returnVinAlc.Merge(brVinAlc);

            if (returnVinAlc.IsSuccess && brVinAlc.Value != null &&
                  !listeVinAlc.Exists(va => GuidHelper.IsEqual(va.Id, vinAlcId)))
            {
                listeVinAlc.Add(brVinAlc.Value);
            }

            return returnVinAlc;
        }


        /// <summary>
        /// Récupère les capsules
        /// </summary>
        /// <param name="listeCapsule">La liste des capsules</param>
        /// <param name="detail">Le détail de la ligne du travail à façon en cours</param>
        private BusinessResult RecupererCapsule(List<Capsule> listeCapsule, TravailAFaconDetail detail)
        {
            // Lines without a capsule, or with one already listed, make no call and return an
            // empty successful result. A returned capsule is added whenever its value is non-null.
            BusinessResult br = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(detail.CapsuleId) && !listeCapsule.Exists(ca => GuidHelper.IsEqual(ca.Id, detail.CapsuleId.Value)))
            {
                BusinessResult<Capsule> brCapsule = Module.InstanceFor<CapsuleUIService>().DonnerElement(detail.CapsuleId.Value);
                br.Merge(brCapsule);
                if (brCapsule.Value != null)
                {
                    listeCapsule.Add(brCapsule.Value);
                }
            }

            return br;
        }

        #endregion

        #region Initialisation

        /// <summary>
        /// Action à faire lors de l'initialisation
        /// </summary>
        /// <param name="e">Les arguments de l'évênement</param>
        private void TravailAFaconViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TravailAFacon, TravailAFaconView> e)
        {
            // A fresh view starts as not loaded, which EnvoiRetourRightType reads.
            // PrestationProperty is static, so the required flag set below applies to every view.
            this.TravailAFaconCharge = false;
            // La prestation doit forcémment être renseigné pour permettre la recherche de stock
            PrestationProperty.IsNullable = false;
            this.EstEnEnvoiChezPrestataire = true;
        }

        /// <summary>
        /// L'évenement déclenché lors de l'affectation de valeur par défaut à l'entité
        /// </summary>
        /// <param name="sender">Objet responsable de l'évènement</param>
        /// <param name="e">Les arguments de l'événement</param>
        private void TravailAFaconViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TravailAFacon, TravailAFaconView> e)
        {
            // Defaults come from the depot-company used at application entry. If that lookup
            // fails, the new entity is left uninitialized and the error is shown.
            BusinessResult<DepotSociete> br = this.Module.InstanceFor<DepotSocieteUIService>().DonnerDepotSocieteEntreeApplication();

            if (CheckBusinessResult(br))
            {
                TravailAFaconRules.InitialiserTravailAFacon(e.NewEntity, UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail, br.Value, (Module as ISaisieTravailAFaconModule).ModeSaisieTravailFacon);
            }
        }
        #endregion

        #region Entity Finder User Code
        /// <summary>
        /// L'évenement déclenché lors de la changement de produit
        /// </summary>
        /// <param name="sender">Objet responsable de l'évènement</param>
        /// <param name="e">Les arguments de l'événement</param>
        private void ProduitKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<StockProduit, StockProduitView, EntityKey> e)
        {
            // Only on reception for Elaboration, Embouteillage or ReintegrationCooperative is the
            // proposed product key checked against the current line's product and packaging.
            // TypeMvt and Prestation are read from this view, because e.EntityView is the stock
            // product view.
            if (this.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Receptionner && (string.Equals(Prestation, StockCst.TypePrestation.Elaboration, StringComparison.OrdinalIgnoreCase)
                || string.Equals(Prestation, StockCst.TypePrestation.Embouteillage, StringComparison.OrdinalIgnoreCase) || string.Equals(Prestation, StockCst.TypePrestation.ReintegrationCooperative, StringComparison.OrdinalIgnoreCase)))
            {
                BusinessResult<bool> br = StockProduitRules.ControlerConditionnement(e.ProposedValue, Details.CurrentItem.ProduitDetail.DonnerProduit, Details.CurrentItem.ProduitDetail.DonnerConditionnement, e.EntityView.UpdatingEntity, false);
                if (CheckBusinessResult(br))
                {
                    // The check's boolean decides whether the line's packaging is synchronized
                    // automatically; on failure the flag is left unchanged.
                    Details.CurrentItem.ProduitDetail.SynchroAutoCondi = br.Value;
                }
            }
        }

        /// <summary>
        /// An empty proposed id is accepted without lookup. Otherwise the id is looked up as a
        /// client under PrestationTiers, or as a supplier for any other prestation. An error
        /// carrying the third party's code is added to the change's result when the third party is
        /// flagged unusable.
        /// </summary>
        private void PrestataireIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<TravailAFacon, TravailAFaconView, Guid> e)
        {
            if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                BusinessResult br;
                if (EstPrestationPourUnTiers)
                {
                    Client client = e.EntityView.Module.InstanceFor<TiersDataProvider>().ClientUIService.DonnerElement(e.ProposedValue, out br);
                    e.BusinessResult.Merge(br);

                    if (br.IsSuccess && client.Inutilisable)
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Tiers.TiersInutilisable,
                            BusinessErrorResGestionCom.Tiers.ClientInutilisable, client.Code);
                    }
                }
                else
                {
                    Fournisseur fournisseur = e.EntityView.Module.InstanceFor<TiersDataProvider>().FournisseurUIService.DonnerElement(e.ProposedValue, out br);
                    e.BusinessResult.Merge(br);

                    if (br.IsSuccess && fournisseur.Inutilisable)
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Tiers.TiersInutilisable,
                            BusinessErrorResGestionCom.Tiers.FournisseurInutilisable, fournisseur.Code);
                    }
                }

            }
        }

        #endregion
    }
}
