#region Using Directives
using GC.Common.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ProductOptions;
using Lanlavik.Data;
using Lanlavik.Edt.Boutique;
using Lanlavik.Data.Constraints;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Host;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Host;
using System.Windows;
using System;
using ComptaPM = Lanlavik.Progiciel.Windows.Commands;
#endregion

namespace Lanlavik.GC.GestionCom.TPV
{
	public partial class SaisieTicketModule
	{
		// Commandes globales
		#region ValidationReglement
		/// <summary>
		/// Méthode appelé pour la validation
		/// </summary>
		private void ValidationReglement()
		{
            // The document number is written into the history before it is saved, so the saved
            // history refers to this ticket; if the save fails, nothing after it runs and the
            // ticket stays open.
            HistoriqueOperationMettreAJourNrDocument(DocHistorique, CurrentItem.NrDocument);
            if (CheckBusinessResult(SauverHistorique(true)))
            {
                // Vérifier que la caisse soit bien ouverte
                BusinessResult<TPVJourneeCaisse> resultatRechJournéeCaisse = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteCaisseId);
                // When the till lookup fails, no branch runs here; the failure is reported only by
                // the CheckBusinessResult call after the block.
                if (resultatRechJournéeCaisse.IsSuccess)
                {
                    // A null result counts as a closed till, so a site with no till day gets the
                    // closed-till warning rather than a new ticket.
                    if (resultatRechJournéeCaisse.Value != null && resultatRechJournéeCaisse.Value.EstOuverte)
                    {
                        bool activationEnvoiMail = EnvoiMailActive();
                        // recherche montant limite d'impression selon la date du document
                        BusinessResult<decimal> montantEditionLimite = InstanceFor<TPVParamMontantEditionUIService>().DonnerMontantAAppliquerSelonDate(CurrentItem.UpdatingEntity.Dt);
                        // The stopwatch is paused while the mail step runs, because it can wait on
                        // a modal dialog, so user think time is kept out of the recorded save
                        // duration.
                        ChronometreEnregistrementTicket.Stop();
                        bool envoiMailActif = false;
                        //Si l'impression et/ou l'envoi mail sont permis
                        if (CheckBusinessResult(montantEditionLimite) && EnvoiMailDocumentTPVUIRules.VerifierImpressionTicketSelonMontant(CurrentItem.UpdatingEntity.MontantTTC, montantEditionLimite.Value, CurrentItem.UpdatingEntity.TypeDocument) || activationEnvoiMail)
                        {
                            // montantEditionLimite.Value is read even when only
                            // activationEnvoiMail made the condition true, that is when the limit
                            // lookup itself failed.
                            envoiMailActif = EnvoyerMail(montantEditionLimite.Value);
                        }
                        ChronometreEnregistrementTicket.Start();

                        //Si l'envoi du mail n'a pas eu lieu, on imprime normalement. S'il a eu lieu, 
                        //l'impression est forcée dans EnvoyerMail(), puisque le dialogue de confirmation 
                        //de l'envoi du mail est modal, il faut attendre que l'utilisateur l'ait fermé avant 
                        //de créer un nouveau ticket. Donc à la fin de l'envoi du mail, l'impression a déjà eu lieu. 
                        if (!envoiMailActif)
                        {
                            // When the mail was sent, EnvoyerMail has already printed, so printing
                            // here as well would produce the receipt twice.
                            ImprimerDocument(activationEnvoiMail);
                        }

                        // The new ticket must come after printing, because both printing paths
                        // read CurrentItem.UpdatingEntity, which the new ticket replaces.
                        CreationNouveauTicket(null);

                        ChronometreEnregistrementTicket.Stop();
                        // The metric covers save, print and new-ticket time, excluding the mail
                        // dialog, and is reported in seconds.
                        AppInsightHelper.EnvoyerMetrique(new AppInsightMetrique()
                        {
                            NomMetrique = CommonCst.AppInsightCustomMetrics.EnregistrementTicketDepuisReglementTPV,
                            ValeurMetrique = ChronometreEnregistrementTicket.Elapsed.TotalSeconds,
                        });
                    }
                    else
                    {
                        GererCaisseFermee();
                    }
                }
                CheckBusinessResult(resultatRechJournéeCaisse);
            }

