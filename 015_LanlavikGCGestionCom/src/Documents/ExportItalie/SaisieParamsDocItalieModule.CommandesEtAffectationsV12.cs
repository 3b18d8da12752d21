/*
 * Runs a step-by-step parameter entry screen and turns its settings into generated documents. The
 * Precedent and Suivant commands move EtapeFilAriane one step at a time along the same fixed
 * order, in opposite directions. Commencer and AccederListeDocument enter that path, Annuler drops
 * the edits, and Terminer starts generation. The private helpers fill a DocItalieWriterV12 from
 * one document: VAT lines, payment terms, Cassa Professionale taxes and the generation counter.
 * They share the module's NumeroGeneration value, and they report problems through BusinessResult
 * objects that the caller merges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Module UI pour la saisie des paramètres de document Italie.
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, ParamsDocItalieUIView>
    {
        #region views
        #region AnnulerCommand
        /// <summary>
        /// Obtient la commande AnnulerCommand.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get { return base.GetValue<ViewCommand>(AnnulerCommandProperty); }
        }

        /// <summary>
        /// Asks the user to confirm first; on any answer but Yes nothing changes and the window
        /// stays open.
        /// </summary>
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageAnnulation"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Pending edits are cancelled before the window closes, so nothing typed in this
                // session stays on the entity.
                e.EntityView.CancelEdit();
                FermerFenetre();
            }
        }
        #endregion

        #region PrecedentCommand

        /// <summary>
        /// Obtient la commande PrecedentCommand.
        /// </summary>
        public ViewCommand PrecedentCommand
        {
            get { return base.GetValue<ViewCommand>(PrecedentCommandProperty); }
        }

        /// <summary>
        /// Moves one step back. DonneesEdition has no case, so on the first step the command does
        /// nothing.
        /// </summary>
        private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // The order here is the exact reverse of SuivantCommand; adding a step means editing
            // both switches.
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.IntracommunautaireTVA:
                    // Change pour la page DonneesEdition.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.DonneesEdition;
                    break;
                case EtapeFilArianeEnum.CessionBien:
                    // Change pour la page IntracommunautaireTVA.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.IntracommunautaireTVA;
                    break;
                case EtapeFilArianeEnum.CessionService:
                    // Change pour la page CessionBien.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.CessionBien;
                    break;
                case EtapeFilArianeEnum.Facturation:
                    // Change pour la page CessionService.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.CessionService;
                    break;
                case EtapeFilArianeEnum.Reglement:
                    // Change pour la page Facturation.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Facturation;
                    break;
                case EtapeFilArianeEnum.Generation:
                    // Change pour la page Reglement.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Reglement;
                    break;
                case EtapeFilArianeEnum.Fin:
                    // Change pour la page Generation.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Generation;
                    break;
            }
        }
        #endregion

        #region SuivantCommand

        /// <summary>
        /// Obtient la commande SuivantCommand.
        /// </summary>
        public ViewCommand SuivantCommand
        {
            get { return base.GetValue<ViewCommand>(SuivantCommandProperty); }
        }
        
        /// <summary>
        /// Moves one step forward. Fin has no case, so on the last step the step stays where it is.
        /// </summary>
        private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // Set before the switch, so the flag becomes true even when the step does not change,
            // for example on Fin.
            e.EntityView.EstBoutonSuivantUtilise = true;
            switch (e.EntityView.EtapeFilAriane)
            {
                case EtapeFilArianeEnum.DonneesEdition:
                    // Change pour la page IntracommunautaireTVA.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.IntracommunautaireTVA;
                    break;
                case EtapeFilArianeEnum.IntracommunautaireTVA:
                    // Change pour la page CessionBien.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.CessionBien;
                    break;
                case EtapeFilArianeEnum.CessionBien:
                    // Change pour la page CessionService.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.CessionService;
                    break;
                case EtapeFilArianeEnum.CessionService:
                    // Change pour la page Facturation.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Facturation;
                    break;
                case EtapeFilArianeEnum.Facturation:
                    // Change pour la page Reglement.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Reglement;
                    break;
                case EtapeFilArianeEnum.Reglement:
                    // Change pour la page Generation.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Generation;
                    break;
                case EtapeFilArianeEnum.Generation:
                    // Change pour la page Fin.
                    e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Fin;
                    break;
            }
        }
        #endregion

        #region TerminerCommand

        /// <summary>
        /// Obtient la commande TerminerCommand.
        /// </summary>
        public ViewCommand TerminerCommand
        {
            get { return base.GetValue<ViewCommand>(TerminerCommandProperty); }
        }

        /// <summary>
        /// Generates the documents, but only once a destination folder is set. Otherwise it only
        /// shows a message and leaves the form open.
        /// </summary>
        private static void TerminerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            if (e.EntityView.UpdatingEntity.CurrentItem.ParamsDocItalie.RepertoireDestination.IsEmpty())
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.MessageSiAucunRepertoireDestination"), MessageBoxButton.OK);
            }
            else
            {
                Wait.ShowWaitStatus();
                // The working date of the current dossier chooses the generator: before the fixed
                // cutoff date in this line it calls GenererDocumentV12, and on or after it,
                // GenererDocument.
                if (DateTime.Compare(InfosDossierUIContext.DefaultContext.DateTravail, new DateTime(2021, 01, 01)) < 0)
                {
                    e.EntityView.GenererDocumentV12(e.EntityView.UpdatingEntity.CurrentItem.ParamsDocItalie);
                }
                else
                {
                    e.EntityView.GenererDocument(e.EntityView.UpdatingEntity.CurrentItem.ParamsDocItalie);
                }


                // The completion message appears after either generator returns, even if
                // generation recorded violations.
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.GenerationDocumentsTerminee"), MessageBoxButton.OK);
                // The form closes only when no Incoherency-level violation is present; otherwise
                // it stays open so the problems can be seen.
                if (!e.EntityView.HasViolation(BusinessViolationLevel.Incoherency))
                {
                    BaseCommands.CloseActiveFormCommand.Execute(null);
                }
            }
        }
        #endregion

        #region CommencerCommand

        /// <summary>
        /// Obtient la commande CommencerCommand.
        /// </summary>
        public ViewCommand CommencerCommand
        {
            get { return base.GetValue<ViewCommand>(CommencerCommandProperty); }
        }

        /// <summary>
        /// Starts the wizard at its first step and switches the view into wizard mode.
        /// </summary>
        private static void CommencerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.DonneesEdition;
            e.EntityView.EstSurFilAriane = true;
        }
        #endregion

        #region AccederListeDocumentCommand
        /// <summary>
        /// Obtient la commande AccederListeDocumentCommand.
        /// </summary>
        public ViewCommand AccederListeDocumentCommand
        {
            get { return base.GetValue<ViewCommand>(AccederListeDocumentCommandProperty); }
        }

        /// <summary>
        /// Skips the earlier steps and jumps straight to Generation.
        /// </summary>
        private static void AccederListeDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamsDocItalieModule> e)
        {
            // The VAT column visibility and the VAT parameter list are rebuilt first, because the
            // steps that would normally prepare them are skipped.
            e.EntityView.CurrentItem.ParamsDocItalie.MettreAJourVisibiliteColonneSocieteTVA();
            e.EntityView.InitialiserListeParamDocItalieTVA(e.EntityView.ListeParamDocItalieTVAEnBase, e.EntityView.CurrentItem.ParamsDocItalie.Entity.ListeParamDocItalieSociete);
            e.EntityView.EstSurFilAriane = true;
            e.EntityView.DoitAccederDocument = true;
            e.EntityView.EtapeFilAriane = EtapeFilArianeEnum.Generation;
        }
        #endregion

        #region SauvegarderCommand

        /// <summary>
        /// Obtient la commande SauvegarderCommand.
        /// </summary>
        public ViewCommand SauvegarderCommand
        {
            get { return base.GetValue<ViewCommand>(SauvegarderCommandProperty); }
        }
        #endregion
        #endregion

        #region private methods
        /// <summary>
        /// Sends the writer one VAT entry per VAT code of the document, with rebates deducted, and
        /// sets the split-payment flag. A VAT code with no matching ParamDocItalieTVA adds a
        /// DocAvecTvaAchat error to br.
        /// </summary>
        private void AffecterTVAADocItalieWriter(DocItalieWriterV12 writer,
            DocumentBase document,
            Cache<EntityKey, ParamDocItalieTVA> cacheParamTva,
            ParamsDocItalie parametres,
            BusinessResult br)
        {
            // Only the first port line whose product sale unit code equals the PortPlein data
            // value is counted with the lines; other ports are ignored.
            DocumentDetailBase port = document.Ports.FirstOrDefault(x =>
                string.Equals(x.Produit.UniteVenteCode, ExpeditionCst.TypePortEnum.PortPlein.GetDataValue(), StringComparison.Ordinal));

            // The service's VAT breakdown is the base; codes used by lines but missing from it are
            // added as zero-amount entries below.
            List<DocumentTVA> listeTVA = DocumentInteropServiceProxy.Instance.DonnerListeDocumentTVA(document.Id);

            List<DocumentDetailBase> tousDetails = new List<DocumentDetailBase>();
            tousDetails.AddRange(document.Lignes);
            if (port != null)
            {
                tousDetails.Add(port);
            }

            foreach (DocumentDetailBase detail in tousDetails)
            {
                string codeTVA = detail.DocumentDetailSynthese.CodeTVA;
                // Blank codes, and codes already in the list, are skipped, so each code is added
                // at most once even if many lines share it.
                if (!StringHelperGc.IsNullOrEmptyWithTrim(codeTVA) && !listeTVA.Exists(x => string.Equals(x.CodeTVA, codeTVA, StringComparison.Ordinal)))
                {
                    // The rate comes from the first rate value of that VAT code for the document's
                    // company and fiscal year; an empty rate list makes First throw.
                    TaxeValeurAjoutee tva = this.DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, codeTVA);

                    listeTVA.Add(new DocumentTVA()
                    {
                        CodeTVA = codeTVA,
                        MtHT = 0,
                        MtTVA = 0,
                        Taux = tva.Identification.ListeValeurTauxTVA.First().Taux.Value
                    });
                }
            }

            // The writer is flagged as split payment as soon as one SplitPaiement-type parameter
            // matches a code in the list. This match ignores case, unlike the ordinal matches
            // elsewhere in the method.
            if (!parametres.ListParamDocItalieTVA.IsNullOrEmpty() && !listeTVA.IsNullOrEmpty())
            {
                List<ParamDocItalieTVA> listeParamTvaSplitPaiement
                    = parametres.ListParamDocItalieTVA.Where(x => x.TypeEligibiliteTVA == ITATypeEligibiliteTVAEnum.SplitPaiement).ToList();
                foreach (ParamDocItalieTVA paramTva in listeParamTvaSplitPaiement)
                {
                    if (!listeTVA.Where(x => string.Equals(x.CodeTVA, paramTva.CodeTVA, StringComparison.OrdinalIgnoreCase)).IsNullOrEmpty())
                    {
                        writer.EstDocumentSplitPaiement = true;
                        break;
                    }
                }
            }

            // Every code, including the zero-amount ones added above, is either sent to the writer
            // or reported as a purchase VAT error.
            foreach (DocumentTVA tva in listeTVA)
            {
                if (parametres.ListParamDocItalieTVA.Exists(x => string.Equals(x.CodeTVA, tva.CodeTVA, StringComparison.Ordinal)))
                {
                    // Only the first rebate line with the same VAT code is deducted from this VAT
                    // entry.
                    DocumentDetailBase ristourne = document.Ristournes.FirstOrDefault(x =>
                        string.Equals(x.DocumentDetailSynthese.CodeTVA, tva.CodeTVA, StringComparison.Ordinal));
                    if (ristourne != null)
                    {
                        // Example: MtHT 1000 and MtTVA 220, with a rebate of HT 100 and TTC 122,
                        // give MtHT 900 and MtTVA 220 − 22 = 198.
                        tva.MtHT = tva.MtHT - ristourne.DocumentDetailSynthese.MontantHT;
                        tva.MtTVA = tva.MtTVA - (ristourne.DocumentDetailSynthese.MontantTTC - ristourne.DocumentDetailSynthese.MontantHT);
                    }

                    // The parameter is looked up in the cache by its technical key, which is made
                    // only from SocieteId and CodeTVA.
                    writer.AjouterDocumentTva(tva, cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA()
                    {
                        SocieteId = document.SocieteId,
                        CodeTVA = tva.CodeTVA,
                    })));
                }
                else if (!br.HasViolations(BusinessErrorKindsGestionCom.ParamDocItalie.DocAvecTvaAchat))
                {
                    // The error is added only if br does not already hold a DocAvecTvaAchat
                    // violation, so a document reports it once whatever the number of unmatched
                    // codes.
                    br.Merge(AjouterErreurDocAvecTvaAchat(document.NrDocument));
                }
            }
        }

        /// <summary>
        /// Passes payment data to the writer only when the document has a payment mode and the
        /// service returns at least one due date. Otherwise the writer gets no payment information.
        /// </summary>
        private void AffecterReglementADocItalieWriter(DocItalieWriterV12 writer,
            DocumentBase document,
            Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType,
            Dictionary<string, ParamDocItalieReglement> paramReglementParCode)
        {
            if (!string.IsNullOrEmpty(document.DocumentInformation.ModeReglement))
            {
                List<ReglementEcheance> listeReglement = DocumentInteropServiceProxy.Instance.DonnerListeReglementEcheance(document.Id);

                if (!listeReglement.IsNullOrEmpty())
                {
                    // The indexer needs the document's payment mode to be a key of
                    // paramReglementParCode; a missing key throws KeyNotFoundException.
                    writer.SetParamReglement(paramReglementParCode[document.DocumentInformation.ModeReglement]);
                    writer.SetListeMontantReglement(listeReglement);

                    List<ParamDocItalieArticle> listeParam;
                    // The BIC and IBAN comments are each filled only if parameters of that comment
                    // type exist; either can be present without the other.
                    if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.BIC, out listeParam))
                    {
                        this.AlimenterBic(writer, document, listeParam);
                    }

                    if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.IBAN, out listeParam))
                    {
                        this.AlimenterIBAN(writer, document, listeParam);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the counter on the writer and completes it, but only when the writer holds a
        /// document. The returned Value says whether the next call is still the first generation,
        /// so the caller should pass it back as estPremiereGeneration.
        /// </summary>
        private BusinessResult<bool> TryGererNumeroCompteur(DocItalieWriterV12 writer,
            bool estPremiereGeneration)
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            // Starts as the input flag, so an empty writer, or an early return on error, leaves
            // the caller's state unchanged.
            br.Value = estPremiereGeneration;
            if (writer.HasDocument())
            {
                // On later generations the service supplies the next counter value, and
                // NumeroGeneration is replaced with it.
                if (!estPremiereGeneration)
                {
                    // incremente 
                    BusinessResult<int> incrementeCompteurBr = ServiceProviderHelper<IParamsDocItalieService>.Instance.DonnerCompteurIncremente();
                    br.Merge(incrementeCompteurBr);
                    // On a failed service call the method returns before SetCompteur and Complete,
                    // so the writer is left incomplete.
                    if (!CheckBusinessResult(br))
                    {
                        return br;
                    }

                    this.NumeroGeneration = incrementeCompteurBr.Value;
                }
                else
                {
                    // On the first generation the module's current NumeroGeneration is saved as it
                    // is, not incremented. Example: called with true and NumeroGeneration 5, it
                    // saves 5, writes 5 and returns false; the next call with false takes its
                    // number from DonnerCompteurIncremente.
                    BusinessResult sauvegarderCompteurBr =
                        ServiceProviderHelper<IParamsDocItalieService>.Instance.SauverCompteur(this.NumeroGeneration);
                    br.Merge(sauvegarderCompteurBr);
                    if (!CheckBusinessResult(br))
                    {
                        return br;
                    }

                    br.Value = false; // plus jamais la première génération
                }

                // setter le compteur
                writer.SetCompteur(this.NumeroGeneration);

                // completer
                writer.Complete();
            }

            return br;
        }
        
        /// <summary>
        /// Adds each Cassa Professionale tax that the service returns for the document and the
        /// given codes, each with its tax parameter and optional VAT parameter.
        /// </summary>
        private static void AffecterTaxeCPRADocItalieWriter(DocItalieWriterV12 writer,
            DocumentBase document,
            List<string> listeCode,
            Dictionary<string, ParamDocItalieTaxe> paramTaxeParCode,
            Cache<EntityKey, ParamDocItalieTVA> cacheParamTva)
        {
            List<DocumentTaxe> listTaxe = DocumentInteropServiceProxy.Instance.DonnerListeDocumentTaxe(document.Id, listeCode);
            foreach (DocumentTaxe taxe in listTaxe)
            {
                // Every code the service returns must be a key of paramTaxeParCode; the indexer
                // throws otherwise.
                ParamDocItalieTaxe paramTaxe = paramTaxeParCode[taxe.Code];
                ParamDocItalieTVA paramTva = null;
                // A tax without a VAT code is passed with a null paramTva, and no cache lookup is
                // made.
                if (!string.IsNullOrEmpty(taxe.CodeTVA))
                {
                    paramTva = cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA()
                    {
                        SocieteId = document.SocieteId,
                        CodeTVA = taxe.CodeTVA
                    }));
                }
                writer.AjouterTaxeCassaProfessionale(taxe,
                    paramTaxe,
                    paramTva);
            }
        }

        /// <summary>
        /// Builds a new result holding a single DocSansTvaLigne error, with the document number and
        /// line number as message arguments; the caller merges it.
        /// </summary>
        private static BusinessResult AjouterErreurDocSansTvaLigne(string nrDocument,
            int nrLigne)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.DocSansTvaLigne,
                BusinessErrorResGestionCom.ParamDocItalie.DocSansTvaLigne,
                nrDocument,
                nrLigne);
            return br;
        }

        /// <summary>
        /// Same error kind as the overload below, but with the line-level message resource, which
        /// also takes the line number.
        /// </summary>
        private static BusinessResult AjouterErreurDocAvecTvaAchat(string nrDocument,
            int nrLigne)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.DocAvecTvaAchat,
                BusinessErrorResGestionCom.ParamDocItalie.DocAvecTvaAchatLigne,
                nrDocument,
                nrLigne);
            return br;
        }

        /// <summary>
        /// Document-level DocAvecTvaAchat error, without a line number; AffecterTVAADocItalieWriter
        /// merges it at most once per result.
        /// </summary>
        private static BusinessResult AjouterErreurDocAvecTvaAchat(string nrDocument)
        {
            BusinessResult br = new BusinessResult();
            br.AddError(BusinessErrorKindsGestionCom.ParamDocItalie.DocAvecTvaAchat,
                BusinessErrorResGestionCom.ParamDocItalie.DocAvecTvaAchat,
                nrDocument);
            return br;
        }
        #endregion
    }
}
