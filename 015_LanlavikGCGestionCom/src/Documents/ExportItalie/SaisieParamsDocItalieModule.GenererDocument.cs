/*
 * Builds the Italian export files for the documents flagged for generation, writing them into a
 * new timestamped folder under the chosen destination. The documents are loaded and grouped by
 * company, customer and mandataire, and each group is written through one DocItalieWriter. For
 * each document, GenererDocument calls the Affecter… helpers in a fixed order to fill the writer,
 * then EnregistrerDocument saves it. One BusinessResult is shared by every step and its violations
 * are cleared per document. Most failing checks end the run, but a document whose carrier cannot
 * be set is skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.CreatioIw;
using Lanlavik.CreatioIw.Controls.Utilities;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.GC.Common.ComptaMat.UIRules;
using Lanlavik.GC.Common.Internal;
using Lanlavik.GC.Common.Internal.TaxHistoryHelper;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V16;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UIRules;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        #region Méthodes privées

        /// <summary>
        /// After the output folder exists, the list of documents saved without violation and the
        /// folder are always passed to TraitementFinalGenererDocument, whether the loop finishes or
        /// returns early. A return before the folder is created skips that final step.
        /// </summary>
        private void GenererDocument(ParamsDocItalie parametres)
        {
            var result = new BusinessResult();

            // Only parameter rows with EstAGenerer set contribute ids. The same flag is checked
            // again when the document's own parameters are matched to the writer.
            var listeDocumentId = parametres.ListeParamDocItalieDocument.Where(x => x.EstAGenerer).Select(x => x.DocumentId).ToList();

            var listeDocumentsCharge = new List<Guid>();

            BusinessResult brChargement;
            // Documents are loaded with their tiers, information, history and lines (without
            // prestation detail), and each line with its history, information and product. Later
            // steps read all of these.
            var listeDocument = InstanceFor<DocumentUIService>().ChargerListeDocuments(listeDocumentId, DocumentChargementEnum.DocumentTiers | DocumentChargementEnum.LignesSansDetailPrestation | DocumentChargementEnum.DocumentInformation | DocumentChargementEnum.DocumentHistorique, DocumentDetailChargementEnum.Historique | DocumentDetailChargementEnum.Information | DocumentDetailChargementEnum.Produit, out brChargement);
            result.Merge(brChargement);

            // A loading failure ends the method before the folder is created, so the final
            // processing in the finally block does not run.
            if (!CheckBusinessResult(result))
            {
                return;
            }

            // This is a left join: a document with no mandataire parameter gets Guid.Empty and
            // shares a group with the other such documents of the same company and customer.
            // Example: A and B have the same company and customer, and only A has mandataire M.
            // That gives two groups, (company, customer, M) with A and (company, customer, Empty)
            // with B. If a document has several mandataire rows, only the first is used.
            var groupByMandateaireGroup = from document in listeDocument
                                          join mandataire in parametres.ListeParamDocItalieMandataire
                                              on document.Id equals mandataire.DocumentId into mandataires
                                          select new {
                                              document,
                                              paramMandataire = mandataires.FirstOrDefault()
                                          } into g
                                          group g by new {
                                              g.document.SocieteId,
                                              g.document.DocumentTiers.TiersId,
                                              Mandataireid = g.paramMandataire != null ? g.paramMandataire.MandataireId : Guid.Empty
                                          };

            var dicParamArticleParType = parametres.ListeParamDocItalieArticle.GroupBy(p => p.TypeCommentaire).ToDictionary(g => g.Key, g => g.ToList());

            // For each tax type this keeps the codes to request from the document and a lookup
            // from code to its parameter. Codes must be unique within one type, or ToDictionary
            // throws.
            var dicParamTaxeParType = parametres.ListeParamDocItalieTaxe.GroupBy(p => p.TypeTaxe).ToDictionary(g => g.Key, g => new {
                ParamTaxeParCode = g.ToDictionary(p => p.CodeTaxe),
                ListeCode = g.Select(p => p.CodeTaxe)
                            .ToList()
            });

            BusinessResult brTransporteur;
            // The carriers are requested once, for the distinct non-empty carrier ids of all
            // documents. Only the BusinessResult is examined here, and a failure ends the method
            // before any file exists.
            InstanceFor<TiersDataProvider>().TransporteurExpeditionUIService.ChargerListeTransporteurExpeditionParIdSuivantInfos(
                listeDocument
                .Select(d => d.DocumentTiers.TransporteurId)
                .Where(id => !GuidHelper.IsNullOrEmpty(id))
                .Select(id => id.Value)
                .Distinct()
                .ToList(),
                TiersCst.TransporteurChargementEnum.TransporteurGeneral, out brTransporteur);

            if (!CheckBusinessResult(brTransporteur))
            {
                return;
            }

            // Delivery tiers are loaded for every line of every document before any grouping. The
            // result is merged and checked here, before any document is processed.
            var brTiersLivraison = ChargerListeTiersLivraison(
                                listeDocument
                                    .SelectMany(x => x.Lignes.Select(y => y.DocumentDetailInformation.TiersLivreId)));
            result.Merge(brTiersLivraison);

            if (!CheckBusinessResult(result))
            {
                return;
            }

            // TVA parameters are keyed by EntityKey and shared by the CPR, lines and TVA steps of
            // every document.
            var cacheParamTva = new Cache<EntityKey, ParamDocItalieTVA>();
            parametres.ListParamDocItalieTVA.ForEach(p => cacheParamTva.Add(p));

            // There is one entry per payment mode code; a duplicate code makes ToDictionary throw.
            var dicParamReglement = parametres.ListeParamDocItalieReglement.ToDictionary(p => p.CodeModeReglement);

            //Regroupement des informations d'exploitations Italique (correspond aux ParamDocItalieSociete que l'utilsateur a saisit)
            var dicParamSocieteParSociete = parametres.ListeParamDocItalieSociete.Where(paramDocItalieSociete => !GuidHelper.IsNullOrEmpty(paramDocItalieSociete.ClientId)).ToDictionary(k => k.Id);

            // The folder name has second precision. Two runs in the same second use the same
            // folder, since CreateDirectory does nothing when the folder already exists.
            var nomRepertoire = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.CurrentCulture);
            var repertoireDestination = Path.Combine(parametres.RepertoireDestination, nomRepertoire);
            Directory.CreateDirectory(repertoireDestination);

            // The counter flag starts true. After each group it is replaced by the value
            // TryGererNumeroCompteur returns, so each group passes its outcome to the next.
            var compteurNumeroAEnregistrer = true;
            // The try starts only after the folder exists, so every return inside the loop still
            // reaches the finally block with the ids saved so far.
            try
            {

                foreach (var regroupementDocument in groupByMandateaireGroup)
                {
                    //Calcul du code de la societe depuis l'ID
                    var societe = DonnerSociete(regroupementDocument.Key.SocieteId);

                    //Calcul du client italien
                    var brClient = InstanceFor<ClientListeUIService>().DonnerElement(regroupementDocument.Key.TiersId);
                    // A customer that cannot be loaded stops every remaining group, not just this
                    // one.
                    if (!CheckBusinessResult(brClient))
                    {
                        return;
                    }

                    // One writer per group shares the method's result, so its own violations reach
                    // the checks below. The using block disposes it when the group ends or on a
                    // return.
                    using (var writer = new DocItalieWriter(repertoireDestination, result))
                    {
                        #region SOCIETE

                        #region Récupération des informations de la société
                        //Identification de la societe du document
                        writer.SocieteDocument = societe;

                        //Identification des informations italique de la société
                        writer.ParamSociete = parametres.ListeParamDocItalieSociete.FirstOrDefault(x => GuidHelper.IsEqual(x.SocieteId, societe.Id));
                        #endregion

                        #endregion

                        #region CLIENT

                        #region Récupération des informations du client
                        //Identification du client du document
                        writer.ClientDocument = brClient.Value;

                        //Identification des informations italique du client
                        writer.ParamClient = parametres.ListeParamDocItalieClient
                                                .FirstOrDefault(x => GuidHelper.IsEqual(x.TiersId, brClient.Value.Id));
                        #endregion

                        #endregion

                        // Each item pairs a document with its first mandataire parameter, or null,
                        // from the join above.
                        foreach (var documentMandataire in regroupementDocument)
                        {
                            // Violations are cleared so each document's checks see only its own
                            // problems. Without this, one rejected document would keep every later
                            // one out of the saved list.
                            result.Violations.Clear();

                            #region MANDATAIRE

                            #region Récupération des informations du Mandataire

                            // This is called for every document, including those without a
                            // mandataire, so the writer's mandataire properties are reset each
                            // time.
                            AffecterInformationsMandataireADocItalieWrite(writer, documentMandataire.paramMandataire, dicParamSocieteParSociete);

                            #endregion

                            #endregion

                            #region DOCUMENT

                            //Identification du document
                            writer.SetDocument(documentMandataire.document);

                            #region Affectation des Informations Italiennes du document
                            // The same EstAGenerer filter used to pick the documents is applied
                            // here, so every loaded document finds its parameter row.
                            writer.SetParamDocument(parametres.ListeParamDocItalieDocument.FirstOrDefault(p =>
                                                                                                            p.EstAGenerer && GuidHelper.IsEqual(p.DocumentId, documentMandataire.document.Id)));
                            #endregion

                            #region AFFECTATION DONS LES COMMENTAIRES (ARTICLE ET ACOMPTE NON TVA)
                            result.Merge(AffecterCommentairesADocItalieWriter(writer, documentMandataire.document, dicParamArticleParType));
                            if (!CheckBusinessResult(result))
                            {
                                return;
                            }
                            #endregion

                            #region AFFECTATIONS DONNEES DU DOC ITALIQUE A DOC ITALIQUE WRITER
                            // The customer is fixed for the whole group, but it is applied again
                            // for each document after the writer has been given that document.
                            AffecterParamClientADocItalieWriter(writer, parametres, brClient.Value);
                            #endregion

                            #region Affectation Gln fournisseur et livraison du document
                            result.Merge(AffecterGLNSocieteEtLivraisonADocItalieWriter(writer, documentMandataire.document));
                            if (!CheckBusinessResult(result))
                            {
                                return;
                            }
                            #endregion

                            #region TAXES DU DOCUMENT

                            // The six withholding tax types follow one pattern. The document's
                            // taxes are requested only for the codes configured under the type,
                            // each returned code finds its parameter in ParamTaxeParCode, and the
                            // pair goes to AjouterTaxeRitenuta. A type with no configured
                            // parameters is skipped entirely.
                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.TaxaParticolare))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.TaxaParticolare].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.TaxaParticolare].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.EnasarcoPortoFranco))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoPortoFranco].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoPortoFranco].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.EnasarcoResa))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoResa].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoResa].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.EnasarcoReti))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoReti].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoReti].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.EnasarcoRPFVeritas))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoRPFVeritas].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.EnasarcoRPFVeritas].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.ContributoBenEssere))
                            {
                                var listeDocumentTaxe = DocumentInteropServiceProxy.Instance
                                    .DonnerListeDocumentTaxe(documentMandataire.document.Id, dicParamTaxeParType[ITATypeTaxeEnum.ContributoBenEssere].ListeCode);

                                foreach (var documentTaxe in listeDocumentTaxe)
                                {
                                    var paramTaxe = dicParamTaxeParType[ITATypeTaxeEnum.ContributoBenEssere].ParamTaxeParCode[documentTaxe.Code];
                                    writer.AjouterTaxeRitenuta(documentTaxe, paramTaxe);
                                }
                            }

                            // CPR taxes go through their own helper, which also needs the TVA
                            // cache, instead of AjouterTaxeRitenuta.
                            if (dicParamTaxeParType.ContainsKey(ITATypeTaxeEnum.CPR))
                            {
                                AffecterTaxeCPRADocItalieWriter(writer, documentMandataire.document, dicParamTaxeParType[ITATypeTaxeEnum.CPR].ListeCode, dicParamTaxeParType[ITATypeTaxeEnum.CPR].ParamTaxeParCode, cacheParamTva);
                            }
                            #endregion

                            #region TRANSPORTEUR

                            // A document whose carrier cannot be set skips lines, TVA, payment and
                            // saving. It is not added to the saved list, and the group carries on
                            // with the next document.
                            if (!TryAffecterTransporteurADocItalieWriter(writer, documentMandataire.document))
                            {
                                continue;
                            }
                            #endregion

                            #region LIGNES

                            // The delivery tiers loaded once before the loop are shared by the
                            // lines of every document.
                            result.Merge(AffecterLignesDocumentsADocItalieWriter(writer, documentMandataire.document, cacheParamTva, parametres, brTiersLivraison.Value, dicParamArticleParType));
                            #endregion

                            #endregion
                            // A line error ends the whole run, and the finally block receives only
                            // the documents saved earlier.
                            if (!CheckBusinessResult(result))
                            {
                                return;
                            }

                            // Unlike the other steps, the TVA step writes its violations straight
                            // into the shared result instead of returning one.
                            AffecterTVAADocItalieWriter(writer, documentMandataire.document, cacheParamTva, parametres, result);

                            AffecterReglementADocItalieWriter(writer, documentMandataire.document, dicParamArticleParType, dicParamReglement);

                            // The document is saved even when the TVA or payment steps added
                            // violations. Its id is added to the list only if the result is still
                            // clean after the save.
                            writer.EnregistrerDocument();
                            if (CheckBusinessResult(result))
                            {
                                listeDocumentsCharge.Add(documentMandataire.document.Id);
                            }
                        }

                        // The counter is handled once per group, after all its documents, using
                        // the flag left by the previous group.
                        var brEnregistrement = TryGererNumeroCompteur(writer, compteurNumeroAEnregistrer);

                        if (!CheckBusinessResult(brEnregistrement))
                        {
                            return;
                        }

                        compteurNumeroAEnregistrer = brEnregistrement.Value;
                    }
                }

            }
            finally
            {
                // This runs on normal completion, on every early return inside the try and on
                // exceptions.
                TraitementFinalGenererDocument(parametres, listeDocumentsCharge, repertoireDestination);
            }
        }

        /// <summary>
        /// The writer's three mandataire properties are set from the document's mandataire
        /// parameter. With no parameter all three become null. With a parameter but no matching
        /// company parameter, only ParamMandataire is set.
        /// </summary>
        void AffecterInformationsMandataireADocItalieWrite(DocItalieWriter writer, ParamDocItalieMandataire paramMandataire,
                                                           Dictionary<Guid, ParamDocItalieSociete> paramSocieteMandataires)
        {
            ClientListe clientMandataire = null;
            ParamDocItalieSociete paramSociete = null;
            if (paramMandataire != null)
            {
                ParamDocItalieSociete paramSocieteMandataire;
                // The dictionary is keyed by ParamDocItalieSociete.Id, so a mandataire is matched
                // to the company parameter whose Id equals MandataireId.
                paramSocieteMandataires.TryGetValue(paramMandataire.MandataireId, out paramSocieteMandataire);
                if (paramSocieteMandataire != null)
                {
                    var brClient = InstanceFor<ClientListeUIService>().DonnerElement(paramSocieteMandataire.ClientId.Value);
                    // If the mandataire's client cannot be loaded, ClientMandataire stays null
                    // while ParamSocieteMandataire is still set. The failure is only shown through
                    // CheckBusinessResult and is not returned to the caller.
                    if (CheckBusinessResult(brClient))
                    {
                        clientMandataire = brClient.Value;
                    }

                    paramSociete = paramSocieteMandataire;
                }
            }

            // All three properties are assigned on every call, so values from the previous
            // document in the same writer never carry over.
            writer.ClientMandataire = clientMandataire;

            writer.ParamSocieteMandataire = paramSociete;

            writer.ParamMandataire = paramMandataire;
        }

        /// <summary>
        /// Origin delivery references come first, then the BOLLO, CIG and non-TVA deposit comments
        /// chosen by comment type. A CIG failure returns at once and skips the deposit step.
        /// </summary>
        BusinessResult AffecterCommentairesADocItalieWriter(DocItalieWriter writer, DocumentBase document, Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType)
        {
            var result = new BusinessResult();

            // This is the stored value of the delivery document type, compared below with each
            // line's origin document type.
            var sTypeDocumentLivraison = EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.Livraison);
            // The filter selects the Italian comment products, including products not managed in
            // stock, after the default filter values are applied.
            var p = new ProduitListeFilter{ AfficherProduitsNonGereStock = true };
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(p);
            p.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Commentaires_Italie;

            BusinessResult brCommentaire;
            var listeCommentaires = ServiceProviderHelper<IStockService>.Instance
                .ChargerListeProduit(p, out brCommentaire);
            result.Merge(brCommentaire);

            // If the comment products cannot be loaded, no origin deliveries are added. The
            // reference and deposit steps still run, and the returned result carries the failure.
            if (CheckBusinessResult(result))
            {
                // Comment product lines are excluded. The rest are grouped by delivery date,
                // origin document number and origin type, and only groups whose origin type is a
                // delivery are kept, ignoring case.
                var lignesRegroupees = from docDetail in document.Lignes
                                       where listeCommentaires.FirstOrDefault(y => GuidHelper.IsEqual(y.Id, docDetail.Produit.ProduitId)) == null
                                       group docDetail by new
                                       {
                                           docDetail.DtLivraison,
                                           docDetail.DocumentDetailHistorique.OrigineNrDoc,
                                           docDetail.DocumentDetailHistorique.OrigineTypeDoc
                                       }
                                       into g
                                       where string.Equals(g.Key.OrigineTypeDoc, sTypeDocumentLivraison, StringComparison.OrdinalIgnoreCase)
                                       select g;

                foreach (var ligne in lignesRegroupees)
                {
                    writer.AjouterLivraisonOrigine(ligne.Key.OrigineNrDoc, ligne.Key.DtLivraison,
                                                   lignesRegroupees.Count() > 1 ? ligne.Select(x => x.NrLigne.ToString(CultureInfo.CurrentCulture)).ToArray() : new string[0]);
                }
            }

            #region REFERENCES

            List<ParamDocItalieArticle> listeParamCommentaire;
            // The BOLLO step returns no result, so it cannot stop the export.
            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.InformazioniBOLLO, out listeParamCommentaire))
            {
                AlimenterCommentaireBOLLO(writer, document, listeParamCommentaire);
            }

            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.CIG, out listeParamCommentaire))
            {
                // A CIG error returns before the deposit comment is added.
                result.Merge(AlimenterCommentaireCIG(writer, document, listeParamCommentaire));
                if (!CheckBusinessResult(result))
                {
                    return result;
                }
            }
            #endregion

            #region ACCOMPTE NON TVA

            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.DocumentComection, out listeParamCommentaire))
            {
                // A deposit error is only merged and returned; the caller's check decides whether
                // to stop.
                result.Merge(AlimenterCommentaireAcconto(writer, document, listeParamCommentaire));
            }
            #endregion

            return result;
        }

        #endregion
    }
}
