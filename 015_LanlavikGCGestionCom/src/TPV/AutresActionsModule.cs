/*
 * Runs the point-of-sale "other actions" on a document: deletion with an optional refund,
 * reprinting, and choosing a commercial action period. ChargementDonnees must run first, because
 * each action reads ParamAutresActionsCourant. SupprimerDocument deletes directly outside Belgium,
 * France and Spain. In those three countries, or when a direct deletion is refused for one of
 * three reasons, it loads the document, client, currency and payments, then shows a refund dialog.
 * It then generates a cancellation credit note and records the refunds after checking the cash
 * held for the site. Errors build up in one BusinessResult that is reported at each early exit or
 * at the end.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.UnitOfWork.Registration;
using Lanlavik.Extension.Maths;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Reinitialisation;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.Attachments;
using Lanlavik.GC.GestionCom.Actions;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiroirs;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.UI.TPV;
using Lanlavik.ServiceModel;
namespace Lanlavik.GC.GestionCom.TPV
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public class AutresActionsModule : UIItemModule<AutresActionsUI, AutresActionsUIView>
    {
        /// <summary>
        /// The module is built with the read-only and no-editing-notification options; its actions
        /// go through services rather than through edits of the bound item.
        /// </summary>
        public AutresActionsModule() : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly, UIModuleBaseOptions.NotNotifyEditing })
        {
        }

        /// <summary>
        /// Set only by ChargementDonnees and null until then; SupprimerDocument, ReediterDocument
        /// and ModifierIdPeriodeActionCommerciale all dereference it.
        /// </summary>
        public ParamAutresActions ParamAutresActionsCourant { get; set; }


        public static ObjectDescription<AutresActionsModule> Description = new ObjectDescription<AutresActionsModule>(ObjectScope.View);

        /// <summary>
        /// Copied from the parameters in ChargementDonnees; the deletion flow uses it as the
        /// society of the cash amount query.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<AutresActionsUI>, AutresActionsModule, Guid> SocieteIdProperty = new ViewValueProperty<ItemOfEntity<AutresActionsUI>, AutresActionsModule, Guid>("SocieteId");

        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }
        /// <summary>
        /// Copied from the parameters in ChargementDonnees; the refund list itself takes the
        /// collaborator from ParamAutresActionsCourant.CollaborateurId.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<AutresActionsUI>, AutresActionsModule, Guid> CollaborateurIdProperty = new ViewValueProperty<ItemOfEntity<AutresActionsUI>, AutresActionsModule, Guid>("CollaborateurId");

        public Guid CollaborateurId
        {
            get { return GetValue(CollaborateurIdProperty); }
            set { SetValue(CollaborateurIdProperty, value); }
        }

        /// <summary>
        /// Read again on each access: collapsed when the standalone point-of-sale module is active,
        /// visible otherwise.
        /// </summary>
        public static Visibility VisibiliteChangementActionCommerciale
        {
            get
            {
                if (UIContext.PossedeModuleTPVAutonomeActif)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Visible only when the user holds the right for the register X report; the check is made
        /// with its flag argument set to false.
        /// </summary>
        public static Visibility VisibiliteXDeCaisse
        {
            get
            {
                if (!DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Tpv.PointDeVenteEditionsXCaisse, false))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }

        }

        /// <summary>
        /// Keeps the whole parameter object for later actions and copies society and collaborator
        /// into the view properties.
        /// </summary>
        public void ChargementDonnees(ParamAutresActions paramAutresActions)
        {
            ParamAutresActionsCourant = paramAutresActions;
            SocieteId = paramAutresActions.SocieteId;
            CollaborateurId = paramAutresActions.CollaborateurId;
        }

        /// <summary>
        /// On success the flow either ends after a plain deletion or creates a credit note plus
        /// refund lines; any refusal or cancel returns early without a credit note.
        /// </summary>
        public void SupprimerDocument(Guid docId)
        {
            BusinessResult brGeneral = new BusinessResult();
            DocumentResultatGenerationAvoirInterop resultAvoir = null;

            // The cash day of the current site is required up front; its date and open state are
            // used later when computing the cash amount.
            Guid siteId = ParamAutresActionsCourant.SiteId;
            BusinessResult<TPVJourneeCaisse> journeeCaisse = InstanceFor<JourneeCaisseUIService>(JourneeCaisseUIService.DefaultDescription).DonnerElementParSiteId(siteId);
            brGeneral.Merge(journeeCaisse);

            if (!brGeneral.IsSuccess)
            {
                ThrowBusinessResult(brGeneral);
                return;
            }

            // In these three countries the document is never deleted directly; the flow always
            // goes through the refund dialog and a credit note.
            bool estPaysAvecLoiAntiFraude = UIContext.EstAppliBelge || UIContext.EstAppliFrance || UIContext.EstAppliEspagne;

            // Outside those countries this call really deletes the document; if it succeeds, the
            // next check is false and only the final report remains.
            BusinessResult brSuppression = TentativeSuppresionDocument(docId, estPaysAvecLoiAntiFraude);

            // True for the three countries, or when deletion was refused because the document is
            // not the last one, was sent to the central site, or is posted to accounting.
            if (VerifierSiDoitEffectuerRemboursementOuCreerAvoir(estPaysAvecLoiAntiFraude, brSuppression))
            {
                ParamsSuprDocRembourserEspece paramsRemboursement = new ParamsSuprDocRembourserEspece();

                // Resetting the mode to None means the user must pick one in the dialog; leaving
                // it at None makes the flow stop right after the dialog.
                if (estPaysAvecLoiAntiFraude)
                {
                    paramsRemboursement.AffichageLoiAntiFraude = Visibility.Visible;
                    paramsRemboursement.ModeRemboursement = ModeRemboursementTicket.None;
                }
                else
                {
                    paramsRemboursement.AffichageLoiAntiFraude = Visibility.Collapsed;
                }

                BusinessResult br;
                decimal docMontantTTC = 0;
                decimal docMontantRestantDu = 0;
                GC.GestionCom.Documents.DocumentCst.TypeDocumentEnum typeDoc;
                string nrDoc = "";
                DateTime dateDoc;
                Guid docTiersId;

                // The document is read through the UI service first; off a central site the
                // interop proxy is the fallback, and on a central site a missing document stops
                // the flow.
                BusinessResult<Documents.DocumentBase> resultObjetMetierDocument = InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).DonnerElement(docId);
                brGeneral.Merge(resultObjetMetierDocument);

                if (resultObjetMetierDocument.IsSuccess && resultObjetMetierDocument.Value != null)
                {
                    docMontantTTC = resultObjetMetierDocument.Value.DocumentSynthese.MontantTTC;
                    docMontantRestantDu = resultObjetMetierDocument.Value.DocumentSynthese.MontantRestantDu;
                    typeDoc = resultObjetMetierDocument.Value.TypeDocument;
                    nrDoc = resultObjetMetierDocument.Value.NrDocument;
                    dateDoc = resultObjetMetierDocument.Value.Dt;
                    docTiersId = resultObjetMetierDocument.Value.DocumentTiers.TiersId;
                }
                else if (!UIContext.EstSurUnSiteCentral)
                {
                    Document doc = DocumentInteropServiceProxy.Instance.ChargerDocument(docId, out br);
                    brGeneral.Merge(br);
                    if (!br.IsSuccess || doc == null)
                    {
                        ThrowBusinessResult(brGeneral);
                        return;
                    }
                    docMontantTTC = doc.MontantTTC;
                    // Nothing is known about what is still due in this branch, so zero is stored;
                    // the unpaid-invoice test below relies on the null UI result instead.
                    docMontantRestantDu = 0;
                    typeDoc = doc.TypeDocument;
                    nrDoc = doc.NrDocument;
                    dateDoc = doc.Dt;
                    docTiersId = doc.TiersId;
                }
                else
                {
                    ThrowBusinessResult(brGeneral);
                    return;
                }

                Client cltDoc;
                Devise devise;

                // On failure the helper has already thrown the error, so returning is enough.
                if (!ChargementClientEtDeviseSuppressionDocument(brGeneral, docTiersId, out cltDoc, out devise))
                {
                    return;
                }

                // The payments of the document become the source for both the refund label and the
                // "same payment modes" refund.
                List<TPVReglementInterop> reglements = ChargementReglementsSuppressionDocument(docId, brGeneral);

                // cas des factures non encaissées : on affichera pas la question du remboursement
                paramsRemboursement.FactureSansReglement = (((resultObjetMetierDocument.Value == null && !UIContext.EstSurUnSiteCentral) || docMontantTTC == docMontantRestantDu) && typeDoc == DocumentCst.TypeDocumentEnum.Facture);

                // Set after FactureSansReglement because ConstructionLibelleRemboursement reads
                // both flags, and the unpaid-invoice flag takes precedence there.
                MiseAJourParametresRemboursementReglementDispo(paramsRemboursement, reglements);

                // The total is formatted with the currency's monetary format and the UI culture,
                // the same way as each payment amount in the label.
                string montantTTCString = docMontantTTC.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentUICulture);
                string libRemboursement = ConstructionLibelleRemboursement(paramsRemboursement, devise, reglements);

                // The title resource receives, in order, the document type, number, short date,
                // client last and first name, formatted total and the payment label.
                paramsRemboursement.Titre = UIResources.GetString("GestionCom.TPV.AutresActionsForm.EnteteSuprDocRembourEspeces", typeDoc.ToString(), nrDoc, dateDoc.ToShortDateString(), cltDoc.Nom + " " + cltDoc.AdrFact.Prenom, montantTTCString, libRemboursement);
                // In the three countries this text is empty, since no deletion was attempted.
                paramsRemboursement.Texte = GenererMessageSuivantProbleme(brSuppression, estPaysAvecLoiAntiFraude);

                var resultOpeDocDialog = OuvertureFenetreRemboursement(paramsRemboursement);

                // Cancelling or confirming without a mode ends here; outside the three countries
                // the refused deletion has changed nothing.
                if (resultOpeDocDialog == DialogResult.Cancel || paramsRemboursement.ModeRemboursement == ModeRemboursementTicket.None)
                {
                    return;
                }

                // A refund with the same modes needs the original payments; with none loaded, the
                // remote-site ticket error is reported instead.
                if (reglements.Count == 0 && paramsRemboursement.ModeRemboursement == ModeRemboursementTicket.Identique)
                {
                    brGeneral.AddError(BusinessErrorKindsGestionCom.Ticket.ImpossibleRembourTicketSiteDistant, BusinessErrorResGestionCom.Ticket.ImpossibleRembourTicketSiteDistant);
                    CheckBusinessResult(brGeneral);
                    return;
                }

                // Filled by GestionModeRemboursement, stays empty in credit-note mode, and is
                // completed and saved after the credit note exists.
                List<Remboursement> listeDesRemboursements = new List<Remboursement>();

                // False when no mode was chosen, or when the user cancels the choice of a custom
                // payment mode.
                if (!GestionModeRemboursement(docMontantTTC, paramsRemboursement, reglements, listeDesRemboursements))
                {
                    return;
                }

                // The site code is passed as the location of the credit note being generated.
                if (brGeneral.IsSuccess)
                {
                    string codeLocalisation = string.Empty;

                    // Qd on arrive ici, on peut déjà faire les controles sur la caisse : on supprime ou on créée l'avoir
                    BusinessResult<Site> resultSite = InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(siteId);
                    brGeneral.Merge(resultSite);
                    if (brGeneral.IsSuccess)
                    {
                        codeLocalisation = resultSite.Value.Code;
                    }
                    else
                    {
                        CheckBusinessResult(brGeneral);
                        return;
                    }

                    BusinessResult result;
                    // Generates the cancellation credit note; its DocumentInverseId, when set, is
                    // the document reloaded below to attach the refunds.
                    resultAvoir = DocumentInteropServiceProxy.Instance.GenererAvoirAnnulationDocument(docId, codeLocalisation, out result);
                    brGeneral.Merge(result);

                    if (!result.IsSuccess)
                    {
                        ThrowBusinessResult(brGeneral);
                        return;
                    }

                }

                // In credit-note mode the credit note is kept as it is and no money is paid back.
                if (resultAvoir != null && paramsRemboursement.ModeRemboursement != ModeRemboursementTicket.Avoir)
                {
                    // A refund goes ahead when a reverse document exists, or always in the three
                    // countries, where a missing reverse document is rejected only after the cash
                    // checks.
                    if (!resultAvoir.DocumentInverseId.IsNullOrEmpty() || estPaysAvecLoiAntiFraude)
                    {
                        // The cash query covers one site and society line at the cash day's date,
                        // with the cash payment mode taken from the site's register settings.
                        TPVMtReglementParam param = new TPVMtReglementParam();
                        param.Dt = journeeCaisse.Value.Dt;
                        param.ListeTPVMtReglement = new TPVMtReglementCollectionContainer();
                        BusinessResult<ParamGenCaisse> resultParamGenCaisse = InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(siteId);
                        if (resultParamGenCaisse.Value != null)
                        {
                            param.ModeReglementEspece = resultParamGenCaisse.Value.ModeReglementEspece;
                        }
                        else
                        {
                            // Without register settings the application shows its exit message
                            // before the result is merged and checked.
                            ExceptionHelper.AfficherMessageSortieAppli();
                        }
                        brGeneral.Merge(resultParamGenCaisse);

                        if (!resultParamGenCaisse.IsSuccess)
                        {
                            ThrowBusinessResult(brGeneral);
                            return;
                        }
                        TPVMtReglement mtRegl = new TPVMtReglement();
                        mtRegl.SiteId = siteId;
                        mtRegl.SocieteId = SocieteId;
                        param.ListeTPVMtReglement.Items.Add(mtRegl);

                        BusinessResult result;
                        // The open state of the cash day is passed along with the parameters when
                        // asking for the cash amount.
                        decimal mtReglSociete = ReglementInteropServiceProxy.Instance.DonnerMtCaisse(param, journeeCaisse.Value.EstOuverte, out result);
                        brGeneral.Merge(result);

                        if (!result.IsSuccess)
                        {
                            ThrowBusinessResult(brGeneral);
                            return;
                        }

                        bool remboursementAvecEspece = false;

                        // Stops with a warning when a cash refund line is larger than the cash
                        // amount, and records whether any line is paid in cash.
                        if (!VerifierMontantEnCaisseEtVerifierSiRemboursementEnEspece(brGeneral, listeDesRemboursements, resultParamGenCaisse.Value, mtReglSociete, ref remboursementAvecEspece))
                        {
                            return;
                        }

                        // A credit note without a reverse document cannot carry refunds, so the
                        // last-ticket error is reported.
                        if (resultAvoir.DocumentInverseId.IsNullOrEmpty())
                        {
                            brGeneral.EntitiesRef[UpdatingEntity].Violations.Add(BusinessErrorKindsGestionCom.Ticket.DernierTicketPasRemboursement, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Ticket.DernierTicketPasRemboursement);
                            CheckBusinessResult(brGeneral);
                            return;
                        }

                        // The drawer is opened only when at least one refund line is in cash, just
                        // before the refunds are saved.
                        if (remboursementAvecEspece)
                        {
                            DocumentInteropServiceProxy.Instance.OuvrirTiroirCaisse();
                        }

                        BusinessResult result2;
                        // The reverse document is reloaded so the refund lines can be linked to it
                        // before they are saved.
                        Document document = DocumentInteropServiceProxy.Instance.ChargerDocument(resultAvoir.DocumentInverseId.Value, out result2);
                        brGeneral.Merge(result2);

                        if (brGeneral.IsSuccess)
                        {
                            // Completes each refund line with the cash day, the reverse document,
                            // the collaborator, the source type and number, and whether this is a
                            // central site.
                            RemboursementRules.CompleterListeRemboursement(listeDesRemboursements, journeeCaisse.Value, document, ParamAutresActionsCourant.CollaborateurId, typeDoc, nrDoc, UIContext.EstSurUnSiteCentral);

                            brGeneral.Merge(ServiceModel.ServiceProviderHelper<GC.GestionCom.Reglements.IRemboursementService>.Instance.AjouterListe(listeDesRemboursements, ParamAutresActionsCourant.SiteId));
                        }
                    }
                    else
                    {
                        // Reached outside the three countries when the credit note has no reverse
                        // document.
                        brGeneral.EntitiesRef[UpdatingEntity].Violations.Add(BusinessErrorKindsGestionCom.Ticket.DernierTicketPasRemboursement, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Ticket.DernierTicketPasRemboursement);
                    }
                }
            }

            // Reports everything merged so far, on the normal path as well as after the refund
            // branch.
            CheckBusinessResult(brGeneral);
        }

        /// <summary>
        /// Adds a "cancel deletion" button that is both default and cancel, then shows the form on
        /// the parameters; the form writes the chosen mode back into them, and the caller reads it
        /// afterwards.
        /// </summary>
        private static DialogResult OuvertureFenetreRemboursement(ParamsSuprDocRembourserEspece p)
        {
            DialogResult result;

            using (CreationAvoirForm form = new CreationAvoirForm())
            {
                form.SpecificButtonDescriptions.Add(new DialogButtonDescription { Icon = Application.Current.Resources["IconeAnnuler"] as System.Windows.Media.ImageSource, Button = DialogHostFlags.DefaultCancel, Content = UIResources.GetString("GestionCom.TPV.CreationAvoirForm.AnnulerSuppression"), IsCancel = true, IsDefault = true, WindowDialogResult = true });

                result = form.ShowDialog(p);
            }

            return result;
        }

        /// <summary>
        /// The service result is merged into the general result; a null list shows the application
        /// exit message, and that list is still what gets returned.
        /// </summary>
        private static List<TPVReglementInterop> ChargementReglementsSuppressionDocument(Guid docId, BusinessResult brGeneral)
        {
            BusinessResult<List<TPVReglementInterop>> result = ReglementInteropServiceProxy.Instance.DonnerReglementsParDocument(docId);
            brGeneral.Merge(result);

            List<TPVReglementInterop> reglements = result.Value;

            if (reglements == null)
            {
                ExceptionHelper.AfficherMessageSortieAppli();
            }

            return reglements;
        }

        /// <summary>
        /// A failed client lookup throws the merged general result; a failed currency lookup throws
        /// only its own result, which is not merged.
        /// </summary>
        private bool ChargementClientEtDeviseSuppressionDocument(BusinessResult brGeneral, Guid docTiersId, out Client cltDoc, out Devise devise)
        {
            cltDoc = null;
            devise = null;

            BusinessResult result;
            cltDoc = InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(docTiersId, out result);
            brGeneral.Merge(result);

            if (!result.IsSuccess)
            {
                ThrowBusinessResult(brGeneral);
                return false;
            }

            BusinessResult br;
            devise = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out br);

            if (!br.IsSuccess)
            {
                ThrowBusinessResult(br);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only outside the three countries is a deletion attempted; otherwise a new empty result
        /// is returned, which the next check ignores because the country flag decides first.
        /// </summary>
        private static BusinessResult TentativeSuppresionDocument(Guid docId, bool estPaysAvecLoiAntiFraude)
        {
            BusinessResult brSuppression;

            if (!estPaysAvecLoiAntiFraude)
            {
                DocumentInteropServiceProxy.Instance.SupprimerDocument(docId, out brSuppression);
            }
            else
            {
                brSuppression = new BusinessResult();
            }

            return brSuppression;
        }

        /// <summary>
        /// Each payment adds " - code (amount) "; for example, two payments A of 10 and B of 5 give
        /// " - A (10) " followed by " - B (5) " with formatted amounts. An unpaid invoice, or else
        /// no payments, replaces the whole label with a single resource text.
        /// </summary>
        private static string ConstructionLibelleRemboursement(ParamsSuprDocRembourserEspece p, Devise devise, List<TPVReglementInterop> reglements)
        {
            string libDRemboursement = string.Empty;
            foreach (TPVReglementInterop item in reglements)
            {
                libDRemboursement = libDRemboursement + " - " + item.ModeReglementCode + " (" + item.Montant.ToString(StringFormatHelperGC.FormatTextMonetaire(devise, true), CultureInfo.CurrentUICulture) + ") ";
            }

            if (p.FactureSansReglement)
            {
                libDRemboursement = " - " + UIResources.GetString("GestionCom.TPV.CreationAvoirForm.NonRegler");
            }
            else if (p.PasDeReglementsDispo)
            {
                libDRemboursement = " - " + UIResources.GetString("GestionCom.TPV.CreationAvoirForm.ReglementSurSiteCentral");
            }

            return libDRemboursement;
        }

        /// <summary>
        /// A null list counts as no payments available, the same as an empty one.
        /// </summary>
        private static void MiseAJourParametresRemboursementReglementDispo(ParamsSuprDocRembourserEspece p, List<TPVReglementInterop> reglements)
        {
            if (reglements != null)
            {
                p.PasDeReglementsDispo = reglements.Count == 0;
            }
            else
            {
                p.PasDeReglementsDispo = true;
            }
        }


        /// <summary>
        /// Other deletion failures return false, so they skip the dialog and are shown by the final
        /// check.
        /// </summary>
        private static bool VerifierSiDoitEffectuerRemboursementOuCreerAvoir(bool estPaysAvecLoiAntiFraude, BusinessResult brSuppression)
        {
            return estPaysAvecLoiAntiFraude || (!brSuppression.IsSuccess && (brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentPasDernier)
                                    || brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentEnvoyeSiteCentral)
                                    || brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentComptabilise)));
        }

        /// <summary>
        /// Each cash line is compared on its own against the amount: with 50 in cash and a cash
        /// line of 80, the warning is shown and false is returned.
        /// </summary>
        private bool VerifierMontantEnCaisseEtVerifierSiRemboursementEnEspece(BusinessResult brGeneral, List<Remboursement> listeDesRemboursements, ParamGenCaisse paramCaisse, decimal montantSociete, ref bool remboursementAvecEspece)
        {
            foreach (Remboursement item in listeDesRemboursements)
            {
                if (item.ModeReglement == paramCaisse.ModeReglementEspece)
                {
                    remboursementAvecEspece = true;
                    if (montantSociete < item.Montant)
                    {
                        brGeneral.Violations.Add(BusinessErrorKindsGestionCom.Ticket.RembTicket, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Ticket.RembTicket);
                        CheckBusinessResult(brGeneral);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Credit-note mode falls to the default branch and returns true with an empty refund list.
        /// </summary>
        private bool GestionModeRemboursement(decimal docMontantTTC, ParamsSuprDocRembourserEspece p, List<TPVReglementInterop> reglements, List<Remboursement> listeDesRemboursements)
        {
            switch (p.ModeRemboursement)
            {
                case ModeRemboursementTicket.None:
                    return false;

                case ModeRemboursementTicket.Identique:
                    RembourserTicketAvecModeReglementsOrigine(listeDesRemboursements, reglements);
                    break;

                case ModeRemboursementTicket.Autre:
                    RembourserTicketAvecModeReglementPerso(listeDesRemboursements, docMontantTTC);
                    // The list is empty when the user cancelled the payment mode dialog.
                    if (!listeDesRemboursements.Any())
                    {
                        return false;
                    }
                    break;

                default:
                    return true;
                    /*nothing here : Créer Avoir*/
            }
            return true;
        }

        /// <summary>
        /// Opens the payment mode selection for the current site; on Ok, one refund line of the
        /// full document total is added in the chosen mode.
        /// </summary>
        private void RembourserTicketAvecModeReglementPerso(List<Remboursement> listeDesRemboursements, decimal docMontantTTC)
        {
            ParamSelectionModeRembUI param = new ParamSelectionModeRembUI(this);
            param.SiteId = ParamAutresActionsCourant.SiteId;
            DialogResult dialogModeReglement = SelectionModeRemboursementFormProxy.Instance.ShowDialog(param, DialogHostButton.OkCancel);

            if (dialogModeReglement == DialogResult.Ok)
            {
                listeDesRemboursements.Add(new Remboursement { ModeReglement = param.ModeReglementCode, Montant = docMontantTTC });
            }
        }

        /// <summary>
        /// One refund line per original payment, with the same mode and amount, so the refunded
        /// total equals the sum of the payments.
        /// </summary>
        private static void RembourserTicketAvecModeReglementsOrigine(List<Remboursement> listeDesRemboursements, List<TPVReglementInterop> reglements)
        {
            foreach (TPVReglementInterop item in reglements)
            {
                listeDesRemboursements.Add(new Remboursement { ModeReglement = item.ModeReglementCode, Montant = item.Montant });
            }
        }

        /// <summary>
        /// Starts from the "not last document" text and keeps the first matching violation in the
        /// order: not last, sent to central site, posted to accounting. The result is empty in the
        /// three countries.
        /// </summary>
        private static string GenererMessageSuivantProbleme(BusinessResult brSuppression, bool estPaysAvecLoiAntiFraude)
        {
            if (!estPaysAvecLoiAntiFraude)
            {
                string message = UIResources.GetString(BusinessErrorResGestionCom.Document.SuppressionImpossibleDocumentPasDernier);

                if (brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentPasDernier))
                {
                    message = UIResources.GetString(BusinessErrorResGestionCom.Document.SuppressionImpossibleDocumentPasDernier);
                }
                else if (brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentEnvoyeSiteCentral))
                {
                    message = UIResources.GetString(BusinessErrorResGestionCom.Document.SuppressionImpossibleDocumentEnvoyeSiteCentral);
                }
                else if (brSuppression.HasViolations(BusinessErrorKindsGestionCom.Document.SuppressionImpossibleDocumentComptabilise))
                {
                    message = UIResources.GetString(BusinessErrorResGestionCom.Document.SuppressionImpossibleDocumentComptabilise);
                }

                return message;
            }
            return string.Empty;
        }

        /// <summary>
        /// The sync state stored with the print history: validated on a central site, in progress
        /// elsewhere.
        /// </summary>
        private static CommonCst.EtatSynchro EtatSynchroId
        {
            get
            {
                return UIContext.EstSurUnSiteCentral ? CommonCst.EtatSynchro.Validee : CommonCst.EtatSynchro.EnCours;
            }
        }
        
        /// <summary>
        /// The document is always printed, with the France flag passed as the last argument; the
        /// print history is saved only when the caller is a ticket entry module and the document
        /// reloads successfully.
        /// </summary>
        public void ReediterDocument(Guid docId)
        {
            DocumentInteropServiceProxy.Instance.ImprimerDocumentTPV(docId, false, UIContext.EstAppliFrance);
            SaisieTicketModule module = ParamAutresActionsCourant.Contexte as SaisieTicketModule;

            if (module != null)
            {
                BusinessResult br;
                Document doc = DocumentInteropServiceProxy.Instance.ChargerDocument(docId, out br);
                if (br.IsSuccess)
                {
                    string vendeur = string.Empty;
                    if (module.VendeurCourant != null)
                    {
                        vendeur = module.VendeurCourant.Code;
                    }
                    string codeLocalisation = string.Empty;

                    // A failed site lookup is shown at once and leaves the location code empty;
                    // the history is still saved.
                    BusinessResult<Site> resultSite = module.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(doc.SiteId);
                    if (CheckBusinessResult(resultSite))
                    {
                        codeLocalisation = resultSite.Value.Code;
                    }

                    // The client is loaded only when the document has none, because the history
                    // entry is built from the document.
                    if (doc.Client == null)
                    {
                        BusinessResult<Client> resultClient = module.InstanceFor<ClientUIService>(ClientUIService.DefaultDescription).DonnerElement(doc.TiersId);
                        br.Merge(resultClient);

                        if (resultClient.IsSuccess)
                        {
                            doc.Client = resultClient.Value;
                        }
                    }

                    List<HistoriqueOperation> listeHistoriqueOperation = new List<HistoriqueOperation>();

                    listeHistoriqueOperation.Add(DocumentTransformation.DocumentVersHistoriqueOperationMetaDocument(doc, TypeHistoriqueOperationEnum.ImpressionDocument, vendeur, codeLocalisation));

                    br.Merge(ServiceProviderHelper<IDocumentService>.Instance.SauverHistoriqueOperationDocument(listeHistoriqueOperation, doc.SocieteId, doc.SiteId, EtatSynchroId));

                }
                CheckBusinessResult(br);
            }
        }

        /// <summary>
        /// Any id that IsNullOrEmpty rejects is stored as null, so the parameter holds either a
        /// usable id or null.
        /// </summary>
        public void ModifierIdPeriodeActionCommerciale(Guid? actComId)
        {
            if (!actComId.IsNullOrEmpty())
            {
                ParamAutresActionsCourant.ActionCommercialePeriodeId = actComId;
            }
            else
            {
                ParamAutresActionsCourant.ActionCommercialePeriodeId = null;
            }
        }
    }
}
