/*
 * Handles the events of the inventory entry screen and the save sequence that follows a save
 * request. A PMPA change on one line is copied to every other line whose PMPA criteria are the
 * same. Navigation loads the chosen inventory and then updates the journal context and the window
 * state. On save, Manager_SaveExecuted checks which lines are counted and may open the incomplete
 * lines for editing. PoursuivreEnregistrement then validates each counted line, sends the
 * serialized entity to the streaming service, copies the generated ids back and links lots to
 * articles. Each step merges its errors into one BusinessResult, and e.Success carries the outcome
 * back to the manager.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.Pattern;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data;
    using System.Windows;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
    using Lanlavik.Text;
    using Lanlavik.Windows;
    using Lanlavik.GC.Common.UI;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Cuverie.Entities;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.Windows.Media;
    using Telerik.Windows.Controls.GridView;
    using System.IO;
    using System.Runtime.Serialization;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Facturation;
    using Lanlavik.Windows.Controls.Wait;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;

    /// <summary>
    /// Module d'édition d'entité
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, Lanlavik.GC.GestionCom.Stock.SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable
        , IInventaireRulesDataProvider
    {

        #region event

        /// <summary>
        /// Event Handler PmpaProperty_Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PmpaInventaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<InventaireDetail, InventaireDetailView, Double?> e)
        {
            // Without a product there is no TypeProduitId to build the PMPA criteria from, so a
            // change on such a line is not copied anywhere.
            if (e.EntityView.Produit != null)
            {
                // The criteria come from the edited line's company, depot, product, product type,
                // packaging, vintage, cuvee, fiscal state, the StockPhyBtParFisca setting, family
                // and VinAlc. Every other line's criteria are built the same way below.
                var pmpaParamCritere = PmpaRules.DeterminerCriterePMPA(e.EntityView.SocieteId, e.EntityView.DepotId,
                                e.EntityView.ProduitId, e.EntityView.Produit.TypeProduitId, e.EntityView.CondiProduitId,
                                e.EntityView.MillesimeId, e.EntityView.CuveeId, e.EntityView.EtatFiscalLogeId,
                                ParametreStock.StockPhyBtParFisca, e.EntityView.Famille, e.EntityView.VinAlc);
                foreach (var ligne in this.CurrentItem.Details)
                {
                    // The edited line already holds the new value, and lines without a product
                    // cannot produce criteria, so both are skipped.
                    if (!ligne.Equals(e.EntityView) && ligne.Produit != null)
                    {
                        var pmpaCriteresCalculEvalue = PmpaRules.DeterminerCriterePMPA(ligne.SocieteId, ligne.DepotId, ligne.ProduitId, ligne.Produit.TypeProduitId,
                            ligne.CondiProduitId, ligne.MillesimeId, ligne.CuveeId, ligne.EtatFiscalLogeId, ParametreStock.StockPhyBtParFisca, ligne.Famille, ligne.VinAlc);
                        // Only lines whose criteria are equal receive the value, so every line
                        // that shares the same PMPA criteria ends up with the same PmpaInventaire.
                        if (pmpaCriteresCalculEvalue.Equals(pmpaParamCritere))
                        {
                            // BeginEdit and EndEdit wrap the assignment so that the change is
                            // committed on each matching line view.
                            ligne.BeginEdit();
                            ligne.PmpaInventaire = e.CurrentValue;
                            ligne.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gestion des commandes
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Evénement</param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Each binding links a command to its execute handler and its can-execute handler.
            // Adding them to e.CommandBindings lets the manager route those commands to this
            // module.
            e.CommandBindings.Add(new CommandBinding(OuvrirFicheArticleCommand, OuvrirFicheArticle, OuvrirFicheArticleCanExecute));
            e.CommandBindings.Add(new CommandBinding(AjouterLigneViergeCommand, AjouterLigneVierge, AjouterLigneViergeCanExecute));
            e.CommandBindings.Add(new CommandBinding(AjouterLigneArticleCommand, AjouterLigneArticle, AjouterLigneArticleCanExecute));
            e.CommandBindings.Add(new CommandBinding(SupprimerLigneCommand, SupprimerLigne, SupprimerLigneCanExecute));
            e.CommandBindings.Add(new CommandBinding(ImprimerCommand, Imprimer, ImprimerCanExecute));
            e.CommandBindings.Add(new CommandBinding(ImprimerDAICommand, ImprimerDAI, ImprimerDAICanExecute));
        }

        /// <summary>
        /// gère le changement de la peoriété
        /// </summary>
        /// <param name="sender">expéditeur</param>
        /// <param name="e">evenement rattaché</param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<InventaireListe, EntityViewBase<InventaireListe>> e)
        {
            // The wait status is shown before the inventory is loaded. Nothing in this method
            // hides it again.
            Wait.ShowWaitStatus();
            // The bool value tells whether loading succeeded and is passed on as e.Sucess, so the
            // navigation knows whether the move took place.
            BusinessResult<bool> businessResult = ChargerInventaire(e.Entity.Id);//on récupèreun businessResult renvoyant un booléen
            // The result of the check is not used here. e.Sucess is set from the loaded value
            // whether or not errors were reported.
            this.CheckBusinessResult(businessResult);
            e.Sucess = businessResult.Value;
            // The journal context is only changed when the inventory has a company and that
            // company's billing entity has a folder with a non-empty code.
            if (this.CurrentItem != null && !this.CurrentItem.SocieteId.IsNullOrEmpty())
            {
                //pour la journalisation on a besoin d'un dossier donc on va l'appeler
                var entrepriseRetrieve = InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(this.CurrentItem.SocieteId);
                if (this.CheckBusinessResult(entrepriseRetrieve) && entrepriseRetrieve.Value != null && entrepriseRetrieve.Value.Dossier != null && !entrepriseRetrieve.Value.Dossier.Code.IsNullOrEmpty())
                {
                    //le logger est renseigné dans la méthode d'appel.
                    JournalRules.ModifierSocieteContexteJournal(this.CurrentItem.SocieteId, this.ContexteJournal, entrepriseRetrieve.Value.Dossier.Code);
                }
            }
            // The window state is adjusted to the company of the inventory that was just loaded.
            this.TraiterModifSocietePourEtatFenetre(this.CurrentItem.SocieteId);
        }

        /// <summary>
        /// Fonction permettant de reselectionner la ligne pour test 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<InventaireListe, EntityViewBase<InventaireListe>> e)
        {
            // The navigation list asks whether a row is the one on screen. Selection is set only
            // when the ids match and is left unchanged otherwise.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Returns true when either the integrated or the standalone cave register module is
        /// active. It is wrapped in a BusinessResult because the method itself is passed to
        /// InventaireRules.ControlerInventaireDetail in ControlerLignesPourEnregistrement.
        /// </summary>
        private static BusinessResult<bool> EstConcerneRegistreCave()
        {
            return new BusinessResult<bool>
            {
                Value = UIContext.PossedeModuleRegistreDeCaveActif || UIContext.PossedeModuleRegistreDeCaveAutonomeActif
            };
        }

        /// <summary>
        /// Fonction appelée en cas d'évènement de fin de demande de sauvegarde
        /// </summary>
        /// <param name="sender">Expéditeur</param>
        /// <param name="e">Evénement</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Persistance des données préalablement réalisée, on vérifie si l'enregistrement peut se poursuivre sans erreur
            bool poursuivrePersistance = true;

            // When the earlier persistence step failed, nothing is done: PoursuivreEnregistrement
            // is not called and e.Success stays as it was.
            if (e.Success)
            {
                var nombreLigneTotal = this.CurrentItem.Details.Count;
                // Comparing with true counts a null EstPriseEnCompte as not counted. For example,
                // with 10 lines of which 8 are counted, the messages receive 8 and 10.
                var nombreLigneEnCompte = this.CurrentItem.Details.Count(ligne => ligne.EstPriseEnCompte == true);

                if (nombreLigneEnCompte != nombreLigneTotal)
                {
                    // For theoretical and partial inventories every line must be counted, so the
                    // message only informs and the save stops. Other types ask the user instead,
                    // and any answer other than Yes stops the save.
                    if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Theorique || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Partiel)
                    {
                        DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgPriseEnCompteToutesLignesObligatoire", MessageBoxButton.OK, nombreLigneEnCompte, nombreLigneTotal);
                        poursuivrePersistance = false;
                    }
                    else if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmNonPriseEnCompteToutesLignes", MessageBoxButton.YesNo, nombreLigneEnCompte, nombreLigneTotal) != MessageBoxResult.Yes)
                    {
                        poursuivrePersistance = false;
                    }
                }

                if (poursuivrePersistance)
                {
                    // Incomplete lines are only looked for in theoretical and partial inventories.
                    if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Theorique || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Partiel)
                    {
                        // DefinirGuidProvisoire is paired with EffacerGuidProvisoire further down,
                        // and the two calls enclose the editing of the incomplete lines.
                        DefinirGuidProvisoire();
                        // A line is incomplete when it is not counted but still holds stock. Lines
                        // without stock can stay uncounted without being reopened.
                        var listeLignesIncompletes =
                                this.CurrentItem.Details.Where(ligne => !ligne.EstPriseEnCompte.Value && ligne.PossedeDuStock).ToList();

                        if (listeLignesIncompletes.Count > 0)
                        {
                            DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertLignesIncompletesAvecStock");

                            // The inventory type and the cave register modules decide whether the
                            // lines are edited one by one or in a table. Both paths return whether
                            // the save may go on.
                            if (CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Physique || EstConcerneRegistreCave().Value)
                            {
                                poursuivrePersistance = this.OuvrirSaisieLigneEnModification(listeLignesIncompletes);
                            }
                            else
                            {
                                poursuivrePersistance = this.OuvrirSaisieLigneTableauModificationEtGererPoursuiteEnregistrement(listeLignesIncompletes);
                            }
                        }
                        EffacerGuidProvisoire();
                    }
                }
                // This is called on every successful persistence, with the flag. A false flag only
                // sets e.Success to false.
                this.PoursuivreEnregistrement(e, poursuivrePersistance);
            }
        }

        /// <summary>
        /// The save stops when the table edit returns true or reports at least one unrecoverable
        /// line. Otherwise the pending edit on each incomplete line is committed with EndEdit.
        /// </summary>
        private bool OuvrirSaisieLigneTableauModificationEtGererPoursuiteEnregistrement(List<InventaireDetailView> listeLignesIncompletes)
        {
            bool poursuivrePersistance = true;
            // This list is filled by OuvrirSaisieLigneTableauModification with the lines that
            // could not be fixed.
            List<InventaireDetailView> listeLignesIrrecuperables = new List<InventaireDetailView>();

            if (this.OuvrirSaisieLigneTableauModification(listeLignesIncompletes, listeLignesIrrecuperables) || listeLignesIrrecuperables.IsNotNullOrEmpty())
            {
                poursuivrePersistance = false;
                DialogBox.Warning("GestionCom.Stock.SaisieInventaireForm.MsgAvertEnregImpossible");
            }
            else
            {
                foreach (var ligneV in listeLignesIncompletes)
                {
                    ligneV.EndEdit();
                }
            }

            return poursuivrePersistance;
        }

        /// <summary>
        /// Permet d'effectuer les contrôles nécessaires sur l'ensemble des lignes de l'inventaire avant de poursuivre l'enregistrement définitif
        /// </summary>
        /// <param name="e">Arguments de l'événement d'enregistrement</param>
        /// <param name="poursuivre">Source de l'enregistrement</param>
        private void PoursuivreEnregistrement(ExecutedEventArgs e, bool poursuivre)
        {
            var resultEnregistrement = new BusinessResult();
            if (poursuivre)
            {
                Wait.ShowWaitStatus();
                // Both accumulators are filled through ref by ControlerLignesPourEnregistrement
                // and then handed to GererErreurLotPresent.
                bool erreurLotPresent = false;
                string listeArticlesLotNonPresent = string.Empty;

                // The line checks run first, then the missing-lot check is merged; e.Success
                // reflects both, so a lot error alone fails the save.
                resultEnregistrement.Merge(this.ControlerLignesPourEnregistrement(ref erreurLotPresent, ref listeArticlesLotNonPresent));

                resultEnregistrement.Merge(this.GererErreurLotPresent(erreurLotPresent, listeArticlesLotNonPresent));
                // e.Success is set here so that a validation failure stops the save before any
                // service call.
                e.Success = resultEnregistrement.IsSuccess;

                if (resultEnregistrement.IsSuccess)
                {
                    // The service response fills these values. If it returns no response, they
                    // stay null.
                    Guid? idMvtStock = null, idMvtComptaMat = null, idInventaireFinCpg = null;
                    int? nrPieceGenere = null;

                    // The whole entity is sent at once, and the generated piece number and ids
                    // come back through the ref parameters.
                    resultEnregistrement.Merge(this.SauvegardeEnStreaming(ref idMvtStock, ref idMvtComptaMat, ref idInventaireFinCpg, ref nrPieceGenere));

                    if (resultEnregistrement.IsSuccess)
                    {
                        //mettre à jour le nrpièce généré,
                        this.CurrentItem.BeginEdit();
                        // The piece number is only replaced when the service generated one. The
                        // ids below are always assigned, even when they are null.
                        if (nrPieceGenere != null)
                        {
                            this.CurrentItem.NrPiece = nrPieceGenere;
                        }
                        //mise à jour des idss int_piecenegoce
                        this.CurrentItem.MvtStockId = idMvtStock;
                        this.CurrentItem.MvtComptaMatId = idMvtComptaMat;
                        this.CurrentItem.InventaireFinCpgId = idInventaireFinCpg;
                        this.CurrentItem.EndEdit();
                        //on récupère la liste correspondante
                        var entity = DonnerInventaireListe(this.CurrentItem);
                        // IsAdded decides whether the navigation list receives a new row or has an
                        // existing row updated.
                        if (this.CurrentItem.IsAdded)
                        {
                            this.Manager.AjouterElement(entity);
                        }
                        else
                        {
                            this.Manager.ModifierElement(entity);
                        }
                    }
                    // This runs whether or not the streaming save succeeded, so errors on unusable
                    // articles are always handled.
                    GererErreurSurArticlesInutilisables(resultEnregistrement);
                    // The lot/article association is also attempted after a failed streaming save,
                    // and its errors are added to the same result.
                    resultEnregistrement.Merge(GererAssociationLotArticle());
                    e.Success = resultEnregistrement.IsSuccess;

                    // The result is raised when it failed, and also when it only carries
                    // unusable-article violations, so those violations are always shown.
                    if (!resultEnregistrement.IsSuccess || resultEnregistrement.HasViolations(BusinessErrorKindsGestionCom.Inventaire.ArticlesInutilisables))
                    {
                        this.ThrowBusinessResult(resultEnregistrement);
                    }
                }
            }
            else
            {
                // A save that the user declined, or one that failed on incomplete lines, ends as a
                // failure.
                e.Success = false;
            }
        }


        /// <summary>
        /// Each counted line with a product, a lot and a non-zero quantity has its lot and product
        /// loaded, and AssocierLotArtic is called with the lot number and the article code. All
        /// errors are merged into one result.
        /// </summary>
        private BusinessResult GererAssociationLotArticle()
        {

            BusinessResult businessResult = new BusinessResult();
            // Lors de la sauvegarde d'un inventaire alors que le lot est déjà associé à l'article.
            if (this.CurrentEntity.Details.Any(l => !l.ProduitId.IsNullOrEmpty() && !l.LotId.IsNullOrEmpty() && l.EstPriseEnCompte && l.QtInventaire != 0))
            {
                var entityDataService = InstanceFor<ProduitDataProvider>().LotUIService;
                // Association du lot à l'article si le lot n'est pas déjà associé à l'article
                // Cela permet à l'utilisateur de n'avoir à sélectionner l'article à partir du lot qu'une fois pour toutes
                // Il existe un seul et unique code article pour un code lot
                foreach (InventaireDetail inventaireDetail in this.CurrentEntity.Details.Where(l => !l.ProduitId.IsNullOrEmpty() && !l.LotId.IsNullOrEmpty() && l.EstPriseEnCompte && l.QtInventaire != 0))
                {
                    // On enregistre l'association lot/article dès la récupération du premier résultat de l'inventaire notionnel ou physique, 
                    // que le lot soit déja associé ou non à l'article saisi par l'utilisateur
                    var resultEntity = entityDataService.DonnerElement(inventaireDetail.LotId.Value);
                    businessResult.Merge(resultEntity);

                    // IsSuccess is checked on the accumulated result. After the first error, later
                    // lines still look up their lot but skip the product lookup and the
                    // association.
                    if (businessResult.IsSuccess && resultEntity.Value != null)
                    {
                        var produitService = InstanceFor<ProduitDataProvider>().ProduitUIService;
                        var resultArtic = produitService.DonnerElement(inventaireDetail.ProduitId);
                        businessResult.Merge(resultArtic);

                        if (businessResult.IsSuccess && resultArtic.Value != null)
                        {
                            // The association uses the lot's NrLot and the product's Code, not
                            // their ids.
                            ListeLotParam parametres = new ListeLotParam { CodeLot = resultEntity.Value.NrLot, Artic = resultArtic.Value.Code };
                            BusinessResult brLotArticParam;
                            LotInteropServiceProxy.Instance.AssocierLotArtic(parametres, out brLotArticParam);
                            businessResult.Merge(brLotArticParam);
                        }
                    }

                }
            }
            return businessResult;
        }

        /// <summary>
        /// Vérifie toutes les lignes de l'inventaire avant de poursuivre l'enregistrement définitif
        /// </summary>
        /// <param name="erreurLotPresent">Indique si un lot indispensable est absent</param>
        /// <param name="listeArticlesLotNonPresent">Liste des articles pour lesquels un lot est indispensable</param>       
        private BusinessResult ControlerLignesPourEnregistrement(ref bool erreurLotPresent, ref string listeArticlesLotNonPresent)
        {
            // The result is created as BusinessResult<bool> but is only used through the
            // BusinessResult members.
            BusinessResult result = new BusinessResult<bool>();

            // The synchronization settings are loaded once and reused for every line.
            var paramSynchroResult = InstanceFor<ParametresDataProvider>().ParamSynchroUIService.DonnerElement();

            result.Merge(paramSynchroResult);

            // True only when the ERP module is active, the settings ask for inventory
            // synchronization, and the article-type flags contain every bit of TousTypeArt. It is
            // passed to the mandatory-lot check.
            bool assimilerSuppressionToutes = UIContext.PossedeModuleERPActif && paramSynchroResult.Value != null && paramSynchroResult.Value.InventaireASynchroniser &&
                (this.CurrentItem.TypeArtInventaireId).HasFlag(StockCst.StockTypeArticleEnum.TousTypeArt);

            foreach (InventaireDetailView ligneView in this.CurrentItem.Details)
            {
                // Uncounted lines are not validated at all.
                if (ligneView.EstPriseEnCompte.Value)
                {
                    result.Merge(InventaireRules.ControlerInventaireDetail(ligneView.Entity, ligneView.Famille, ligneView.VinAlc, ligneView.Depot, ligneView.CondiProduit,
                        UIContext.PossedeModuleERPActif, paramSynchroResult.Value.InventaireASynchroniser, ligneView.EntrFisc == null ? null : (Guid?)ligneView.EntrFisc.Id,
                        EstConcerneRegistreCave, this));
                    // On the first line that fails, the current position moves to that line and
                    // the loop stops, so the remaining lines are not checked.
                    if (!this.CheckBusinessResult(result))
                    {
                        this.CurrentItem.Details.MoveCurrentTo(ligneView);
                        break;
                    }

                    // Either CRD date violation stops the loop, whether it is the blocking error
                    // or the one about an existing end-of-campaign inventory.
                    result.Merge(VerifierLigneCapsuleEtDateInventaireCRD(ligneView));
                    if (result.HasViolations(BusinessErrorKindsGestionCom.Inventaire.ErreurCorrespondanceDateInventaireCRD))
                    {
                        break;
                    }
                    if (result.HasViolations(BusinessErrorKindsGestionCom.Inventaire.CorrespondanceDateInventaireCRD))
                    {
                        break;
                    }

                    // A true return means a required lot is missing. Every such line is collected
                    // rather than stopping: two lines give "code1 label1" and "code2 label2", each
                    // followed by a newline.
                    if (InventaireRules.ControlerLotObligatoire(ligneView.Entity, ligneView.Produit, ligneView.Famille, ligneView.CondiProduit, assimilerSuppressionToutes))
                    {
                        erreurLotPresent = true;
                        listeArticlesLotNonPresent = listeArticlesLotNonPresent + ligneView.Produit.Code + " " + ligneView.Produit.LibCourt + Environment.NewLine;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Vérifie à l'enregistrement la correspondance entre la date inventaire et la date inventaire CRD, si la date d'inventaire correspond à la date de fin de campagne alors vérifie s'il existe un inventaire fin cave.
        /// </summary>
        /// <param name="ligneView">ligneView de l'entité inventaire</param>
        /// <returns>businessResult contenant si erreurs,les codes affectés </returns>
        private BusinessResult VerifierLigneCapsuleEtDateInventaireCRD(InventaireDetailView ligneView)
        {
            // The check only applies to French installations, total inventories, capsule products,
            // depots with a fiscal entry and inventories with a date. Any other case returns an
            // empty, successful result.
            BusinessResult result = new BusinessResult();
            //article par typeProduit Code CA et Depot societé entrée fiscale !==vide
            if (UIContext.EstAppliFrance && this.CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Total
                && string.Equals(ligneView.Produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal))
            {
                if (ligneView.DepotSociete.EntrFiscId.HasValue)
                {
                    //on récupère le paramétrage de la capsule
                    if (this.CurrentItem.Dt.HasValue)
                    {
                        var resultCapsule = this.InstanceFor<CapsuleUIService>().DonnerElement(ligneView.Produit.Id);
                        result.Merge(resultCapsule);
                        if (result.IsSuccess && resultCapsule.Value != null)
                        {
                            //si la capsule possède un autre type  que fin campagne 
                            if (resultCapsule.Value.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.FinCampagne)
                            {
                                //Inventaire fin campagne
                                var existerInventaireFinCpgCave = ServiceProviderHelper<IDRMService>.Instance.ExisterInventaireFinCampagneCRD(ligneView.DepotSociete.EntrFiscId.Value, this.CurrentItem.Dt.Value, result);
                                // An end-of-campaign CRD inventory already exists for the fiscal
                                // entry at this date. A CorrespondanceDateInventaireCRD error is
                                // added and shown.
                                if (existerInventaireFinCpgCave)
                                {
                                    //Si on trouve un inventaireFinCampagneCave avec la société logiciel on informe
                                    result.AddError(BusinessErrorKindsGestionCom.Inventaire.CorrespondanceDateInventaireCRD,
                                        BusinessErrorResGestionCom.Inventaire.CorrespondanceDateInventaireCRD
                                     );
                                    this.CheckBusinessResult(result);
                                }
                                else
                                {
                                    //récupération du type périodicité de la campagne pour la société
                                    //pas de data provide disponible donc appel service entité
                                    var entrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(ligneView.DepotSociete.EntrFiscId.Value, out result);
                                    //récupération du paramréogion via l'entfisc
                                    var param_region = this.ParametreComptaMatDataProvider.ParamRegionUIService.DonnerElementParEntrFisc(entrFisc.ParamRegionId, entrFisc.Id);

                                    // The fiscal entry lookup just above returns its result
                                    // through out, which replaces the result gathered so far,
                                    // including the capsule lookup. Without a regional setting
                                    // nothing more is checked.
                                    if (param_region != null)
                                    {
                                        DateTime dateDebut, dateFin;
                                        //appel du rule periodiciteCam
                                        DRMRules.PeriodeCampagne(entrFisc.PeriodiciteCampagne, this.CurrentItem.Dt.Value, ExoComptaNegociant, entrFisc.MoisDebutCampagne, out dateDebut, out dateFin);
                                        // The campaign bounds come from the entry's periodicity
                                        // and starting month. The check goes on only when the
                                        // campaign starts in the inventory's month, and the error
                                        // is added only when the start date equals the inventory
                                        // date exactly, including the time.
                                        if (dateDebut.Month == this.CurrentItem.Dt.Value.Month)
                                        {
                                            //si dateDebut == date_inventaire ajout de l'erreur
                                            if (dateDebut.Equals(this.CurrentItem.Dt))
                                            {
                                                result.AddError(BusinessErrorKindsGestionCom.Inventaire.ErreurCorrespondanceDateInventaireCRD,
                                            BusinessErrorResGestionCom.Inventaire.ErreurCorrespondanceDateInventaireCRD
                                             );
                                            }

                                            // The result is shown whenever the months match, even
                                            // when no error was added.
                                            this.CheckBusinessResult(result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A missing lot adds a Mandatory violation and shows it. The list of affected articles is
        /// copied to the clipboard so the user can paste it.
        /// </summary>
        private BusinessResult GererErreurLotPresent(bool erreurLotPresent, string listeArticlesLotNonPresent)
        {
            BusinessResult result = new BusinessResult();
            if (erreurLotPresent)
            {
                result.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.LotObligatoireLieACuverie, BusinessViolationLevel.Mandatory, BusinessErrorResGestionCom.Inventaire.LotObligatoireLieACuverie);
                this.CheckBusinessResult(result);
                //fixation du texte du clip board
                ClipboardCopyHelper.SetText(listeArticlesLotNonPresent);
            }
            return result;
        }

        private BusinessResult SauvegardeEnStreaming(ref Guid? idMvtStock, ref Guid? idMvtComptaMat, ref Guid? idInventaireFinCpg, ref int? nrPieceGenere)
        {
            BusinessResult result = new BusinessResult();
            // Ecriture de l'entité dans un flux à partir du data Contract
            using (Stream inStream = new MemoryStream())
            {
                // The entity is written with DataContractSerializer into a memory stream, which
                // becomes the stream sent to the service.
                DataContractSerializer dcsIn = new DataContractSerializer(typeof(Inventaire));
                dcsIn.WriteObject(inStream, this.CurrentEntity);
                // The position is reset to 0 so that the service reads the stream from the
                // beginning. Without it, the read would start at the end of the written data.
                inStream.Position = 0;

                InventaireEnregistrerStreamParameters parameters = new InventaireEnregistrerStreamParameters()
                {
                    InStream = inStream,
                    ExoComptaNegociant = this.ExoComptaNegociant
                };

                // The call happens inside the using block, so the stream is only open while this
                // call runs.
                InventaireEnregistrerStreamResponse response = ServiceProviderHelper<IInventaireStreamingService>.Instance.EnregistrerInventaire(parameters);

                // With no response the result stays an empty success and the ref values keep what
                // they held before. Otherwise the response's result and the generated values
                // replace them.
                if (response != null)
                {
                    result = response.Br;
                    nrPieceGenere = response.NrPieceGenere;
                    idInventaireFinCpg = response.IdInventaireFinCpg;
                    idMvtComptaMat = response.IdMvtComptaMat;
                    idMvtStock = response.IdMvtStock;
                }
            }
            return result;
        }
        #endregion
    }
}
