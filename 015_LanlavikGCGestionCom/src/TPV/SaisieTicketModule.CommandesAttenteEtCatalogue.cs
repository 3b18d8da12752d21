/*
 * Implements commands of the point-of-sale ticket entry screen: locking or signing out, other
 * actions with repricing on a total quantity, parking the current ticket, resuming a parked
 * ticket, opening the product catalogue, and printing the invoice. Each static handler reaches the
 * module through e.EntityView and works on its CurrentItem document and that document's Details
 * lines. Parking and resuming share VerifPeutMettreEnAttenteDocument: before a parked document is
 * resumed, the current ticket is parked if its first line has a product, otherwise a new ticket is
 * started. Both catalogue methods read the till parameters for SiteCaisseId, choose a catalogue
 * filter type, show the catalogue dialog and pass the chosen product id to
 * AjouterLigneSuivantProduit. A ticket being edited is only discarded after a warning is
 * confirmed; it is then saved and a deletion entry is written to the history.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV.Catalogue;
using Lanlavik.GC.GestionCom.TPV.UIEntities;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Rules;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule : Lanlavik.GC.GestionCom.Documents.SaisieDocumentVenteModuleBase
    {
        #region VerrouillerCommand

        public ViewCommand VerrouillerCommand
        {
            get { return GetValue<ViewCommand>(VerrouillerCommandProperty); }
        }

        /// <summary>
        /// Shows the identification dialog in lock mode, prefilled with the current collaborator
        /// and till site. The loop repeats only in one case: the user asked to exit (Sortir) while
        /// the ticket is being edited and answered No to the warning, so the dialog is shown again.
        /// In every other case the loop ends. Example: the user exits, answers No, then identifies
        /// without exiting, which leaves Sortir false and keeps the entry open.
        /// </summary>
        private static void VerrouillerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            ParamIdentificationUI param = new ParamIdentificationUI()
                                          {
                                              Id = e.EntityView.CurrentItem.CollaborateurId
                                          };
            bool choixEffectue = false;
            param.EstAppeleDepuisVerouillage = true;
            param.SiteId = e.EntityView.SiteCaisseId;
            do
            {
                // The dialog works on the same param instance, so Sortir is read from it after the
                // dialog closes.
                SaisieIdentificationTPVFormProxy.Instance.ShowDialog(param);
                if (param.Sortir)
                {
                    if (e.EntityView.EditState == EditState.Editing)
                    {
                        if (Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.AlerteDeconnexionHistorisee"), MessageBoxButton.YesNo)
                            == MessageBoxResult.Yes)
                        {
                            // The edit state is tested again after the modal prompt. If the ticket
                            // is no longer being edited, nothing is saved, but choixEffectue still
                            // ends the loop.
                            if (e.EntityView.EditState == EditState.Editing)
                            {
                                BusinessResult result = //Sauvegarde du document courant si modif avec suppression de tous les articles
                                    e.EntityView.SauverDocumentSupprimeListeDepuisUpdatingEntity();
                                // The deletion is recorded before SauverHistorique is called, so
                                // the saved history includes it. Merging both results lets
                                // CheckBusinessResult report the document save and the history
                                // save together.
                                e.EntityView.HistoriqueOperationSuppression(e.EntityView.CurrentItem);
                                result.Merge(e.EntityView.SauverHistorique(true));
                                e.EntityView.CheckBusinessResult(result);
                            }
                            choixEffectue = true;
                        }
                    }
                    else
                    {
                        choixEffectue = true;
                    }
                }
                else
                {
                    //Par défaut on quitte la boucle
                    choixEffectue = true;
                }
            } while (!choixEffectue);

            // Sortir is still true after the loop only when exiting was confirmed or nothing was
            // being edited, so only those cases close the entry.
            if (param.Sortir)
            {
                e.EntityView.FermerSaisie();
            }
        }

        /// <summary>
        /// Signs out without the identification dialog. A ticket that is not being edited, or that
        /// has no lines, closes straight away. A ticket with lines closes only if the warning is
        /// confirmed. Answering No leaves the entry open.
        /// </summary>
        private static void DeconnexionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            if (e.EntityView.EditState == EditState.Editing)
            {
                // Because of short-circuit evaluation, the warning is shown only when the ticket
                // has at least one line.
                if (e.EntityView.CurrentItem.UpdatingEntity.Details.Count == 0 ||
                    Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.AlerteDeconnexionHistorisee"), MessageBoxButton.YesNo)
                    == MessageBoxResult.Yes)
                {
                    // An empty ticket closes without any save or history entry. Example:
                    // Details.Count = 0 goes straight to FermerSaisie.
                    if (e.EntityView.EditState == EditState.Editing && e.EntityView.CurrentItem.UpdatingEntity.Details.Count != 0)
                    {
                        //Sauvegarde du document courant si modif avec suppression de tous les articles
                        BusinessResult result = e.EntityView.SauverDocumentSupprimeListeDepuisUpdatingEntity();
                        e.EntityView.HistoriqueOperationSuppression(e.EntityView.CurrentItem);
                        result.Merge(e.EntityView.SauverHistorique(true));
                        e.EntityView.CheckBusinessResult(result);
                    }
                    e.EntityView.FermerSaisie();
                }
            }
            else
            {
                e.EntityView.FermerSaisie();
            }
        }
        #endregion

        #region AutresActionsCommand

        public ViewCommand AutresActionsCommand
        {
            get { return GetValue<ViewCommand>(AutresActionsCommandProperty); }
        }

        /// <summary>
        /// Runs only if there is no current line or the current line validates. It passes the site,
        /// collaborator, commercial action period and per-line quantities to the dialog. On Ok it
        /// may reprice every line, then copies the period back to the module.
        /// </summary>
        private static void AutresActionsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            if (e.EntityView.CurrentItem.Details.CurrentItem == null || e.EntityView.CurrentItem.Details.CurrentItem.Validate(CultureInfo.CurrentCulture))
            {
                var paramAutresActions = new ParamAutresActions(e.EntityView)
                                         {
                                             SocieteId = e.EntityView.SocieteId,
                                             SiteId = e.EntityView.SiteCaisseId,
                                             CollaborateurId = e.EntityView.CollaborateurId,
                                             ActionCommercialePeriodeId = e.EntityView.ActionCommercialePeriodeId,
                                             ParamMajTarif = new MiseAjourTarifQtGlobaleParamUI()
                                         };
                // QuantiteArticle and Centilisation are filled in the same order, so index i in
                // each list refers to the i-th line.
                foreach (Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente.DocDetailUIView detail in e.EntityView.CurrentItem.Details)
                {
                    paramAutresActions.ParamMajTarif.QuantiteArticle.Add(detail.QuantiteUnitaire);
                    paramAutresActions.ParamMajTarif.Centilisation.Add(detail.Volume);
                }
                if (AutresActionsFormProxy.Instance.ShowDialog(paramAutresActions, Lanlavik.Windows.Host.DialogHostButton.OkCancel) == Lanlavik.Windows.DialogResult.Ok)
                {
                    if (paramAutresActions.ParamMajTarif.TotalQuantite.HasValue)
                    {
                        // If the till parameters fail to load, repricing still runs with an empty
                        // price category.
                        var categorieTarifaire = String.Empty;
                        var resultParamGenCaisse = e.EntityView.InstanceFor<TPVDataProvider>(TPVDataProvider.DefaultDescription).ParamGenCaisseUIService.DonnerElementPourSite(e.EntityView.SiteCaisseId);
                        if (e.EntityView.CheckBusinessResult(resultParamGenCaisse))
                        {
                            categorieTarifaire = TPVRules.DonnerCategorieTarifaire(resultParamGenCaisse.Value, e.EntityView.ClientCourant);
                        }
                        foreach (var detail in e.EntityView.CurrentItem.Details)
                        {
                            // BeginEdit is called only on lines not already in edit, so an edit in
                            // progress is not restarted before the price is assigned.
                            if (!detail.IsEditing)
                            {
                                detail.BeginEdit();
                            }
                            // Every line gets the price for its own product and sale unit,
                            // computed from the total quantity entered in the dialog rather than
                            // from the line's own quantity.
                            detail.PrixUnitaireTTC = TPVRules.DonnerPrixTPV(detail.ProduitUtilise, detail.UniteVenteCode, categorieTarifaire, paramAutresActions.ParamMajTarif.TotalQuantite.Value);
                        }
                    }
                    // The period is copied back on Ok even when no total quantity was entered.
                    e.EntityView.ActionCommercialePeriodeId = paramAutresActions.ActionCommercialePeriodeId;
                }
            }
        }

        #endregion

        #region MiseEnAttenteCommand

        /// <summary>
        /// These attributes list the line properties whose changes drive the command's
        /// availability. They match what VerifPeutMettreEnAttenteDocument inspects.
        /// </summary>
        [DependOn("CurrentItem.Details[AnyItems].IsSelected")]
        [DependOn("CurrentItem.Details[AnyItems].Produit.Id")]
        public ViewCommand MiseEnAttenteCommand
        {
            get { return GetValue<ViewCommand>(MiseEnAttenteCommandProperty); }
        }

        private static void MiseEnAttenteCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTicketModule> e)
        {
            e.CanExecute = e.EntityView.VerifPeutMettreEnAttenteDocument();
        }

        private static void MiseEnAttenteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            e.EntityView.MettreEnAttente();
        }

        /// <summary>
        /// Returns true only when the current document has at least one line and its first line has
        /// a product with a non-empty Id. Lines after the first are not checked. Example: a first
        /// line with no product and a second line with a product gives false.
        /// </summary>
        private bool VerifPeutMettreEnAttenteDocument()
        {
            bool peutMettreEnAttenteDocument = false;
            if ((CurrentItem != null) && (CurrentItem.Details != null) && (CurrentItem.Details.Any()))
            {
                // Any() has already ensured the list is not empty. The null test still guards
                // against a null entry.
                Documents.SaisieDocumentVente.DocDetailUIView detailDocument = CurrentItem.Details.FirstOrDefault();
                if ((detailDocument != null) && (detailDocument.Produit != null) && (!GuidHelper.IsNullOrEmpty(detailDocument.Produit.Id)))
                {
                    peutMettreEnAttenteDocument = true;
                }
            }
            return peutMettreEnAttenteDocument;
        }

        #endregion
        #region OuvrirListeDocumentAttenteCommand
        /// <summary>
        /// Commande permettant d'ouvrir la popup "document en attente";  Puis en fonction du choix :
        /// - lancement de la reprise du document selectionné ;  en mettant en attente le document en cours
        /// - reprise directe du premier document en attente de la caisse
        /// </summary>
        [DependOn("NbTicket")]
        public ViewCommand OuvrirListeDocumentAttenteCommand
        {
            get { return GetValue<ViewCommand>(OuvrirListeDocumentAttenteCommandProperty); }
        }

        /// <summary>
        /// NbTicket is nullable, and null &gt; 0 evaluates to false. A cleared count therefore
        /// disables the command unless the file has the networked POS module and the site is
        /// central.
        /// </summary>
        private static void OuvrirListeDocumentAttenteCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTicketModule> e)
        {
            e.CanExecute = e.EntityView.NbTicket > 0 || (InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral);
        }

        private static void OuvrirListeDocumentAttenteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            // Example: NbTicket = 3 opens the selection list. NbTicket = 1 on a non-central site
            // skips the list and resumes the till's first parked document.
            if (e.EntityView.NbTicket > 1 || (InfosDossierUIContext.DefaultContext.PossedeModuleTPVReseau && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral))
            {
                IList listeRetour = e.EntityView.DocAttenteLookup.Show();
                // The count is cleared and the resume button label refreshed after the list
                // closes, whether or not a document was chosen.
                e.EntityView.NbTicket = null;
                e.EntityView.MAJLibBoutonReprise();

                // Only a single returned id is acted on. An empty result, or several, changes
                // nothing.
                if (listeRetour.Count == 1)
                {
                    Guid resultat = (Guid)listeRetour[0];
                    if (!GuidHelper.IsNullOrEmpty(resultat))
                    {
                        // The current ticket is parked or replaced by a new ticket before
                        // ReprendreUnDocument, so the resumed document is not loaded over unparked
                        // lines.
                        if (e.EntityView.VerifPeutMettreEnAttenteDocument())
                        {
                            e.EntityView.MettreEnAttente();
                        }
                        else
                        {
                            e.EntityView.CreationNouveauTicket(null);
                        }
                        e.EntityView.ReprendreUnDocument(resultat);
                    }
                }
            }
            else
            {
                // The site's till day supplies the CaisseId, which restricts the parked-document
                // search to this till.
                BusinessResult<TPVJourneeCaisse> resultDonnerElementParSiteIdCourant = e.EntityView.InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(e.EntityView.SiteCaisseId);
                e.EntityView.ThrowBusinessResult(resultDonnerElementParSiteIdCourant);
                if (resultDonnerElementParSiteIdCourant.IsSuccess && resultDonnerElementParSiteIdCourant.Value != null)
                {
                    var result = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.GestionCom.Documents.IDocumentService>.Instance
                                 .RecupererListeDocumentAttenteFiltre(new Lanlavik.GC.GestionCom.Documents.DocumentListeFiltre() { CaisseId = resultDonnerElementParSiteIdCourant.Value.CaisseId });
                    if (result.IsSuccess)
                    {
                        Documents.DocumentListe documentTrouve;
                        // When the connected scale link is active, the first parked document is
                        // taken whatever its origin. Otherwise, documents that used the scale link
                        // are skipped. If no document qualifies, a warning is shown.
                        if (LienBalanceHelper.EstLienBalanceConnecteeActif())
                        {
                            documentTrouve = result.Value.FirstOrDefault();
                        }
                        else
                        {
                            documentTrouve = result.Value.FirstOrDefault(d => d.EstLienBalanceUtilise == false);
                        }
                        if (documentTrouve != null)
                        {
                            if (e.EntityView.VerifPeutMettreEnAttenteDocument())
                            {
                                e.EntityView.MettreEnAttente();
                            }
                            else
                            {
                                e.EntityView.CreationNouveauTicket(null);
                            }
                            e.EntityView.ReprendreUnDocument(documentTrouve.Id);
                        }
                        else
                        {
                            Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.ImpossibleRecupDocBalance"));
                        }
                    }
                    // When RecupererListeDocumentAttenteFiltre failed, the block above was
                    // skipped, and this call is where the failure is raised.
                    e.EntityView.ThrowBusinessResult(result);
                }
            }
        }

        #endregion

        #region Catalogue

        /// <summary>
        /// Opens the quick catalogue filtered on valeurFiltre. It stops if ControlerClientAbsent
        /// returns true or if the current line fails validation. The filter type defaults to
        /// TAXGEST_FAMILLE and is replaced by the site's configured base characteristic only if the
        /// site has a filter of that type.
        /// </summary>
        public void OuvrirCatalogueRapide(string valeurFiltre)
        {
            if (!ControlerClientAbsent())
            {
                if (CurrentItem.Details.CurrentItem == null || CurrentItem.Details.CurrentItem.Validate(CultureInfo.CurrentCulture))
                {
                    var codeProduit = string.Empty;
                    // The current line's article code is passed to the catalogue only when the
                    // user has write rights on the product code. Otherwise codeProduit ends up
                    // null, never empty.
                    if (CodeProduitRightType == RightType.Write && CurrentItem.Details.CurrentItem != null && CurrentItem.Details.CurrentItem.CodeArticle != null)
                    {
                        codeProduit = CurrentItem.Details.CurrentItem.CodeArticle;
                    }
                    else
                    {
                        codeProduit = null;
                    }
                    Guid? produitSelectionneId = null;
                    var brParamGenCaisse = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                    if (CheckBusinessResult(brParamGenCaisse) && brParamGenCaisse.Value != null)
                    {
                        var caracCourante = ProduitCst.CompoCodeNotion.TAXGEST_FAMILLE;
                        if (!string.IsNullOrWhiteSpace(brParamGenCaisse.Value.ArticleRapideTypeCaracBase))
                        {

                            var brListeFiltre = InstanceFor<Catalogue.FiltreCatalogueListeUIService>(Catalogue.FiltreCatalogueListeUIService.DefaultDescription).DonnerListeParSiteId(SiteCaisseId);
                            if (CheckBusinessResult(brListeFiltre) && !brListeFiltre.Value.IsNullOrEmpty())
                            {
                                //on récupère le filtre qui correspond à la carac de base
                                var filtre = brListeFiltre.Value.FirstOrDefault(f => f.TypeFiltre == EnumHelper.GetValueOfEnum<ProduitCst.CompoCodeNotion>(brParamGenCaisse.Value.ArticleRapideTypeCaracBase));
                                if (filtre != null)
                                    caracCourante = filtre.TypeFiltre;
                            }
                        }
                        var param = new ParamCatalogueRapideUI()
                                    {
                                        SocieteId = CurrentItem.SocieteId,
                                        CategorieTarifaire = CurrentItem.CategorieTarifaire,
                                        CodeArticle = codeProduit,
                                        TypeFiltre = caracCourante,
                                        CodeValeurFiltreCatalogue = valeurFiltre,
                                        Contexte = this,
                                        DescriptionModuleCatalogue = DescriptionCatalogueRapide,
                                        SiteId = SiteCaisseId
                                    };
                        CatalogueRapideFormProxy.Instance.ShowDialog(param);
                        // The dialog writes the chosen product id back into param, and only this
                        // id is carried out.
                        produitSelectionneId = param.ProduitSelectionneId;
                    }

                    // Also reached when the till parameters failed to load, in which case the id
                    // passed is null.
                    AjouterLigneSuivantProduit(produitSelectionneId);

                }
            }
        }

        /// <summary>
        /// Same flow as OuvrirCatalogueRapide, with two differences. The default filter type comes
        /// from CatalogueOngletParDefaut instead of ArticleRapideTypeCaracBase, and no filter value
        /// is passed.
        /// </summary>
        public void OuvrirCatalogue()
        {
            if (!ControlerClientAbsent())
            {
                if (CurrentItem.Details.CurrentItem == null || CurrentItem.Details.CurrentItem.Validate(CultureInfo.CurrentCulture))
                {
                    var codeProduit = string.Empty;
                    if (CodeProduitRightType == RightType.Write && CurrentItem.Details.CurrentItem != null && CurrentItem.Details.CurrentItem.CodeArticle != null)
                    {
                        codeProduit = CurrentItem.Details.CurrentItem.CodeArticle;
                    }
                    else
                    {
                        codeProduit = null;
                    }
                    Guid? produitSelectionneId = null;
                    var brParamGenCaisse = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                    if (CheckBusinessResult(brParamGenCaisse) && brParamGenCaisse.Value != null)
                    {
                        ProduitCst.CompoCodeNotion caracCourante = ProduitCst.CompoCodeNotion.TAXGEST_FAMILLE;
                        if (!string.IsNullOrWhiteSpace(brParamGenCaisse.Value.CatalogueOngletParDefaut))
                        {
                            var brListeFiltre = InstanceFor<FiltreCatalogueListeUIService>(FiltreCatalogueListeUIService.DefaultDescription).DonnerListeParSiteId(SiteCaisseId);
                            if (CheckBusinessResult(brListeFiltre) &&
                                !brListeFiltre.Value.IsNullOrEmpty())
                            {
                                var filtre = brListeFiltre.Value.FirstOrDefault(f => f.TypeFiltre == EnumHelper.GetValueOfEnum<ProduitCst.CompoCodeNotion>(brParamGenCaisse.Value.CatalogueOngletParDefaut));
                                if (filtre != null)
                                    caracCourante = filtre.TypeFiltre;
                            }
                        }
                        string valeurFiltreCatalogue = string.Empty;
                        var param = new ParamCatalogueRapideUI()
                                    {
                                        Contexte = this,
                                        SocieteId = CurrentItem.SocieteId,
                                        CategorieTarifaire = CurrentItem.CategorieTarifaire,
                                        CodeArticle = codeProduit,
                                        TypeFiltre = caracCourante,
                                        CodeValeurFiltreCatalogue = valeurFiltreCatalogue,
                                        DescriptionModuleCatalogue = DescriptionCatalogueRapide,
                                        SiteId = SiteCaisseId
                                    };
                        CatalogueRapideFormProxy.Instance.ShowDialog(param);
                        produitSelectionneId = param.ProduitSelectionneId;
                    }
                    AjouterLigneSuivantProduit(produitSelectionneId);
                }
            }
        }

        #endregion

        /// <summary>
        /// Prints the invoice, emails it, or only generates it, depending on the site's copy count
        /// and the email flag.
        /// </summary>
        private void LancerImpressionFacture(bool estEnvoiMailActif)
        {
            var result = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
            if (CheckBusinessResult(result) && result.Value != null)
            {
                // The non-short-circuit | evaluates both operands but gives the same result as ||.
                // Example: NbExemplaireFact = 0 with email active still enters this branch.
                if (result.Value.NbExemplaireFact > 0 | estEnvoiMailActif)
                {
                    // None means no question was asked. In the email case the prompt is skipped,
                    // and ImprimerDocumentTPV runs with the email flag.
                    var choix = MessageBoxResult.None;
                    if (!estEnvoiMailActif)
                    {
                        choix = Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.ImprimerFacture"), MessageBoxButton.YesNo);
                    }
                    if (choix == MessageBoxResult.None || choix == MessageBoxResult.Yes)
                    {
                        Lanlavik.GC.GestionCom.Interop.DocumentInteropServiceProxy.Instance.ImprimerDocumentTPV(CurrentItem.UpdatingEntity.Id, estEnvoiMailActif);
                    }

                    else
                    {
                        // Answering No to the print question still generates the edition, without
                        // printing.
                        Lanlavik.GC.GestionCom.Interop.DocumentInteropServiceProxy.Instance.GenererEdition(CurrentItem.UpdatingEntity.Id, String.Empty, false, String.Empty, String.Empty);
                    }
                }
                else
                {
                    // When no copies are configured and email is off, the edition is generated
                    // only for the French application. Otherwise nothing is produced.
                    if (Lanlavik.Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
                    {
                        Lanlavik.GC.GestionCom.Interop.DocumentInteropServiceProxy.Instance.GenererEdition(CurrentItem.UpdatingEntity.Id, String.Empty, false, String.Empty, String.Empty);
                    }
                }

            }
        }
    }
}
