/*
 * Private helpers of a partial module that fill a DocItalieWriter while a document is turned into
 * the Italian export XML. Most helpers join the document lines with a list of
 * ParamDocItalieArticle on product id, then write what the matched lines carry: CIG and Fatture
 * Collate comments, the BOLLO amount, and the BIC and IBAN values. Two other helpers read the
 * company EDI settings and the client record to write GLN values. A VAT lookup returns the rate
 * data for a code, or a zero-rate entry when the code is empty. Helpers that return a
 * BusinessResult let the caller stop on a failed read, while the BOLLO, BIC and IBAN helpers write
 * only when a value is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V16;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Actions sur les écran UI 'ParamsDocItalieUI'
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, ParamsDocItalieUIView>
    {
        #region Méthodes privées

        /// <summary>
        /// Permet de donner le TVA à partir d'un code TVA
        /// </summary>
        /// <param name="codeTVALigneDetail">code TVA ligne</param>
        /// <param name="societeIdDocument">société du document</param>
        /// <param name="exerciceDocument">exercice du document</param>
        /// <returns>TVA</returns>
        private TaxeValeurAjoutee DonnerTVA(Guid societeIdDocument, string exerciceDocument, string codeTVALigneDetail)
        {
            // Fallback result: when a code is given but the read fails or yields a null value,
            // this empty object is returned with no rate entry added.
            TaxeValeurAjoutee o_TVA = new TaxeValeurAjoutee();

            // The criteria are built before the branch, so they are computed even for an empty
            // code.
            CriteresListeTva o_CriteresListeTva = DeterminerCriteresListeTva(societeIdDocument, exerciceDocument);

            if (!codeTVALigneDetail.IsNullOrEmpty())
            {
                BusinessResult<TaxeValeurAjoutee> o_BusinessResultTva = InstanceFor<TvaBusinessDataProvider>().LireTva(codeTVALigneDetail, o_CriteresListeTva);
                if (CheckBusinessResult(o_BusinessResultTva) && o_BusinessResultTva.Value != null)
                {
                    o_TVA = o_BusinessResultTva.Value;
                }
            }
            else
            {
                // With no code, the line is treated as untaxed: one rate entry of 0 is added, so a
                // caller reading the rate list finds a 0 % rate rather than an empty list.
                o_TVA.Identification = new IdentificationTaxeValeurAjoutee();
                ValeurTauxTVA o_ValeurTauxTVA = new ValeurTauxTVA();
                o_ValeurTauxTVA.Taux = 0;
                o_TVA.Identification.ListeValeurTauxTVA.Add(o_ValeurTauxTVA);
            }

            return o_TVA;
        }

        /// <summary>
        /// Alimenter le commentaire CIG
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="document">document en cours de transformation</param>
        /// <param name="listeParamCommentaire">paramétrage commentaire Italien</param>
        private BusinessResult AlimenterCommentaireCIG(DocItalieWriter writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            var result = new BusinessResult();

            // This is an inner join, so lines whose product has no parameter entry are skipped. A
            // line is yielded once per matching entry, so an ArticleId listed twice writes that
            // line's comment twice. Order follows the document lines.
            var listCigMontantHT = from docDetail in document.Lignes
                                   join paramCommentaire in listeParamCommentaire on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                                   select new { MontantHT = docDetail.DocumentDetailSynthese.MontantHT, DesignationLongueLigne = docDetail.DocumentDetailInformation.DesignationLongueLigne, ArticleId = paramCommentaire.ArticleId };

            foreach (var cigMontantHT in listCigMontantHT)
            {
                // The article is read for each matched line.
                var articleUIService = InstanceFor<ArticleUIService>();
                var articleBusinessResult = articleUIService.DonnerElement(cigMontantHT.ArticleId);
                result.Merge(articleBusinessResult);

                // A failed read is merged into result and ends the loop before that line's comment
                // is written. Comments already written stay in the writer, and the caller receives
                // the failure.
                if (!result.IsSuccess)
                    break;

                writer.AjouterCommentaireCIG(cigMontantHT.DesignationLongueLigne);
            }

            return result;
        }

        /// <summary>
        /// Alimenter le commentaire Fatture Collate
        /// <param name="writer">writer</param>
        /// <param name="document">document en cours de transformation</param>
        /// <param name="listeParamCommentaire">paramétrage commentaire Italien</param>
        /// </summary>
        private BusinessResult AlimenterCommentaireAcconto(DocItalieWriter writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            var result = new BusinessResult();

            // Same join as for the CIG comments. ProduitId here equals the matched parameter's
            // ArticleId.
            var listCigMontantHT = from docDetail in document.Lignes
                                   join paramCommentaire in listeParamCommentaire on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId  
                                   select new { ProduitId = docDetail.Produit.ProduitId, DesignationLongueLigne = docDetail.DocumentDetailInformation.DesignationLongueLigne };

            foreach (var cigMontantHT in listCigMontantHT)
            {
                var articleUIService = InstanceFor<ArticleUIService>();
                var articleBusinessResult = articleUIService.DonnerElement(cigMontantHT.ProduitId);
                result.Merge(articleBusinessResult);

                // Stopping on failure also guarantees that articleBusinessResult.Value is only
                // dereferenced after a successful read.
                if (!result.IsSuccess)
                    break;

                // Code à mettre dans la balise Codice Articolo CodiceTipo sur la ligne des acompte
                writer.AjouterCommentaireFattureCollate(articleBusinessResult.Value.Code, cigMontantHT.DesignationLongueLigne);
            }

            return result;
        }

        /// <summary>
        /// Ajouter le GLN de la société
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="societeId">société</param>
        private BusinessResult AlimenterGlnSociete(DocItalieWriter writer, Guid societeId)
        {            
            BusinessResult result;
            // The read reports its status through result, which is returned whether or not a GLN
            // is written.
            ParamEDISociete o_ParamEDISociete = InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(societeId, out result);

            // A missing setting, or a GLN that is blank after trimming, is not an error: nothing
            // is written and result stays successful.
            if (result.IsSuccess && o_ParamEDISociete != null && !o_ParamEDISociete.GLN.IsNullOrEmptyWithTrim())
            {
                writer.AjouterGlnSocieteDatiRicezione(o_ParamEDISociete.GLN);
            }

            return result;
        }

        /// <summary>
        /// Ajouter le GLN du client
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="clientId">client</param>
        private BusinessResult AlimenterGlnLivraisonClient(DocItalieWriter writer, Guid clientId)
        {
            BusinessResult result;
            // Same pattern as the company GLN, but it takes the client's delivery GLN from its EDI
            // data.
            ClientBase o_Client = InstanceFor<ClientBaseUIService>().DonnerElement(clientId, out result);

            // EDI is checked for null separately, so a client without EDI data writes nothing and
            // does not fail.
            if (result.IsSuccess && o_Client != null && o_Client.EDI != null && !o_Client.EDI.GLNLivraison.IsNullOrEmptyWithTrim())
            {
                writer.AjouterGlnClientDatiRicezione(o_Client.EDI.GLNLivraison);
            }

            return result;
        }

        /// <summary>
        /// Alimenter dans le XML les informations de BOLLO
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="document">document</param>
        /// <param name="listeParamCommentaire">Paramétrage</param>
        private static void AlimenterCommentaireBOLLO(DocItalieWriter writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            // This is a deferred query: IsEmpty and First each enumerate the join again.
            IEnumerable<decimal> montantHT =
                        from docDetail in document.Lignes
                        join paramCommentaire in listeParamCommentaire on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                        select docDetail.DocumentDetailSynthese.MontantHT;
            // Only the first matched line's amount is used. For example, two matched lines of 2.00
            // and 3.00 give a BOLLO amount of 2.00.
            if (!montantHT.IsEmpty())
            {
                writer.SetMontantBollo(montantHT.First());
            }
        }

        /// <summary>
        /// Alimenter dans le XML les informations BIC
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="document">document</param>
        /// <param name="listeParamCommentaire">Paramétrage</param>
        private void AlimenterBic(DocItalieWriter writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            string value = string.Empty;
            // First choice is the document footer comment. The document's comment article code is
            // matched case-insensitively against the configurable comment articles, so "abc" finds
            // "ABC". The footer text is used only if that article is in the parameter list.
            if (!document.DocumentInformation.ArticleCommentaire.IsNullOrEmpty())
            {
                var commentairePied = ListeArticleCommentaireAParametrer.FirstOrDefault(c => string.Equals(c.Code, document.DocumentInformation.ArticleCommentaire, StringComparison.OrdinalIgnoreCase));
                if (commentairePied != null && !listeParamCommentaire.Where(c => c.ArticleId.IsEqual(commentairePied.Id)).IsNullOrEmpty())
                {
                    value = document.DocumentInformation.Commentaire;
                }
            }
          
            // Fallback when the footer gave nothing: use the long designation of the first
            // document line whose product is in the parameter list.
            if (value.IsNullOrEmpty())
            {
                IEnumerable<string> designationLignes =
                    from docDetail in document.Lignes
                    join paramCommentaire in listeParamCommentaire on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                    select docDetail.DocumentDetailInformation.DesignationLongueLigne;
                if (!designationLignes.IsEmpty())
                {
                    value = designationLignes.First();
                }
            }
            // When neither source yields text, SetBIC is not called.
            if (!value.IsNullOrEmpty())
            {
                writer.SetBIC(value);
            }
        }

        /// <summary>
        /// Alimenter dans le XML les informations IBAN
        /// </summary>
        /// <param name="writer">writer</param>
        /// <param name="document">document</param>
        /// <param name="listeParamCommentaire">Paramétrage</param>
        private void AlimenterIBAN(DocItalieWriter writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            string value = string.Empty;
            // The IBAN uses the same two-step choice as the BIC: the footer comment when its
            // article is configured, otherwise the first matched line's designation. The value
            // found is passed to SetIBAN.
            if (!document.DocumentInformation.ArticleCommentaire.IsNullOrEmpty())
            {
                var commentairePied = ListeArticleCommentaireAParametrer.FirstOrDefault(c => string.Equals(c.Code, document.DocumentInformation.ArticleCommentaire, StringComparison.OrdinalIgnoreCase));
                if (commentairePied != null && !listeParamCommentaire.Where(c => c.ArticleId.IsEqual(commentairePied.Id)).IsNullOrEmpty())
                {
                    value = document.DocumentInformation.Commentaire;
                }
            }

            // A footer that is configured but has an empty Commentaire also falls through to the
            // line designations.
            if (value.IsNullOrEmpty())
            {
                IEnumerable<string> designationLignes =
                    from docDetail in document.Lignes
                    join paramCommentaire in listeParamCommentaire on docDetail.Produit.ProduitId equals paramCommentaire.ArticleId
                    select docDetail.DocumentDetailInformation.DesignationLongueLigne;
                if (!designationLignes.IsEmpty())
                {
                    value = designationLignes.First();
                }
            }
            // When neither source yields text, SetIBAN is not called.
            if (!value.IsNullOrEmpty())
            {
                writer.SetIBAN(value);
            }
        }

        #endregion
    }
}
