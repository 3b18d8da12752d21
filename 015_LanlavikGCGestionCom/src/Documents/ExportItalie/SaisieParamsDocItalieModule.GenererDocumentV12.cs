/*
 * Exports the selected commercial documents to files through DocItalieWriterV12, in a new
 * timestamped subfolder of the chosen destination directory. The main method loads the flagged
 * documents and pairs each with its mandataire parameter. It then groups them by company, customer
 * and mandataire, builds lookup tables from the parameters, and fills one writer per group,
 * document by document, through the Affecter… helpers. A single BusinessResult collects violations
 * across the run and is cleared before each document. The premierFichierGenere flag is passed from
 * one group's counter handling to the next. The remaining helpers add CIG, advance-invoice and
 * stamp-duty data, plus company and delivery GLN codes, to the writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.Parametres;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Documents.SR;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Le Module de UIItem de la saisie des parametres
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, ParamsDocItalieUIView>
    {

        /// <summary>
        /// Any failed check returns at once. A return before the try block skips final processing,
        /// while a return inside it still triggers the finally block.
        /// </summary>
        private void GenererDocumentV12(ParamsDocItalie parametres)
        {
            var resultatPrincipal = new BusinessResult();
            // Only entries flagged EstAGenerer are loaded. The others in
            // ListeParamDocItalieDocument are ignored for the whole run.
            var listeDocumentGuidAGenerer = parametres.ListeParamDocItalieDocument.Where(x => x.EstAGenerer).Select(x => x.DocumentId).ToList();
            var listeGuidDocumentExporte = new List<Guid>();

            BusinessResult result;
            // The later steps read DocumentTiers, and Lignes with their DocumentDetailInformation
            // and DocumentDetailSynthese. All of these are among the parts requested here.
            var listeDocument = InstanceFor<DocumentUIService>().ChargerListeDocuments(listeDocumentGuidAGenerer,
                                                                DocumentChargementEnum.Principal | DocumentChargementEnum.CiviliteTiers | DocumentChargementEnum.AdresseTiers | DocumentChargementEnum.Personne | DocumentChargementEnum.AdresseLivraison | DocumentChargementEnum.ModeReglement | DocumentChargementEnum.CompteBancaire | DocumentChargementEnum.BanqueCompteBancaire | DocumentChargementEnum.DocumentDetailEntities,
                                                                DocumentDetailChargementEnum.DocumentDetailInformation | DocumentDetailChargementEnum.DocumentDetailEntities | DocumentDetailChargementEnum.DocumentDetailSynthese,
                                                                out result);

            resultatPrincipal.Merge(result);

            if (!CheckBusinessResult(resultatPrincipal))
            {
                return;
            }

            // The group join works as a left outer join. A document with no mandataire parameter
            // gets a null paramMandataire, and when several match, only the first is kept.
            var documentAvecMandataire = from document in listeDocument
                                         join mandataires in parametres.ListeParamDocItalieMandataire
                                            on document.Id equals mandataires.DocumentId
                                            into joinDocumentMandataires
                                         select new { document, paramMandataire = joinDocumentMandataires.FirstOrDefault() };

            // For example, two documents of the same company and customer, one with mandataire M
            // and one without, form two groups: one keyed by M and one by Guid.Empty. Each group
            // gets its own writer.
            var groupeParSocieteTiers = from j in documentAvecMandataire
                                        group j by new { j.document.SocieteId, j.document.DocumentTiers.TiersId, MandataireId = j.paramMandataire == null ? Guid.Empty : j.paramMandataire.MandataireId };

            // Maps each comment type to its article parameters. The comment and payment helpers
            // pick their list from it by type.
            var dictionnaireTypeTypeCommentaire = parametres.ListeParamDocItalieArticle.GroupBy(p => p.TypeCommentaire).ToDictionary(g => g.Key, g => g.ToList());

            // For each tax type this holds a lookup by tax code and the list of codes used to
            // query the document's taxes. Two parameters of the same type with the same code make
            // the inner ToDictionary throw.
            var dictionnaireParametresTaxes = parametres.ListeParamDocItalieTaxe
                                               .GroupBy(p => p.TypeTaxe)
                                               .ToDictionary(g => g.Key, g => new { ParamTaxeParCode = g.ToDictionary(p => p.CodeTaxe), ListeCode = g.Select(p => p.CodeTaxe).ToList() });

            BusinessResult resultTransporteurs;
            // The distinct, non-empty carrier ids of all loaded documents are requested in one
            // call. A failed load stops the run before any folder is created.
            InstanceFor<TiersDataProvider>().TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(
                listeDocument
                    .Select(d => d.DocumentTiers.TransporteurId)
                    .Where(id => !GuidHelper.IsNullOrEmpty(id))
                    .Select(id => id.Value).Distinct().ToList(),
                TiersCst.TransporteurChargementEnum.AvecEntiteTiersAdresse | TiersCst.TransporteurChargementEnum.AvecCiviliteFox | TiersCst.TransporteurChargementEnum.Codes,
                out resultTransporteurs);

            if (!CheckBusinessResult(resultTransporteurs))
            {
                return;
            }

            // Delivery customer ids are taken from every line of every document. The loaded value
            // is later passed to the line helper.
            var resultatListeTiersLivraison = ChargerListeTiersLivraison(
                                listeDocument.SelectMany(
                                    x => x.Lignes.Select(
                                        y => y.DocumentDetailInformation.TiersLivreId)));

            // The delivery customer result is merged and checked here, before the loop clears the
            // violations.
            resultatPrincipal.Merge(resultatListeTiersLivraison);

            if (!CheckBusinessResult(resultatPrincipal))
            {
                return;
            }

            // The VAT parameters are shared by the CPR tax helper, the line helper and the VAT
            // helper for every document.
            var cacheParamTva = new Cache<EntityKey, ParamDocItalieTVA>();
            parametres.ListParamDocItalieTVA.ForEach(p => cacheParamTva.Add(p));

            // The map is keyed by payment method code, so two parameters with the same code make
            // ToDictionary throw.
            var dictionnaireParamReglement = parametres.ListeParamDocItalieReglement.ToDictionary(p => p.CodeModeReglement);

            // Only company parameters with a non-empty ClientId are kept, keyed by their own Id.
            // The mandataire helper reads this map.
            var dictionnaireParamSocieteParSocieteId = parametres.ListeParamDocItalieSociete.Where(paramDocItalieSociete => !GuidHelper.IsNullOrEmpty(paramDocItalieSociete.ClientId)).ToDictionary(k => k.Id);

            var dateDepartGeneration = DateTime.Now;

            // The folder name is a fourteen-digit timestamp running from year to seconds. Two runs
            // started in the same second therefore share a folder.
            var nomDossierDocumentsGeneres = dateDepartGeneration.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);

            var cheminDossierDocumentsGeneres = System.IO.Path.Combine(parametres.RepertoireDestination, nomDossierDocumentsGeneres);
            // The folder is created before the try block, so a failure in the loading steps above
            // leaves nothing on disk.
            System.IO.Directory.CreateDirectory(cheminDossierDocumentsGeneres);

            // The flag starts true and is replaced after each group by the value returned from
            // TryGererNumeroCompteur.
            var premierFichierGenere = true;

            // Whether the loop ends normally, by return or by exception, final processing runs
            // with the ids exported so far.
            try
            {
                foreach (var groupe in groupeParSocieteTiers)
                {
                    // The company and customer are loaded once per group, not per document. A
                    // failed customer load ends the whole run.
                    var societeDocument = DonnerSociete(groupe.Key.SocieteId);

                    var resultatClientDocument = InstanceFor<ClientListeUIService>().DonnerElement(groupe.Key.TiersId);
                    if (!CheckBusinessResult(resultatClientDocument))
                    {
                        return;
                    }

                    // The writer is built over resultatPrincipal, so problems it records are seen
                    // by the following CheckBusinessResult calls. It is disposed at the end of
                    // each group.
                    using (DocItalieWriterV12 writer = new DocItalieWriterV12(cheminDossierDocumentsGeneres, resultatPrincipal))
                    {
                        writer.SocieteDocument = societeDocument;
                        // Both lookups give null when no parameter matches the company or the
                        // customer.
                        writer.ParamSociete = parametres.ListeParamDocItalieSociete.FirstOrDefault(x => x.SocieteId.IsEqual(societeDocument.Id));

                        writer.ClientDocument = resultatClientDocument.Value;
                        writer.ParamClient = parametres.ListeParamDocItalieClient.FirstOrDefault(x => x.TiersId.IsEqual(resultatClientDocument.Value.Id));

                        BusinessResult<bool> resultatGestionCompteur = null;
                        foreach (var documentMandataire in groupe)
                        {
                            // Clearing the violations here keeps a violation from the previous
                            // document from blocking this one. That matters because violations
                            // found after EnregistrerDocument do not stop the loop.
                            resultatPrincipal.Violations.Clear();

                            // Mandataire data is set before SetDocument. The writer stays the same
                            // across the group, so every document's values are set again here.
                            AffecterInformationsMandataireADocItalieWrite(writer, documentMandataire.paramMandataire, dictionnaireParamSocieteParSocieteId);

                            writer.SetDocument(documentMandataire.document);
                            writer.SetParamDocument(parametres.ListeParamDocItalieDocument.FirstOrDefault(x => x.DocumentId == documentMandataire.document.Id));

                            resultatPrincipal.Merge(AffecterCommentairesADocItalieWriter(writer, documentMandataire.document, dictionnaireTypeTypeCommentaire));

                            if (!CheckBusinessResult(resultatPrincipal))
                            {
                                return;
                            }

                            AffecterParamClientADocItalieWriter(writer, parametres, resultatClientDocument.Value);

                            resultatPrincipal.Merge(AffecterGLNSocieteEtLivraisonADocItalieWriter(writer, documentMandataire.document));

                            if (!CheckBusinessResult(resultatPrincipal))
                            {
                                return;
                            }

                            // Only the first document tax whose code belongs to this type is used.
                            // Its parameter is found by the same code.
                            if (dictionnaireParametresTaxes.ContainsKey(ITATypeTaxeEnum.EmessaRestituzioneImpostaOutel))
                            {
                                var listeTaxesEmission = Lanlavik.GC.GestionCom.Interop.DocumentInteropServiceProxy.Instance.DonnerListeDocumentTaxe(documentMandataire.document.Id, dictionnaireParametresTaxes[ITATypeTaxeEnum.EmessaRestituzioneImpostaOutel].ListeCode);

                                var taxeEmission = listeTaxesEmission.FirstOrDefault();
                                if (taxeEmission != null)
                                {
                                    writer.SetTaxeRitenuta(taxeEmission);
                                    writer.SetParamTaxeRitenuta(dictionnaireParametresTaxes[ITATypeTaxeEnum.EmessaRestituzioneImpostaOutel].ParamTaxeParCode[taxeEmission.Code]);
                                }
                            }

                            // This block calls the same setters as the block above. When both tax
                            // types yield a tax for a document, these calls come last.
                            if (dictionnaireParametresTaxes.ContainsKey(ITATypeTaxeEnum.ContributoIntegrativoOutel))
                            {
                                var listeTaxesEmission = Lanlavik.GC.GestionCom.Interop.DocumentInteropServiceProxy.Instance.DonnerListeDocumentTaxe(documentMandataire.document.Id, dictionnaireParametresTaxes[ITATypeTaxeEnum.ContributoIntegrativoOutel].ListeCode);

                                var taxeEmission = listeTaxesEmission.FirstOrDefault();
                                if (taxeEmission != null)
                                {
                                    writer.SetTaxeRitenuta(taxeEmission);
                                    writer.SetParamTaxeRitenuta(dictionnaireParametresTaxes[ITATypeTaxeEnum.ContributoIntegrativoOutel].ParamTaxeParCode[taxeEmission.Code]);
                                }
                            }

                            // CPR taxes go through a helper that receives the full code list, the
                            // parameters by code, and the VAT cache.
                            if (dictionnaireParametresTaxes.ContainsKey(ITATypeTaxeEnum.ContributoAutriTasseOutel))
                            {
                                AffecterTaxeCPRADocItalieWriter(writer, documentMandataire.document, dictionnaireParametresTaxes[ITATypeTaxeEnum.ContributoAutriTasseOutel].ListeCode, dictionnaireParametresTaxes[ITATypeTaxeEnum.ContributoAutriTasseOutel].ParamTaxeParCode, cacheParamTva);
                            }

                            // When the carrier helper returns false, the document is skipped
                            // silently. It is not written, not counted as exported, and no
                            // violation is added.
                            if (TryAffecterTransporteurADocItalieWriter(writer, documentMandataire.document))
                            {
                                resultatPrincipal.Merge(AffecterLignesDocumentsADocItalieWriter(writer, documentMandataire.document, cacheParamTva, parametres, resultatListeTiersLivraison.Value, dictionnaireTypeTypeCommentaire));

                                if (!CheckBusinessResult(resultatPrincipal))
                                {
                                    return;
                                }

                                // The VAT helper writes into resultatPrincipal directly instead of
                                // returning a result. Its violations are only checked after the
                                // document is saved.
                                AffecterTVAADocItalieWriter(writer, documentMandataire.document, cacheParamTva, parametres, resultatPrincipal);

                                AffecterReglementADocItalieWriter(writer, documentMandataire.document,
                                    dictionnaireTypeTypeCommentaire, dictionnaireParamReglement);

                                // The document is saved even if the VAT or payment helpers added
                                // violations.
                                writer.EnregistrerDocument();

                                // A document counts as exported only when no violation remains
                                // after saving. A failure here does not stop the loop; the next
                                // document clears it.
                                if (CheckBusinessResult(resultatPrincipal))
                                {
                                    listeGuidDocumentExporte.Add(documentMandataire.document.Id);
                                }
                            }
                        }

                        // The counter is handled once per group, after all its documents. It
                        // receives whether this is the first file generated in the run.
                        resultatGestionCompteur = TryGererNumeroCompteur(writer, premierFichierGenere);

                        if (!CheckBusinessResult(resultatGestionCompteur))
                        {
                            return;
                        }

                        premierFichierGenere = resultatGestionCompteur.Value;
                    }
                }
            }
            finally
            {
                // Final processing receives the ids of the documents exported without violations
                // and the folder they were written to.
                TraitementFinalGenererDocument(parametres, listeGuidDocumentExporte, cheminDossierDocumentsGeneres);
            }
        }

        /// <summary>
        /// Each line whose product matches a parameter article adds its long designation as a CIG
        /// comment. A line matching two parameters is added twice.
        /// </summary>
        private BusinessResult AlimenterCommentaireCIG(DocItalieWriterV12 writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            var result = new BusinessResult();

            var listeCommentaireCIG = from docDetail in document.Lignes
                                      join paramCommentaire in listeParamCommentaire
                                          on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                                      select new { docDetail.DocumentDetailSynthese.MontantHT, docDetail.DocumentDetailInformation.DesignationLongueLigne, paramCommentaire.ArticleId };

            foreach (var commentaireCIG in listeCommentaireCIG)
            {
                // The article is loaded and its result merged. On the first failure the loop
                // stops, and any comments already added stay on the writer.
                var resultatArticle = InstanceFor<ArticleUIService>().DonnerElement(commentaireCIG.ArticleId);
                result.Merge(resultatArticle);

                if (!result.IsSuccess)
                {
                    break;
                }

                writer.AjouterCommentaireCIG(commentaireCIG.DesignationLongueLigne);
            }

            return result;
        }

        /// <summary>
        /// Lines are joined to the parameter articles the same way as for CIG comments. Each match
        /// writes the article code together with the line's long designation.
        /// </summary>
        private BusinessResult AlimenterCommentaireAcconto(DocItalieWriterV12 writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            var result = new BusinessResult();

            var listeCommentaireAcconto = from docDetail in document.Lignes
                                          join paramCommentaire in listeParamCommentaire
                                              on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                                          select new { docDetail.Produit.ProduitId, docDetail.DocumentDetailInformation.DesignationLongueLigne };

            foreach (var paramCommentaire in listeCommentaireAcconto)
            {

                var resultatArticle = InstanceFor<ArticleUIService>().DonnerElement(paramCommentaire.ProduitId);
                result.Merge(resultatArticle);

                if (!result.IsSuccess)
                {
                    // Breaking before the writer call ensures resultatArticle.Value is only read
                    // after a successful load.
                    break;
                }

                writer.AjouterCommentaireFattureCollate(resultatArticle.Value.Code, paramCommentaire.DesignationLongueLigne);

            }

            return result;
        }

        /// <summary>
        /// Alimenter le GLN de la société
        /// </summary>
        /// <param name="writer">Writer de la facture</param>
        /// <param name="societeId">Identifiant de la société</param>
        private BusinessResult AlimenterGlnSociete(DocItalieWriterV12 writer, Guid societeId)
        {
            BusinessResult result;
            // The company GLN is written only when the load succeeds, a parameter exists, and the
            // GLN is not blank after trimming. A successful load with no parameter returns success
            // and writes nothing.
            var paramEDISociete = InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(societeId, out result);
            if (result.IsSuccess && paramEDISociete != null && !StringHelperGc.IsNullOrEmptyWithTrim(paramEDISociete.GLN))
            {
                writer.AjouterGlnSocieteDatiRicezione(paramEDISociete.GLN);
            }
            return result;
        }

        /// <summary>
        /// Alimenter le GLN de la livraison du client
        /// </summary>
        /// <param name="writer">Writer de la facture</param>
        /// <param name="clientId">Identifiant du client</param>
        private BusinessResult AlimenterGlnLivraisonClient(DocItalieWriterV12 writer, Guid clientId)
        {
            BusinessResult result;
            // The customer's delivery GLN follows the same rule: it needs a successful load, a
            // customer, EDI data, and a non-blank GLNLivraison.
            var client = InstanceFor<ClientBaseUIService>().DonnerElement(clientId, out result);
            if (result.IsSuccess && client != null && client.EDI != null && !StringHelperGc.IsNullOrEmptyWithTrim(client.EDI.GLNLivraison))
            {
                writer.AjouterGlnClientDatiRicezione(client.EDI.GLNLivraison);
            }
            return result;
        }

        /// <summary>
        /// No service call is made here, so nothing can fail. Matching lines are taken in the order
        /// of Lignes.
        /// </summary>
        private static void AlimenterCommentaireBOLLO(DocItalieWriterV12 writer, Lanlavik.GC.GestionCom.Documents.DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            var commentaireCIG = from docDetail in document.Lignes
                                      join paramCommentaire in listeParamCommentaire
                                      on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                                      select docDetail.DocumentDetailSynthese.MontantHT;

            if (!commentaireCIG.IsEmpty())
            {
                // Only the first match counts. For example, lines priced 2.00 then 4.00 that both
                // match give a stamp amount of 2.00. With no match, the amount is not set.
                writer.SetMontantBollo(commentaireCIG.First());
            }
        }
    }
}
