/*
 * Handles the point-of-sale ticket commands: changing the current line's quantity from keypad
 * buttons, deleting a line, applying a footer discount, abandoning a ticket, choosing a payment
 * mode and opening the cash drawer. Payment selection runs a chain of checks: bank account, at
 * least one line, a non-zero total unless the mode is "none", and a total threshold. It then saves
 * the document and either opens the payment dialog or, for a counter invoice, goes to printing or
 * emailing. Emailing renders the document to a temporary PDF, sends it and tells the caller
 * whether it still has to print. Several commands show messages on the customer display through
 * the shared _managerAfficheur and create a new ticket when they finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.EntityPropertyDescription;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Presentation.Services;
using Lanlavik.Windows.UI;
using ApplicationResources = Lanlavik.ApplicationResources;
using SendMode = Lanlavik.Windows.Messaging.SendMode;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        /// <summary>
        /// Keypad handler that puts the button's numeric text into the current ticket line's
        /// QuantiteUnitaire.
        /// </summary>
        private static void BtPnPressCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            // Does nothing unless the parameter is a string and both a current ticket and a
            // current line exist.
            if (e.Parameter != null && e.Parameter is string && e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.Details.CurrentItem != null)
            {
                // Pushes any value still pending in the focused input control into its source
                // first, so it is applied before the quantity is changed.
                BindingHelper.UpdateSourceFromFocusedElement();
                e.EntityView.CurrentItem.Details.CurrentItem.BeginEdit();

                // A quantity other than 1 is added to, while a quantity of exactly 1 is replaced.
                // For example, quantity 1 with button "2" gives 2; quantity 2 with button "1"
                // gives 3. The invariant culture means a parameter such as "0.5" is parsed with a
                // dot as the decimal separator.
                if (e.EntityView.CurrentItem.Details.CurrentItem.QuantiteUnitaire != 1d)
                    e.EntityView.CurrentItem.Details.CurrentItem.QuantiteUnitaire =
                        e.EntityView.CurrentItem.Details.CurrentItem.QuantiteUnitaire +
                        Convert.ToDouble((string)e.Parameter, CultureInfo.InvariantCulture);
                else
                    e.EntityView.CurrentItem.Details.CurrentItem.QuantiteUnitaire =
                        Convert.ToDouble((string)e.Parameter, CultureInfo.InvariantCulture);
            }
        }

        #region SuppressionLigneCommandProperty

        /// <summary>
        /// Obtient SuppressionLigneCommand.
        /// </summary>
        public ViewCommand SuppressionLigneCommand
        {
            get
            {
                // Returns the command registered under SuppressionLigneCommandProperty; executing
                // it calls SupprimerLigne on the current line.
                return GetValue(SuppressionLigneCommandProperty);
            }
        }

        private static void SuppressionLigneCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            e.EntityView.SupprimerLigne(e.EntityView.CurrentItem.Details.CurrentItem);
        }
 

        /// <summary>
        /// Removes a line from the current ticket and then refreshes the line count, the totals and
        /// the customer display. It does nothing when the ticket has no SelectedItems collection or
        /// the line is null.
        /// </summary>
        public void SupprimerLigne(DocDetailUIView ligne)
        {
            if (CurrentItem.Details.SelectedItems != null && ligne != null)
            {
                // Label, product id, amount, formatted quantity and sale unit are read before the
                // line is removed, because the display and total updates below still need them
                // once the line is gone.
                string theLibelleCourt = ligne.LibelleCourt;
                Guid? theProduitId = null;
                // A line with no TTC amount counts as 0 in the total update below.
                decimal prixTTC = ligne.MontantTTC.HasValue ? ligne.MontantTTC.Value : 0.0M;
                string qteFormat = ligne.QuantiteFormatTPV;
                string paramUV = ligne.UniteVenteCodeTPV;

                if (ligne.ProduitUtilise != null)
                {
                    theProduitId = ligne.ProduitUtilise.Id;
                }

                // Lors de la suppression d'une ligne, on ne veut pas que cela soit effectué en temps réel sur l'afficheur client sinon cela dégrade l'affichage
                if (_managerAfficheur != null)
                {
                    _managerAfficheur.EstEnvoiCommandeDesactive = true;
                }

                // The try/finally switches the display's command sending back on even if the
                // history step or the removal throws. Without it, the display would stay silent
                // for the rest of the session.
                try
                {
                    //historisation de la ligne en cours de suppression s'il y a des checks renseignés
                    HistoriqueOperationSuppression(ligne);

                    CurrentItem.Details.Remove(ligne);

                }
                finally
                {
                    if (_managerAfficheur != null)
                    {
                        _managerAfficheur.EstEnvoiCommandeDesactive = false;
                    }
                }

                // Runs after sending is switched back on, so this single summary message does
                // reach the customer display.
                AfficherTemporairementSuppressionLigneSurAfficheurClient(theLibelleCourt, theProduitId, qteFormat, paramUV);

                // The count is read after the removal, so it already excludes the deleted line.
                NombreDeLigneTicket = CurrentItem.Details.Count;
                // Gets the amount captured at the start, because the removed line can no longer be
                // read.
                MAJMontantTTCUI(prixTTC, decimal.Zero); //pour les totalisation des détails

                Lanlavik.Data.BusinessResult<ParamGenCaisse> busCaisse = this.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                // Adds a fresh line right away only when the site's cash register settings load,
                // are not null and say a barcode reader is in use. If loading fails,
                // CheckBusinessResult reports it and no line is added.
                if (this.CheckBusinessResult(busCaisse) && busCaisse.Value != null && TPVRules.EstUtilisationLecteurCodeBarre(busCaisse.Value))
                {
                    AjouterNouvelleLigne(true);
                }
            }
        }
        #endregion

        #region SaisieRemiseCommandProperty

        /// <summary>
        /// Obtient SaisieRemiseCommand.
        /// </summary>
        public ViewCommand SaisieRemiseCommand
        {
            get { return GetValue(SaisieRemiseCommandProperty); }
        }

        /// <summary>
        /// Opens the footer discount dialog, seeded with the ticket's current discount amount,
        /// discount percentage, amount before discount and the module's displayed TTC total. If the
        /// dialog is cancelled, nothing on the ticket changes.
        /// </summary>
        private static void SaisieRemiseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            var paramRemise = new ParamRemiseUI()
            {
                MontantRemise = (decimal)e.EntityView.CurrentItem.MontantRemise,
                MontantTTC = (decimal)e.EntityView.MontantTTCUI,
                PourcentageRemise = (double)e.EntityView.CurrentItem.PourcentageRemise,
                MontantSansRemise = (decimal)e.EntityView.CurrentItem.MontantSansRemise
            };
            // All four values are copied back only on OK, which keeps the amount, percentage and
            // totals consistent with each other.
            if (SaisieRemisePiedFormProxy.Instance.ShowDialog(paramRemise) == DialogResult.OK)
            {
                e.EntityView.CurrentItem.BeginEdit();
                // EstModifieAuto stays true only while the four assignments run; the finally block
                // resets it even if a setter throws.
                e.EntityView.CurrentItem.EstModifieAuto = true;
                try
                {
                    e.EntityView.CurrentItem.MontantRemise = paramRemise.MontantRemise;
                    e.EntityView.CurrentItem.PourcentageRemise = paramRemise.PourcentageRemise;
                    // The TTC total is written to the module's MontantTTCUI, not to the ticket
                    // entity.
                    e.EntityView.MontantTTCUI = paramRemise.MontantTTC;
                    e.EntityView.CurrentItem.MontantSansRemise = paramRemise.MontantSansRemise;
                }
                finally
                {
                    e.EntityView.CurrentItem.EstModifieAuto = false;
                }
            }
        }
        #endregion

        #region AbandonTicketCommandProperty

        /// <summary>
        /// Obtient AbandonTicketCommand.
        /// </summary>
        public ViewCommand AbandonTicketCommand
        {
            get { return GetValue(AbandonTicketCommandProperty); }
        }

        /// <summary>
        /// Abandons the current ticket after a Yes/No warning. The deletion is recorded in history,
        /// the deleted document and the history are saved, and a new empty ticket is started.
        /// </summary>
        private static void AbandonTicketCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            if (DialogBox.Warning(ApplicationResources.Instance.GetString(
                "GestionCom.TPV.SaisieTicketForm.AlerteAbandonHistorise"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                BusinessResult busResult = new BusinessResult();

                // History is built from the ticket before the saves, which need it already
                // recorded.
                e.EntityView.HistoriqueOperationSuppression(e.EntityView.CurrentItem);

                // Both save results are merged into one BusinessResult, so both saves run and any
                // errors are reported together by the single CheckBusinessResult call.
                busResult.Merge(e.EntityView.SauverDocumentSupprimeListeDepuisUpdatingEntity());
                busResult.Merge(e.EntityView.SauverHistorique(true));

                e.EntityView.CheckBusinessResult(busResult);

                // CheckBusinessResult's return value is not used here, so a new ticket is created
                // whether or not the saves succeeded.
                e.EntityView.CreationNouveauTicket();

                //Afficheur client: Affichage du message secondaire
                if (e.EntityView.UtiliseAfficheurClient)
                {
                    // With a customer display in use, the waiting message is sent and its result
                    // checked.
                    e.EntityView.CheckBusinessResultAfficheur(e.EntityView._managerAfficheur.AfficherMessageAttente());
                }
            }
        }
        #endregion

        #region SelectionReglementCommandProperty

        /// <summary>
        /// Obtient SelectionReglementCommand.
        /// </summary>
        public ViewCommand SelectionReglementCommand
        {
            get
            {
                return GetValue(SelectionReglementCommandProperty);
            }
        }

        /// <summary>
        /// The command parameter is the payment mode code. The code "none"
        /// (ReglementCst.ModeReglementCode.Aucun) is recorded in _pasDeReglement and lets a
        /// zero-total ticket proceed.
        /// </summary>
        private static void SelectionReglementCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            string reglementCode = (string)e.Parameter;
            e.EntityView._pasDeReglement = string.Equals(reglementCode, ReglementCst.ModeReglementCode.Aucun, StringComparison.Ordinal);

            // Looks up the payment mode by exact, case-sensitive code among the entity's available
            // modes.
            ModeReglement modeReglement = e.EntityView.CurrentEntity.ModesReglement.Find(l => string.Equals(l.Code, reglementCode, StringComparison.Ordinal));

            BusinessResult busResult = new BusinessResult();
            // Checks the mode's bank account against the ticket's company and collects any
            // violations in busResult. A failure goes to ThrowBusinessResult in the else branch
            // below, and no further checks run.
            ModeReglementRules.ControlerCptBq(modeReglement, e.EntityView.CurrentItem.SocieteCode, busResult);

            if (busResult.IsSuccess)
            {
                if (e.EntityView.CurrentItem.Details.Count > 0) // Il y a des détails
                {
                    // A zero total is rejected unless the code is "none". For example, a +10 line
                    // and a -10 line give 0: paying them in cash shows a warning, while choosing
                    // "none" goes on to the threshold check.
                    if ((e.EntityView.CurrentItem.MontantTTC != 0) || (string.Equals(reglementCode, ReglementCst.ModeReglementCode.Aucun, StringComparison.Ordinal)))
                    {
                        // Payment is only requested when ControlerSeuilMontantTTC accepts the
                        // total.
                        if (e.EntityView.ControlerSeuilMontantTTC())
                        {
                            SaisieTicketModule.DemanderReglement(e.EntityView, reglementCode, modeReglement);
                        }
                    }
                    else
                    {
                        // The warning text depends on whether the document is an invoice or a
                        // ticket.
                        if (e.EntityView.EstFacture)
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.SaisieTicketForm.ReglerFactureImpossible"), MessageBoxButton.OK);
                        }
                        else
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString(
                                "GestionCom.TPV.SaisieTicketForm.EnregistrerTicketImpossible"), MessageBoxButton.OK);
                        }
                    }
                }
                else
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString(
                        "GestionCom.TPV.SaisieTicketForm.AucunArticle"), MessageBoxButton.OK);
                }
            }
            else
            {
                e.EntityView.ThrowBusinessResult(busResult);
            }
        }

        /// <summary>
        /// Saves the ticket, then completes payment. A real payment mode opens the payment dialog.
        /// The "none" mode prints or emails a counter invoice where needed and starts a new ticket.
        /// Nothing happens if the save returns false.
        /// </summary>
        private static void DemanderReglement(SaisieTicketModule module, string reglementCode, ModeReglement modeReglement)
        {
            Requires.NotNull(module, "module");

            /*Garde fou supplémentaire qui ne devrait pas devoir être utile puisque le modèle projet le masque normalement
              si on ne peut pas enregistrer le document */
            if (module.Manager.SaveExecutedDefault(module))
            {
                // Shows the ticket's total, in the ticket's currency, on the customer display
                // together with the chosen payment code.
                module.AfficherTotalSurAfficheurClient(module.CurrentItem.MontantTTC, decimal.Zero, module.CurrentItem.Devise, reglementCode, null);
                // The saved ticket leaves modification mode; the cancel branch below restores it.
                module.CurrentItem.EnModification = false;

                if (!string.Equals(reglementCode, ReglementCst.ModeReglementCode.Aucun, StringComparison.Ordinal))
                {
                    var paramReg = DonnerParamReglement(module, reglementCode, modeReglement);

                    // If the payment dialog is cancelled, the ticket goes back into edit mode, its
                    // document number is cleared, and the current line is shown again on the
                    // display when it has a product.
                    if (SaisieReglementTPVFormProxy.Instance.ShowDialog(paramReg) == DialogResult.OK)
                    {
                        // On OK, ValidationReglement completes the payment.
                        module.ValidationReglement();
                    }
                    else
                    {
                        module.CurrentItem.BeginEdit();
                        module.CurrentItem.EnModification = true;

                        module.CurrentItem.NrDocument = string.Empty;

                        if (module.CurrentItem.Details.CurrentItem.Produit != null)
                            module.AfficherTemporairementLigneCouranteSurAfficheurClient(module.CurrentItem.Details.CurrentItem.LibelleCourt,
                                module.CurrentItem.Details.CurrentItem.Produit.Id,
                                module.CurrentItem.Details.CurrentItem.PrixUnitaireTTCRemise,
                                module.CurrentItem.Details.CurrentItem.QuantiteFormatTPV,
                                module.CurrentItem.Details.CurrentItem.MontantTTC,
                                module.CurrentItem.Details.CurrentItem.UniteVenteCodeTPV,
                                module.DeviseCourante,
                                module,
                                module.CurrentItem.Details.CurrentItem.GratuiteId,
                                TPVRules.EstPeseeManuelle(module.CurrentItem.Details.CurrentItem.UpdatingEntity));
                    }
                }
                else
                {
                    // Only a counter invoice (FactureTPVComptoir) is printed or emailed here; a
                    // plain ticket settled with "none" goes straight to a new ticket.
                    if (module.CurrentItem.UpdatingEntity.TypeDocument == DocumentCst.TypeDocumentEnum.FactureTPVComptoir)
                    {
                        if (!module.EnvoiMailActive())
                        {
                            // Email sending is off for this module or this client, so the invoice
                            // is printed directly with false.
                            module.LancerImpressionFacture(false);
                        }
                        else
                        {
                            // When EnvoyerMail returns true, nothing is printed here.
                            if (!module.EnvoyerMail(0m)) //on envoie directement le message, on ne se pose pas la question du montant limite d'impression (permet d'avoir la popup d'information du service) 
                            {
                                module.LancerImpressionFacture(true); //Si refus sur le mail, on lance l'impression en remontant l'erreur servie à l'utilisateur.    
                            }
                        }
                    }

                    // A new ticket is created whether or not printing or emailing happened.
                    module.CreationNouveauTicket();
                    //Afficheur client: Affichage du message secondaire
                    if (module.UtiliseAfficheurClient)
                    {
                        // The waiting message's result goes through
                        // OuvrirModaleDesactiverAfficheur here, not through
                        // CheckBusinessResultAfficheur as in the abandon path.
                        module.OuvrirModaleDesactiverAfficheur(module._managerAfficheur.AfficherMessageAttente());
                    }
                }
            }
        }

        /// <summary>
        /// Email is active only when the module flag _estActifEnvoiDocumentMail is set and the
        /// current client's GRC information says point-of-sale documents are to be emailed. When
        /// the flag is off, the check returns false before the client service is called. A load
        /// failure or missing information also gives false.
        /// </summary>
        private bool EnvoiMailActive()
        {
            if (!_estActifEnvoiDocumentMail)
            {
                return false;
            }

            BusinessResult<InformationsGRC> busResult = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsGRCParClientId(CurrentItem.ClientCourant.Id);

            //parametrage et client accepte !!!              
            if (!this.CheckBusinessResult(busResult) || busResult.Value == null || !busResult.Value.EnvoyerMailDocTPV)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when the caller should print instead: settings or message body fail to
        /// load, the user cancels, or a failed send leads to the print prompt below. Returns true
        /// when the user chose not to send, or when sending succeeded without an error that asks
        /// about printing.
        /// </summary>
        private bool EnvoyerMail(decimal montantLimiteImpression)
        {
            // Stays empty for the walk-in client, so the dialog opens with no prefilled address.
            string eMailDefaut = string.Empty;
            BusinessResult<ParamMailGRCTPV> busResultParametrageMetier = this.InstanceFor<ParamMailGRCTPVUIService>().DonnerElement();
            if (!this.CheckBusinessResult(busResultParametrageMetier))
            {
                return false;
            }
            //si pas client de passage, affichage de l'email en cours par défaut
            BusinessResult<ParamGenCaisse> paramGenCaisse = this.InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(SiteCaisseId);
            // Prefills the billing address email only when the cash register settings load and the
            // current client is not the site's walk-in client.
            if (this.CheckBusinessResult(paramGenCaisse) && paramGenCaisse.Value != null && paramGenCaisse.Value.ClientPassageId != CurrentItem.ClientCourant.Id)
            {
                eMailDefaut = CurrentItem.ClientCourant.AdrFact.EMail;
            }

            string email;
            // The dialog returns the address the user entered through the out parameter. It also
            // gets the document type, the total and the limit, which the invoice path passes as 0.
            DialogResult result = SaisieEnvoiMailDocumentTPVFormProxy.Instance.OuvrirModaleEnvoiMail(eMailDefaut, out email, CurrentItem.TypeDocument, this.EnvoiMailActive(), CurrentItem.MontantTTC, montantLimiteImpression);
            //l'utilisateur a refusé d'envoyer le mail ou pas de message à envoyer
            if (result == DialogResult.Cancel)
            {
                return false;
            }

            //génération du pdf       
            String path = Path.GetTempPath();
            string nomFic = ParamMailGRCRules.ConstruireNomFichierPDF(CurrentItem.TypeDocument.GetDataValue(),CurrentItem.NrDocument);
            string pathFic = Path.Combine(path,nomFic);
            BusinessResult<Lanlavik.Data.Messaging.Message> busresult;
            // The finally block deletes the temporary PDF on every exit, including the early
            // returns and any exception during generation or sending.
            try
            {
                // The PDF is generated before the user's choice is examined, so it is created even
                // when no email will be sent.
                DocumentInteropServiceProxy.Instance.GenererEdition(CurrentItem.UpdatingEntity.Id, pathFic,false, "", "");

                //choix de l'utilisateur : ne pas envoyer le mail
                if (result == DialogResult.AdvancedCommand)
                {
                    // AdvancedCommand means "do not send": it returns true without sending, so the
                    // caller does not print either.
                    return true;
                }

                string objetMessage = busResultParametrageMetier.Value.ObjetMessage;

                var busResultCorpsMessage = this.InstanceFor<ParamMailGRCTPVUIService>().DonnerCorpsMessage(busResultParametrageMetier.Value.IdFictifOutils);
                if (!this.CheckBusinessResult(busResultCorpsMessage))
                {
                    return false;
                }
                
                //construction du message
                Receiver to = new Receiver() { EMail = email, Id = CurrentItem.ClientCourant.Id };
                // The message date is the ticket date, or the current time when the ticket date is
                // unset. The reference is the document type value followed by the document number,
                // and the PDF is attached.
                Lanlavik.Data.Messaging.Message message = ParamMailGRCRules.ConstruireMessageEnvoiMail(objetMessage, CurrentItem.ClientCourant, CurrentItem.Dt != default(DateTime) ? CurrentItem.Dt : DateTime.Now, CurrentItem.TypeDocument.GetDataValue() + CurrentItem.NrDocument, busResultCorpsMessage.Value, nomFic, pathFic);
                message.To.Add(to);

                //envoi du message
                busresult = EnvoiMailHelper.EnvoyerEmail(message, true, new List<Guid>() { CurrentItem.ClientCourant.Id }, SendMode.Asynchrone, busResultParametrageMetier.Value.CreationRelationTiersAuto);
            }
            finally
            {
                if (File.Exists(pathFic))
                {
                    File.Delete(pathFic);
                }
            }

            //mise a jour du mail du Client si mail <> operation réussie
            if (busresult.IsSuccess && paramGenCaisse.Value.ClientPassageId != CurrentItem.ClientCourant.Id
                        && !string.Equals(eMailDefaut, email, StringComparison.OrdinalIgnoreCase))
            {
                this.CheckBusinessResult(ServiceProviderHelper<IClientService>.Instance.AjouterModifierEmailParDefaut(CurrentItem.ClientCourant.Id, email));
                TiersInteropServiceProxy.Instance.SauverClient(CurrentItem.ClientCourant.Id);
                this.TiersDataProvider.ClientUIService.InvaliderElement(CurrentItem.ClientCourant.Id);
            }

            //erreurs qui empeche l'impression
            var busResultAvecErreurPourImpression = GCBusinessResultHelper.RetirerViolations(busresult,
                violation => BusinessResultRules.EstBusinessErrorKindMessage(violation.ErrorKind));
            // Reports the full send result to the user; its outcome becomes the provisional return
            // value.
            bool retour = this.CheckBusinessResult(busresult);

            if (retour && busResultAvecErreurPourImpression)
            {
                string messageInformation = string.Empty;
                // The print button's label depends on the document type and stays empty for any
                // other type.
                if (CurrentItem.TypeDocument == DocumentCst.TypeDocumentEnum.FactureTPVComptoir)
                {
                    messageInformation = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ImprimerFacture");
                }
                else if (CurrentItem.TypeDocument == DocumentCst.TypeDocumentEnum.TKTPV)
                {
                    messageInformation = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ImprimerTicket");
                }

                // The method returns false, which makes the caller print, only when the prompt's
                // result is Yes.
                retour = DialogBox.ShowMessage("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.ErreurEnvoiMail", new List<DialogButtonDescription>()
                    {
                        new DialogButtonDescription()
                                {
                                    Button = DialogHostFlags.OK,
                                    Content = messageInformation,
                                WindowDialogResult = true, 
                                    IsDefault = true
                                },
                               new DialogButtonDescription()
                                {
                                    Button = DialogHostFlags.Cancel,
                                    Content = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieEnvoiMailDocumentTPV.NePasImprimer"),
                                    WindowDialogResult = true
                                }
                    })!= DialogResult.Yes;
            }

            return retour;
        }

        /// <summary>
        /// Builds the payment dialog's parameters from the module's site, the ticket's entity and
        /// the invoice flag. The customer display settings are copied only when a display is in
        /// use.
        /// </summary>
        private static ParamReglementUI DonnerParamReglement(SaisieTicketModule module, string reglementCode, ModeReglement modeReglement)
        {
            Requires.NotNull(module, "module");

            var param = new ParamReglementUI(module)
                            {
                                SiteId = module.SiteCaisseId,
                                DocumentUI = module.CurrentItem.UpdatingEntity,
                                EstFacture = module.EstFacture
                            };

            if (module.UtiliseAfficheurClient)
            {
                param.UtiliseAfficheurClient = module.UtiliseAfficheurClient;
                param.ManagerAfficheurClient = module._managerAfficheur;
            }

            // A non-null code fixes the payment mode and sets the dialog to amount entry; a null
            // code leaves the mode unset and uses complete entry.
            if (reglementCode != null)
            {
                param.ModeReglement = modeReglement;
                param.ModeSaisieReglementEnum = ModeSaisieReglementEnum.Montant;
            }
            else
            {
                param.ModeSaisieReglementEnum = ModeSaisieReglementEnum.Complet;
            }

            return param;
        }
        #endregion
        #region OuvertureTiroirCaisseCommandProperty

        /// <summary>
        /// Obtient OuvertureTiroirCaisseCommand.
        /// </summary>
        public ViewCommand OuvertureTiroirCaisseCommand
        {
            get { return GetValue(OuvertureTiroirCaisseCommandProperty); }
        }

        /// <summary>
        /// Opens the cash drawer through the interop service, whatever state the ticket is in.
        /// </summary>
        private static void OuvertureTiroirCaisseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            DocumentInteropServiceProxy.Instance.OuvrirTiroirCaisse();
        }
        #endregion




        #region DeconnexionCommandProperty

        /// <summary>
        /// Obtient DeconnexionCommand.
        /// </summary>
        public ViewCommand DeconnexionCommand
        {
            get { return GetValue(DeconnexionCommandProperty); }
        }
        #endregion
    }
}