            // Comme SaisieDocumentVenteModuleBase.SauverGle n'est pas appelé après la création des écritures comptables, 
            // Il faut rétablir l'affichage ici
            if (UtiliseAfficheurClient)
            {
                // This runs on every path, including a failed save or a closed till, so the
                // customer display always returns to its waiting message.
                CheckBusinessResultAfficheur(_managerAfficheur.AfficherMessageAttente());
            }
        }

        /// <summary>
        /// Warns with the document date, resets the customer display, then closes the entry modal;
        /// no new ticket is created.
        /// </summary>
        private void GererCaisseFermee()
        {
            DialogBox.Warning(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.OuvertureClotureCaisse.CaisseClotureeTicket, CurrentItem.UpdatingEntity.Dt.ToShortDateString()));
            if (UtiliseAfficheurClient)
            {
                OuvrirModaleDesactiverAfficheur(_managerAfficheur.AfficherMessageAttente());
            }

            SaisieTicketFormProxy.Instance.FermerModale();
        }

        /// <summary>
        /// Only point-of-sale tickets and invoices are printed; any other document type is silently
        /// skipped.
        /// </summary>
        private void ImprimerDocument(bool estEnvoiMailActif)
        {
            if (CurrentItem.UpdatingEntity.TypeDocument == DocumentTypeEnum.TicketPoindevente)
            {
                DocumentInteropServiceProxy.Instance.ImprimerDocumentTPV(CurrentItem.UpdatingEntity.Id, estEnvoiMailActif, false);
            }
            else if (CurrentItem.UpdatingEntity.TypeDocument == DocumentTypeEnum.Facture)
            {
                LancerImpressionFacture(estEnvoiMailActif);
            }
        }

        #endregion ValidationReglement

        #region FermerSaisie
        /// <summary>
        /// Méthode appelé pour la fermeture de la modale
        /// </summary>
        private void FermerSaisie()
        {
            // ATTENTION Tout changement dans cette méthode doit être reporté sur SaisieTicketDesktopModule.FermerSaisie
            //           Les solutions envisagées ont été considérées plus lourdes que la duplication, 
            //           et ont étés rejeté pour cause de manque de temps.
            // Deferer la cloture de la modale si l'utilisateur n'a pas quitter le document courant
            CancelEdit();

            //Si l'afficheur clientdoit être temporairement désactivé (lors du recalcul de facture d'acompte notamment)
            DesactiverAfficheurClientTemporaire();
            // The waiting message is shown before the display manager is disposed; reversing the
            // order would call a disposed manager.
            if (UtiliseAfficheurClient)
            {
                CheckBusinessResultAfficheur(_managerAfficheur.AfficherMessageAttente());
            }
            DisposeManagerAfficheur();

            if (UtiliseLienBalance)
            {
                DisposeManagerLienBalance();
            }

            // The modal is closed before the entry is finalised, so the logout check below runs
            // with the screen already gone.
            SaisieTicketFormProxy.Instance.FermerModale();
            // [TFS25065] Dans le Cas où l'écran a été ouvert via la IDCaisseWS on ne devrait pas arriver au déconnectage de l'utilisateur
            DocumentInteropServiceProxy.Instance.FinaliserSaisieTicket();
            // Unsubscribing stops the closed screen from still receiving history events, and the
            // module instance is not kept alive by the view.
            DocDetailUIView.HistoriqueOperationTracee -= new EventHandler(DocDetailUIView_HistoriqueOperationTracee);

            // RG125002 : DÉCONNEXION AU FERMETURE DU TICKETS SI L’UTILISATEUR SAISIE/REGLE UN DOCUMENT pour le compte d’un autre utilisateur
            BusinessResult<CollaborateurGC> collaborateurCreRes = TiersDataProvider.CollaborateurGCUIService.DonnerElement(CollaborateurId);
            // A failed lookup, an unknown collaborator or a collaborator bound to another user all
            // lead to logout; only a proven match with the signed-in user keeps the session open.
            if (!CheckBusinessResult(collaborateurCreRes) ||
                collaborateurCreRes.Value == null ||
                GuidHelper.IsEqual(ClientContext.Current.AuthenticatedUser.Id, collaborateurCreRes.Value.UtilisateurId) == false)
            {
                ComptaPM.LogoutCommand.Execute(null);
            }

            // This runs after the logout command too, so it must not depend on a live session.
            RestaurerAffichageClientMail();
        }

        #endregion FermerSaisie
	}
}
