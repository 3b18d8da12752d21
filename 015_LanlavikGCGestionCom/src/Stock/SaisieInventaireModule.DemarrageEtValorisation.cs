/*
 * Starts an inventory count for the current Inventaire, sometimes after a PmpA stock valuation,
 * and also deletes the inventory and looks up duplicate detail lines. CommencerInventaire is the
 * entry point: it checks the inventory type against the company's fiscal warehouses, may warn
 * about remote sites or demand a stock transfer, and then either goes through DemarrerValorisation
 * or straight to CommencerInventaireSansValorisation. That second method runs the date and
 * campaign checks, marks the item started, may clear existing lines and may load proposed lines.
 * Valuation can also run in the background through WaitControlerAsync: its DoWork loop calls the
 * valuation service until it reports completion, and its Finished handler calls
 * CommencerInventaire again. BoutonInactif and LigneJaugeValorisationStockRightType are the flags
 * shared between these paths; they block the line reset command during a start and block a start
 * while a valuation is in progress.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using GC.Common;
    using GC.ComptaMat.Entities;
    using GC.ComptaMat.Parametre;
    using GC.GestionCom.Entities;
    using GC.GestionCom.Stock.SaisieInventaire;
    using GC.GestionCom.TPV;
    using GC.GestionCom.Tiers;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.QueryDescription;
    using Lanlavik.Windows.Host;
    using Lanlavik.Windows.Input;
    using Declarations = ComptaMat.Declarations;

    /// <summary>
    /// Représente le module de saisie d'un Inventaire.
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        #region Methods CannotExecute

        /// <summary>
        /// Command RazDegreInventaireCommand CanExecute handle.
        ///  Evenement pour savoir si la commande est utilisable.
        /// </summary>
        private static void RAZLignesInventaireCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieInventaireModule> e)
        {
            // The reset is offered only when no start is running (BoutonInactif false) and the
            // current inventory exists and has at least one detail line, so an empty inventory
            // never enables it.
            e.CanExecute = !e.EntityView.BoutonInactif && (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details.Count > 0);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Chercher si l'inventaireDetailViewTrouve est en double parmi les inventaireDetailViewAVerifier
        /// en fonction des critères de la clé MetierInventaire
        /// </summary>
        /// <param name="inventaireDetailViewAVerifier">Les inventaire detail view dans lesquels chercher si le doublon existe</param>
        /// <param name="inventaireDetailViewTrouve">Le item chercher en double</param>
        private InventaireDetailView ChercherDoublons(IEnumerable<InventaireDetailView> inventaireDetailViewAVerifier, InventaireDetail inventaireDetailViewTrouve)
        {
            // The first pass matches on the full business key: depot, product, packaging, vintage,
            // cuvée, lot and location, plus the two string identifiers compared ordinally, so case
            // differences count as different lines.
            InventaireDetailView retour = inventaireDetailViewAVerifier.FirstOrDefault(lg => lg.DepotId.Equals(inventaireDetailViewTrouve.DepotId) && 
                           lg.ProduitId.Equals(inventaireDetailViewTrouve.ProduitId) &&
                           lg.CondiProduitId.IsEqual(inventaireDetailViewTrouve.CondiProduitId) &&
                           lg.MillesimeId.IsEqual(inventaireDetailViewTrouve.MillesimeId) &&
                           lg.CuveeId.IsEqual(inventaireDetailViewTrouve.CuveeId) &&
                           lg.LotId.IsEqual(inventaireDetailViewTrouve.LotId) &&
                           lg.EmplacementId.IsEqual(inventaireDetailViewTrouve.EmplacementId) &&
                           string.Equals(lg.DetentionDroitId, inventaireDetailViewTrouve.DetentionDroitId, StringComparison.Ordinal) &&
                           string.Equals(lg.EtatFiscalLogeId, inventaireDetailViewTrouve.EtatFiscalLogeId, StringComparison.Ordinal));

            // When nothing matches, the method returns null straight away and the second pass
            // below never runs.
            if (retour != null)
            {
                // The refinement applies only to a packaged product (a packaging code other than
                // the bulk code) that has a VinAlc record; bulk lines keep the first match.
                if (retour.CondiProduit != null && retour.VinAlc != null &&
                    !string.Equals(retour.CondiProduit.Code, Produits.ProduitCst.CodeCondiCst.Vrac, StringComparison.Ordinal))
                {
                    // A null ParametreStock counts as the qualifying stock setup; otherwise the
                    // settings must not use articles for bottled stock but must manage bottled
                    // stock with automatic cuvée-based stock. The alcohol rule must also flag the
                    // line.
                    if ((ParametreStock == null || (!ParametreStock.UtilArtGererStockTirBou && ParametreStock.GestStockTirBou && ParametreStock.AutoStockVinCondiCuvee)) &&
                        VinAlcRules.EstConcerneParAlcoolPur(retour.VinAlc.TypeVinAlcId.GetValueOrDefault(), retour.VinAlc.QualiteAlcId, retour.VinAlc.DematLibelleFiscal))
                    {
                        // Same key with the inventory degree added, so two lines that differ only
                        // by degree are no longer duplicates. For example, a line at degree 12.5
                        // looked up against one at 13 gives null here even though the first pass
                        // found it.
                        retour = inventaireDetailViewAVerifier.FirstOrDefault(lg => lg.DepotId.Equals(inventaireDetailViewTrouve.DepotId) &&
                            lg.ProduitId.Equals(inventaireDetailViewTrouve.ProduitId) &&
                            lg.CondiProduitId.IsEqual(inventaireDetailViewTrouve.CondiProduitId) &&
                            lg.MillesimeId.IsEqual(inventaireDetailViewTrouve.MillesimeId) &&
                            lg.CuveeId.IsEqual(inventaireDetailViewTrouve.CuveeId) &&
                            lg.LotId.IsEqual(inventaireDetailViewTrouve.LotId) &&
                            lg.EmplacementId.IsEqual(inventaireDetailViewTrouve.EmplacementId) &&
                            string.Equals(lg.DetentionDroitId, inventaireDetailViewTrouve.DetentionDroitId, StringComparison.Ordinal) &&
                            string.Equals(lg.EtatFiscalLogeId, inventaireDetailViewTrouve.EtatFiscalLogeId, StringComparison.Ordinal) &&
                            lg.DegreInventaire.Equals(inventaireDetailViewTrouve.DegreInventaire));
                    }
                }
            }
            return retour;
        }

        /// <summary>
        /// Supprimer l'item du contexte et de la collection CurrentItem.Details.
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Parametres.</param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // The deletion goes through the service by Id; the local collection is changed only by
            // Manager.SupprimerElementCourant once the service reports success.
            Wait.ShowWaitStatus();
            BusinessResult resultat = null;
            ServiceModel.ServiceProviderHelper<IInventaireServices>.Instance.SupprimerParId(CurrentItem.Id, out resultat);

            if (resultat.IsSuccess)
            {
                Manager.SupprimerElementCourant();
            }
            else
            {
                // On failure, the first referenced entity in the result is treated as a detail
                // line. If the details hold that line, it becomes the current one, so the user
                // sees the offending line before the error is raised.
                if (resultat.EntitiesRef != null && resultat.EntitiesRef.AllViolations() != null &&
                    resultat.EntitiesRef.AllViolations().Count > 0)
                {
                    var violationElement = this.CurrentItem.Details.GetView(resultat.EntitiesRef[0].IdEntity) as InventaireDetailView;

                    if (violationElement != null)
                    {
                        this.CurrentItem.Details.MoveCurrentTo(violationElement);
                    }
                }

                this.ThrowBusinessResult(resultat);
            }

            // Tells the command manager whether the deletion went through, so the caller can react
            // to a failed delete.
            e.Success = resultat.IsSuccess;
        }

        /// <summary>
        /// Vérification de la correspondance du type de l'inventaire et du DRM démat.
        /// </summary>
        /// <returns>Le résultat métier.</returns>
        private BusinessResult AutoriserInventaire()
        {
            // The inventory type holds a single value, so at most one of the two checks below can
            // add an error. Any type other than EntrepotFiscal or DematDRM returns an empty,
            // successful result.
            BusinessResult resultat = new BusinessResult();

            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.EntrepotFiscal)
            {
                // A fiscal-warehouse inventory is refused when the company's selected depots
                // include a fiscal warehouse without dematerialised DRM.
                if (SocietePossedeEntrFiscSansDematDRM(CurrentItem.SocieteId, CurrentItem.DepotsId.ToList()))
                {
                    resultat.AddError(BusinessErrorKindsGestionCom.Inventaire.DepotsEntrepotFiscal, "GestionCom.Stock.SaisieInventaireForm.MsgEntrFiscNonDemat");
                }
            }

            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.DematDRM)
            {
                // A DematDRM inventory is refused in the matching case, which reports that
                // dematerialised DRM has already started.
                if (SocietePossedeEntrFiscDematDRM(CurrentItem.SocieteId, CurrentItem.DepotsId.ToList()))
                {
                    resultat.AddError(BusinessErrorKindsGestionCom.Inventaire.DematDRMDemarre, BusinessErrorResGestionCom.Inventaire.DematDRMDemarre);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Contrôleur de la roue de valorisation du stock.
        /// </summary>
        public WaitControllerAsync<ParamProgressValorisation> WaitControlerAsync
        {
            get
            {
                // Created lazily on first access, so the three handlers are attached once; a
                // second subscription would make each event run twice.
                if (this._waitControlerAsync == null)
                {
                    this._waitControlerAsync = new WaitControllerAsync<ParamProgressValorisation>();
                    this._waitControlerAsync.DoWork += this.WaitControlerAsync_DoWork;
                    this._waitControlerAsync.Canceled += this.WaitControlerAsync_Canceled;
                    this._waitControlerAsync.Finished += this.WaitControlerAsync_Finished;
                }

                return _waitControlerAsync;
            }
        }

        /// <summary>
        /// Gere la valorisation avec une roue de progression centrale.
        /// </summary>
        /// <param name="sender">L'object.</param>
        /// <param name="e">Les arguments.</param>
        private void WaitControlerAsync_Finished(object sender, WaitFinishedEventArgs e)
        {
            //Reinitialiser les droits du bouton
            LigneJaugeValorisationStockRightType = RightType.Unavailable;
            // The gauge right is reset to Unavailable first, because CommencerInventaire refuses
            // to start while it has any other value; a cancel or error must free it too. On
            // cancel, the dialog opened by the Canceled handler is closed here.
            if (e.IsCanceled)
            {
                if (Wait.DefaultWaitService.Active)
                {
                    Wait.DefaultWaitService.Stop();
                }
            }
            else if (e.Result != null && this.CheckBusinessResult(e.Result))
            {
                // After a successful valuation, the start sequence runs again from the top, with
                // its authorisation and valuation-date checks, but only if the inventory form is
                // still the current form.
                DialogBox.ShowMessage(SAISIEINVENTAIRE_FORMRESX + ".ValorisationTerminee");
                if (UIManager.Instance.CurrentForm is SaisieInventaireForm)
                {
                    this.CommencerInventaire();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de fermer la boite de dialogue de la roue si l'utilisateur appui sur annuler.
        /// </summary>
        /// <param name="sender">L'objet appelant.</param>
        /// <param name="e">Les arguements.</param>
        private void WaitControlerAsync_Canceled(object sender, EventArgs e)
        {
            // Shows a plain waiting dialog while the background work winds down; the Finished
            // handler stops it once it sees IsCanceled.
            if (!this._waitControlerAsync.IsActive)
            {
                Wait.DefaultWaitService.Start(WaitDialogMode.Execuded, WaitOptions.None, textResourceKey: SAISIEINVENTAIRE_FORMRESX + ".AttenteValorisationEnCours");
            }
        }

        /// <summary>
        /// Calcul si une valorisation petit levé est nécessaire.
        /// </summary>
        /// <returns>La première date à recalculer</returns>
        private DateTime? DonnerDateValorisationNecessaire()
        {
            // A null EstValorisationPmpa is treated like false, and no valuation date is asked
            // for.
            if (CurrentItem.EstValorisationPmpa == true)
            {
                var resultat = ServiceModel.ServiceProviderHelper<IPmpaService>.Instance.DonnerPremiereDatePmpARecalculer();
                // The check shows any error, but its outcome is not used: the service's date value
                // is returned either way.
                this.CheckBusinessResult(resultat);
                return resultat.Value;
            }

            return null;
        }

        /// <summary>
        /// Commencer l'inventaire avec une valorisation PmpA (jusque la date passée en paramètre).
        /// </summary>
        /// <param name="dateDebut">Date à valoriser</param>
        private void DemarrerValorisation(DateTime dateDebut)
        {
            // Declining this confirmation ends the start attempt with nothing changed.
            if (DialogBox.ShowMessage(SAISIEINVENTAIRE_FORMRESX + ".DemarrerValorisation", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                var parametre = new ValorisationInventaireUI();

                // The valuation dialog is modal and fills EstTraitementInterrompu. Only an
                // explicit false continues to CommencerInventaire, so a null value leaves the
                // inventory unstarted.
                parametre.DtDebut = dateDebut;

                //Ouvre le formulaire de valorisation.
                AffichageValorisationInventaireviewFormProxy.Instance.ShowDialog(parametre);

                //Permet de voir si le traitement est interompu.
                if (parametre.EstTraitementInterrompu == false)
                {
                    //Permet de commencer l'inventaire
                    CommencerInventaire();
                }
            }
        }

        /// <summary>
        /// Méthode permetant de lancer la valorisation dans un thread
        /// </summary>
        /// <param name="sender">L'objet appelant.</param>
        /// <param name="e">Les arguements.</param>
        private void WaitControlerAsync_DoWork(object sender, WaitWorkEventArgs<ParamProgressValorisation> e)
        {
            // DerniereDateTraitee must be set before the work starts; it is the reference date for
            // all progress values below.
            DateTime dateDebut = e.Param.DerniereDateTraitee.Value;
            e.Result = new BusinessResult();
            ValorisationResult valorisationResult = new ValorisationResult { DateTraitee = e.Param.DerniereDateTraitee.Value };
            var businessValorisationResult = new BusinessResult<ValorisationResult>() { Value = valorisationResult };

            e.Result.Merge(businessValorisationResult);

            // Si le résultat est en erreur on sort
            if (!e.Result.IsSuccess) return;

            // Shows initial progress before the first service call, which may take a while.
            e.Param.Controller.ProgressTo(1);

            // EstTermine starts unset, so the loop makes at least one service call unless the
            // controller is already cancelled.
            while (e.Result.IsSuccess && businessValorisationResult.Value.EstTermine != true)
            {
                // Cancellation is checked only between service calls, so a call already in
                // progress runs to its end before the loop stops.
                if (e.Param.Controller.IsCanceled)
                {
                    e.Cancel = true;
                    return;
                }

                // Each call advances the valuation by some amount and returns the last date it
                // processed; the merged result collects errors from every call.
                businessValorisationResult = ServiceModel.ServiceProviderHelper<IPmpaService>.Instance.ValoriserStock();
                e.Result.Merge(businessValorisationResult);

                if (e.Result.IsSuccess)
                {
                    // On completion, progress jumps to the day difference between the start date
                    // and now.
                    if (businessValorisationResult.Value.EstTermine == true)
                    {
                        e.Param.Controller.ProgressTo((dateDebut - DateTime.Now).Days, SAISIEINVENTAIRE_FORMRESX + "ValorisationTerminee");
                        businessValorisationResult.Value.EstTermine = true;
                    }
                    else
                    {
                        // Progress is the number of days covered so far; for example, a start of 1
                        // March and a processed date of 15 March gives 14, labelled with the short
                        // date of 15 March.
                        var progess = (businessValorisationResult.Value.DateTraitee.Value - dateDebut);
                        e.Param.Controller.ProgressTo(progess.Days, businessValorisationResult.Value.DateTraitee.Value.ToShortDateString());
                    }
                }
                else
                {
                    // After a failed call the merged result is no longer successful, which ends
                    // the loop; Finished then skips the success message because
                    // CheckBusinessResult fails.
                    businessValorisationResult.Value.EstTermine = false;
                }
            }
        }

        /// <summary>
        /// Permet de commencer l'inventaire
        /// </summary>
        public void CommencerInventaireSansValorisation()
        {
            // BoutonInactif stays true for the whole method, which disables the line reset
            // command; the finally block always clears it, even after a thrown business result.
            this.BoutonInactif = true;
            Wait controlWait = null;
            try
            {
                bool commencer = true;
                BusinessResult resultat;

                // Besoin que si le stock calculé doit être valorisé
                if (CurrentItem.EstValorisationPmpa.Value && CurrentItem.ProposeArticlesSelectionnes)
                {
                    // The progress wait, with a single step, appears only when the item uses PmpA
                    // valuation and proposes selected articles. This reads
                    // EstValorisationPmpa.Value directly, so that flag must be set here.
                    controlWait = new Wait();
                    controlWait.Start(WaitOptions.None, 1, "Calcul en cours...");
                }
                
                // All checks collect into this single result. Later blocks run only while it is
                // still successful, so the first blocking problem stops the ones that follow.
                BusinessResult resultatCommencerInventaire = new BusinessResult();
                // Vérification de la cohérence de la date des balance d'entrées des cuvées et des lots
                if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Actuels || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.LitigeInventaire)
                {
                    // Only current-stock and dispute inventories check that the entry balance
                    // dates of cuvées and lots are consistent with the inventory.
                    CurrentItem.VerifierCoherence(out resultat);
                    resultatCommencerInventaire.Merge(resultat);
                }

                if (resultatCommencerInventaire.IsSuccess)
                {
                    // Vérification de la date de l’inventaire 
                    if (CurrentItem.Dt.Value.CompareTo(DateTime.Now) == 1)
                    {
                        // CompareTo returns 1 only when the inventory date is later than now; for
                        // example, tomorrow's date adds this error on the current entity.
                        resultatCommencerInventaire.Violations[base.CurrentEntity].Add(BusinessErrorKindsGestionCom.Inventaire.DateInventairePosterieure, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Inventaire.DateInventairePosterieure);
                    }
                }

                // Vérification des entrepôts fiscaux de moins d'un mois, et autorisation "sélectif blocant" si ce n'est pas la date de fin de campagne PROD
                if (commencer && resultatCommencerInventaire.IsSuccess)
                {
                    // The campaign checks apply only to bulk-to-lot stock inventories whose type
                    // is neither current stock nor dispute.
                    if ((CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Actuels && CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.LitigeInventaire) && (CurrentItem.TypeArtInventaireId == StockCst.StockTypeArticleEnum.StockVraquePassageLot))
                    {
                        // Collects each fiscal warehouse once, even when several selected depots
                        // share it. A failed depot lookup is thrown at once and aborts the whole
                        // start.
                        var listeEntrFisc = new List<Guid>();
                        foreach (var depotLot in CurrentItem.DepotsId)
                        {
                            var depotSociete = StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(CurrentItem.SocieteId, depotLot, out resultat);
                            ThrowBusinessResult(resultat);

                            if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty() && listeEntrFisc.IndexOf(depotSociete.EntrFiscId.Value) == -1)
                            {
                                listeEntrFisc.Add(depotSociete.EntrFiscId.Value);
                            }
                        }

                        // estMoisFinCampagne records that the inventory falls in the month a
                        // campaign ends; estDateFinCampagne records that it falls on the exact end
                        // date.
                        var estMoisFinCampagne = false;
                        Boolean estDateFinCampagne = false;

                        foreach (var entrFiscId in listeEntrFisc)
                        {
                            var entrFisc = ((Lanlavik.GC.Common.UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>)ParametreComptaMatDataProvider.EntrFiscUIService).DonnerElement(entrFiscId, out resultat);
                            ThrowBusinessResult(resultat);

                            if (entrFisc != null)
                            {
                                ParamRegion paramRegion = (ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id));

                                if (paramRegion != null)
                                {
                                    // Ajout d'un avertissement si la région parametre ne pas afficher les pertes
                                    if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Regulier && EntrFiscRules.InscriptionPertesComptaMat(entrFisc,paramRegion) == ParametreCst.InscrPertesComptaMatEnum.Deposition)
                                    {
                                        // A regular inventory on a fiscal warehouse whose losses
                                        // are recorded by deposition gets a blocking violation,
                                        // which also skips the campaign period test below.
                                        resultatCommencerInventaire.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.InventaireRegulierEntrFiscPerteMensuelles, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Inventaire.InventaireRegulierEntrFiscPerteMensuelles);
                                    }
                                    
                                    if (resultatCommencerInventaire.IsSuccess)
                                    {
                                        DateTime debut, fin;

                                        // Computes the campaign containing the inventory date from
                                        // the warehouse's periodicity, start month and the trading
                                        // accounting year.
                                        Declarations.DRMRules.PeriodeCampagne(entrFisc.PeriodiciteCampagne, CurrentItem.Dt.Value, ExoComptaNegociant, entrFisc.MoisDebutCampagne, out debut, out fin);

                                        // Only the month is compared. For example, a campaign
                                        // ending 31 July with an inventory on 15 July sets
                                        // estMoisFinCampagne; an inventory on 31 July also sets
                                        // estDateFinCampagne.
                                        if (fin.Month == CurrentItem.Dt.Value.Month)
                                        {
                                            if (fin.Equals(CurrentItem.Dt))
                                            {
                                                estDateFinCampagne = true;
                                            }

                                            estMoisFinCampagne = true;
                                            // The first fiscal warehouse that matches decides both
                                            // flags, and the remaining warehouses are not
                                            // examined.
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (resultatCommencerInventaire.IsSuccess && estMoisFinCampagne)
                        {
                            // The type-based authorisation rule runs only in the end-of-campaign
                            // month and gets the exact-date flag. If it allows the date, the user
                            // confirms, and answering No stops the start without any error.
                            resultatCommencerInventaire.Merge(InventaireRules.ControlerAutorisationDateInventaireSelonType(CurrentItem.TypeInventaireId, CurrentItem.TypeArtInventaireId, estDateFinCampagne));
                            // Ne pas tenir compte de ce message bloquant si l'utilisateur clique sur Annuler
                            if (resultatCommencerInventaire.IsSuccess)
                            {
                                // message un avertissement
                                if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgMoisFinCampagne", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
                                {
                                    commencer = false;
                                }
                            }
                        }
                    }

                    // Vérification si correspondance date inventaire avec date d'inventaire CRD
                    if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Regulier && CurrentItem.TypeArtInventaireId == StockCst.StockTypeArticleEnum.CompteMat && resultatCommencerInventaire.IsSuccess)
                    {
                        // Same distinct collection of fiscal warehouses, for regular inventories
                        // of accounting-material articles.
                        var listeEntrFisc = new List<Guid>();
                        foreach (var depotLot in CurrentItem.DepotsId)
                        {
                            var depotSociete = StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(CurrentItem.SocieteId, depotLot, out resultat);
                            ThrowBusinessResult(resultat);
                            if (depotSociete != null && depotSociete.EntrFiscId.HasValue && listeEntrFisc.IndexOf(depotSociete.EntrFiscId.Value) == -1)
                            {
                                listeEntrFisc.Add(depotSociete.EntrFiscId.Value);
                            }
                        }

                        var estDateFinCampagne = false;

                        foreach (var entrFiscId in listeEntrFisc)
                        {
                            // This lookup writes its outcome into resultatCommencerInventaire, so
                            // the success test below reflects this single lookup.
                            var entrFisc = ((Lanlavik.GC.Common.UIAncServiceCacheBase<EntrFiscUIService, Guid, EntrFisc>)ParametreComptaMatDataProvider.EntrFiscUIService).DonnerElement(entrFiscId, out resultatCommencerInventaire);
                            if (ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id) != null)
                            {
                                DateTime debut, fin;

                                Declarations.DRMRules.PeriodeCampagne(entrFisc.PeriodiciteCampagne, CurrentItem.Dt.Value, ExoComptaNegociant, entrFisc.MoisDebutCampagne, out debut, out fin);

                                // Same month-only test as above. The loop stops at the first
                                // warehouse whose campaign ends in the inventory month, and the
                                // CRD check below is skipped for that warehouse; an exact date
                                // match also sets estDateFinCampagne.
                                if (fin.Month == CurrentItem.Dt.Value.Month)
                                {
                                    if (!fin.Equals(CurrentItem.Dt))
                                    {
                                        break;
                                    }

                                    estDateFinCampagne = true;
                                    break;
                                }
                            }

                            if (resultatCommencerInventaire.IsSuccess)
                            {
                                // For each warehouse processed before that stop, a warning names
                                // its excise number when a CRD end-of-campaign inventory already
                                // exists on this date.
                                if (ServiceModel.ServiceProviderHelper<Declarations.IDRMService>.Instance.ExisterInventaireFinCampagneCRD(entrFiscId, CurrentItem.Dt.Value, resultatCommencerInventaire))
                                {
                                    resultatCommencerInventaire.AddWarning(BusinessErrorKindsGestionCom.Inventaire.ExistanceDateInventaireCRD, BusinessErrorResGestionCom.Inventaire.ExistanceDateInventaireCRD, entrFisc.NrAccise);
                                }
                            }
                        }

                        // Le client a un logiciel viticole et l'application est France
                        if ((UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance && resultatCommencerInventaire.IsSuccess) && estDateFinCampagne && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                        {
                            // This extra warning applies only to the France application with
                            // vine-growing software, and only when the inventory falls exactly on
                            // a campaign end date.
                            resultatCommencerInventaire.AddWarning(BusinessErrorKindsGestionCom.Inventaire.CorrespondanceDateInventaireCRD, BusinessErrorResGestionCom.Inventaire.CorrespondanceDateInventaireCRD);
                        }
                    }
                }

                // Completes the single progress step once the checks are done, whatever their
                // outcome.
                if (controlWait != null)
                {
                    controlWait.ProgressOne();
                }

                if (commencer && resultatCommencerInventaire.IsSuccess)
                {
                    // The item is marked started before the line confirmation, so it stays marked
                    // even if the user then keeps the existing lines and no proposal is loaded.
                    CurrentItem.EstCommence = true;
                    if (CurrentItem.Details.Count > 0)
                    {
                        // Demande de confirmation de suppression des lignes
                        if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmSuppressionLignes", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                        {
                            CurrentItem.Details.Clear();
                            CurrentItem.Details.EndEdit();
                        }
                        else
                        {
                            commencer = false;
                        }
                    }

                    // The proposal is loaded only when the lines were empty or the user agreed to
                    // clear them.
                    if (commencer == true && CurrentItem.ProposeArticlesSelectionnes)
                    {
                        ChargerPropositionInventaireDetail();
                    }
                }

                // Violations are raised only after the start steps have run or been skipped, so
                // they appear at the end.
                if (resultatCommencerInventaire.HasViolations())
                {
                    ThrowBusinessResult(resultatCommencerInventaire);
                }
            }
            finally
            {
                // Closes the progress wait whether the method ended normally or by a thrown
                // business result.
                if (controlWait != null)
                {
                    controlWait.Stop();
                }

                this.BoutonInactif = false;
            }
        }

        /// <summary>
        /// Permet de commencer l'inventaire
        /// </summary>
        public void CommencerInventaire()
        {
            // Authorisation comes first, and a refusal ends the start before any dialog opens.
            BusinessResult resultat = this.AutoriserInventaire();

            if (!CheckBusinessResult(resultat))
            {
                return;
            }

            // The user may abandon here after the remote-site warning; nothing has been changed at
            // this point.
            if (this.AnnulerSuiteAvertissementDocSDInventaireFinCampagne())
            {
                return;
            }

            //Appel du formulaire de sélection du transfert des stock commercialisable
            if (CurrentItem.TypeArtInventaireId == StockCst.StockTypeArticleEnum.StockVraquePassageLot)
            {
                // The stock transfer step applies only to bulk-to-lot inventories that have a
                // date, and only if the full or standalone cellar register module is active.
                if (CurrentItem.Dt.HasValue)
                {
                    //Si on ne possède ni le module complet ni le module autonome du registre de cave, on ne peut pas faire de transfert du stock non commercialisable
                    if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif == true || UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif == true)
                    {
                        var resultatCheck = ServiceModel.ServiceProviderHelper<ITransfertStockCommercialisableService>.Instance.ExisteStockNonCommercialisableATransferer(CurrentItem.Dt.Value);

                        // If the transfer check fails, its error has already been shown and the
                        // start ends. If there is stock to transfer and the user cancels the
                        // transfer dialog, a mandatory-transfer error is shown and the start ends
                        // as well.
                        if (CheckBusinessResult(resultatCheck))
                        {
                            //L'utilisateur ne souhaite pas transférer le stock, l'application sort de la fonctionnalité de saisie inventaire
                            if (resultatCheck.Value == true && SaisieTransfertStockCommercialisableFormProxy.Instance.ShowDialog(CurrentItem.Dt) == Windows.DialogResult.Cancel)
                            {
                                this.CheckBusinessError(BusinessErrorKindsGestionCom.Inventaire.TransfertStockNonCommercialisableObligatoire, BusinessErrorResGestionCom.Inventaire.TransfertStockNonCommercialisableObligatoire);
                                return;
                            }
                        }
                        else
                        {
                            //On sort de la méthode si un message d'erreur a été renseigné lors de la vérification de l'existance de stock non commercialisable a transférer 
                            return;
                        }
                    }
                }
            }

            //Permet de savoir si une valorisation de la ligne de la jauge est en cours.
            if (LigneJaugeValorisationStockRightType != RightType.Unavailable)
            {
                // Any gauge right other than Unavailable means a background valuation has not
                // finished, so a second start is refused; the Finished handler resets it.
                DialogBox.Warning(SAISIEINVENTAIRE_FORMRESX + ".MsgValorisationDejaEnCours");
                return;
            }

            // Vérification si demarrage de la valorisation
            var dateDebut = DonnerDateValorisationNecessaire();
            // A date means the PmpA valuation must be brought up to date first;
            // DemarrerValorisation starts the inventory itself afterwards, so
            // CommencerInventaireSansValorisation is not called directly on that path.
            if (dateDebut != null)
            {
                DemarrerValorisation((DateTime)dateDebut);
            }
            else
            {
                // On continue normalement la procédure
                CommencerInventaireSansValorisation();
            }
        }

        /// <summary>
        /// Permet d'annuler l'inventaire suite a un avertissement dans le cas ou l'utilisateur fait l'inventaire sur des docSd important.
        /// </summary>
        /// <returns>True de l'inventaire doit être annuler.</returns>
        private bool AnnulerSuiteAvertissementDocSDInventaireFinCampagne()
        {
            bool annulerInventaire = false;
            // The remote-site warning applies only to current-stock and dispute inventories, and
            // only when the declaration entry option is active.
            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Actuels || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.LitigeInventaire)
            {
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionSaisieDecActive)
                {
                    var resultat = this.InstanceFor<SiteUIService>(UIAncServiceCacheBase<SiteUIService, Guid, Site>.DefaultDescription).DonnerListe();

                    // A failed, null or empty site list counts as no remote site, and the
                    // inventory goes ahead.
                    if (CheckBusinessResult(resultat) && !EnumerableHelper.IsNullOrEmpty(resultat.Value))
                    {
                        if (resultat.Value.Any(x => x.EstSiteDistant))
                        {
                            AvertissementFormProxy.Instance.SetWarningParameters(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.RemonteeSiteDistant"), ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.ContinuerInventaire"), ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireForm.AbandonnerInventaire"));
                            // The warning's two buttons read continue and abandon the inventory;
                            // only Cancel makes the method return true.
                            if (AvertissementFormProxy.Instance.ShowDialog(DialogHostButton.OKCancel) == DialogResult.Cancel)
                            {
                                annulerInventaire = true;
                            }
                        }
                    }
                }
            }

            return annulerInventaire;
        }

        /// <summary>
        /// Command RAZLignesInventaire Execute handle.
        ///  Evenement permettant l'éxécution du traitement pour réinitialiser le degres de l'inventaire.
        /// </summary>
        [DependOn("CurrentItem.Details.Count")]
        [DependOn(nameof(BoutonInactif))]
        public ViewCommand RAZLignesInventaireCommand
        {
            get
            {
                // The DependOn attributes name the two inputs of the CanExecute handler, so the
                // command's state follows the detail count and BoutonInactif.
                return GetValue(RAZLignesInventaireCommandProperty);
            }
        }
        #endregion
    }
}
