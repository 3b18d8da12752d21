using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.V12;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.UIEntities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Class de gestion dâ€™une saisie dâ€™un paramè¨tre du document Italien ;
    /// permettant de dÃ©clencher et configurer l'Ã©cran de saisie des paramè¨tres du document
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        #region MÃ©thodes privÃ©es de construction des informations pour les documents italiens

        /// <summary>
        /// MÃ©thode privÃ©e permettant d'alimenter le document italien avec les informations du BIC ;
        /// il s'agit du fameux et ennuyeux CreditorAgent.AgentId
        /// </summary>
        /// <param name="writer">writer du document italien</param>
        /// <param name="document">document mÃ©tier (devis ou facture) avec lequel on alimente le writer</param>
        /// <param name="listeParamCommentaire">
        /// liste des commentaires identifiÃ©s comme type commentaire ColDettMod;
        /// il s'agit gÃ©nÃ©ralement d'une liste contenant un seul commentaire ;
        /// mais ce n'est pas figÃ© ; pour flexibilitÃ© on manipule une liste,
        /// en effet l'utilisateur pourrait en changer
        /// </param>
        private void AlimenterBic(DocItalieWriterV12 writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            // The BIC comes from the document footer comment only when its comment article is one
            // of the configured BIC comment articles; otherwise it falls back to the long
            // designation of the first document line whose product is a configured comment
            // article.
            string bic = string.Empty;

            if (!EnumerableHelper.IsNullOrEmpty(document.DocumentInformation.ArticleCommentaire))
            {
                var commentairePied = ListeArticleCommentaireAParametrer.FirstOrDefault(c => String.Equals(c.Code, document.DocumentInformation.ArticleCommentaire, StringComparison.OrdinalIgnoreCase));

                if (commentairePied != null)
                {
                    // Several parameters may point at the same article, so a list is matched
                    // rather than a single entry; any match is enough.
                    var commentaire = listeParamCommentaire.Where(c => c.ArticleId.IsEqual(commentairePied.Id));

                    if (!EnumerableHelper.IsNullOrEmpty(commentaire))
                    {
                        bic = document.DocumentInformation.Commentaire;
                    }
                }
            }

            if (EnumerableHelper.IsNullOrEmpty(bic))
            {
                // The join is on product id, so a line matches every parameter carrying that
                // article id; only the first result is kept, in document line order.
                var bicsParCommentaire = document.Lignes.Join(listeParamCommentaire,
                    docDetail => docDetail.Produit.ProduitId,
                    paramCommentaire => paramCommentaire.ArticleId,
                    (docDetail, paramCommentaire) => docDetail.DocumentDetailInformation.DesignationLongueLigne);

                if (!bicsParCommentaire.IsEmpty())
                {
                    bic = bicsParCommentaire.First();
                }
            }

            // An empty value leaves the writer's BIC untouched rather than clearing it.
            if (EnumerableHelper.IsNullOrEmpty(bic) == false)
            {
                writer.SetBIC(bic);
            }
        }

        /// <summary>
        /// Charge l'IBAN depuis les commentaires
        /// </summary>
        /// <param name="writer">document italien</param>
        /// <param name="document">information utilisÃ©e pour connaitre comme l'article est dÃ©fini.</param>
        /// <param name="listeParamCommentaire">liste des paramÃ¨tres de commentaire.</param>
        private void AlimenterIBAN(DocItalieWriterV12 writer, DocumentBase document, List<ParamDocItalieArticle> listeParamCommentaire)
        {
            // Same lookup order as the BIC: the footer comment first, then the first matching
            // comment line. With the same parameter list both methods would yield the same text,
            // so the caller is expected to pass the list configured for IBAN.
            string iBan = string.Empty;

            if (!EnumerableHelper.IsNullOrEmpty(document.DocumentInformation.ArticleCommentaire))
            {
                var commentairePied = ListeArticleCommentaireAParametrer.FirstOrDefault(c => String.Equals(c.Code, document.DocumentInformation.ArticleCommentaire, StringComparison.OrdinalIgnoreCase));

                if (commentairePied != null)
                {
                    var commentaire = listeParamCommentaire.Where(c => c.ArticleId.IsEqual(commentairePied.Id));

                    if (!EnumerableHelper.IsNullOrEmpty(commentaire))
                    {
                        iBan = document.DocumentInformation.Commentaire;
                    }
                }
            }

            if (EnumerableHelper.IsNullOrEmpty(iBan))
            {
                var iBanParCommentaire = document.Lignes.Join(listeParamCommentaire,
                    docDetail => docDetail.Produit.ProduitId,
                    paramCommentaire => paramCommentaire.ArticleId,
                    (docDetail, paramCommentaire) => docDetail.DocumentDetailInformation.DesignationLongueLigne);

                if (!iBanParCommentaire.IsEmpty())
                {
                    iBan = iBanParCommentaire.First();
                }
            }

            // Nothing is written when no IBAN is found, so a value already on the writer survives.
            if (EnumerableHelper.IsNullOrEmpty(iBan) == false)
            {
                writer.SetIBAN(iBan);
            }
        }


        /// <summary>
        /// MÃ©thode privÃ©e permettant d'alimenter le document italien avec les informations du mandataire
        /// </summary>
        /// <param name="writer">writer du document italien</param>
        /// <param name="paramMandataire">mandataire</param>
        /// <param name="paramSocieteMandataires">sociÃ©tÃ© mandataire</param>
        private void AffecterInformationsMandataireADocItalieWrite(DocItalieWriterV12 writer, ParamDocItalieMandataire paramMandataire, Dictionary<Guid, ParamDocItalieSociete> paramSocieteMandataires)
        {
            // All three writer properties are always assigned, so a missing agent or agent company
            // resets them to null instead of leaving values from a previous document.
            ClientListe clientMandataire = null;
            ParamDocItalieSociete paramSocieteMandataire = null;

            if (paramMandataire != null)
            {
                ParamDocItalieSociete paramSocMandataire;
                // TryGetValue leaves the out value null when the agent has no company entry; that
                // case is handled like a missing agent.
                paramSocieteMandataires.TryGetValue(paramMandataire.MandataireId, out paramSocMandataire);
                if (paramSocMandataire != null)
                {
                    // ClientId is read with .Value, so an agent company entry is expected to carry
                    // a client id.
                    BusinessResult<ClientListe> resultSocMandataire = this.InstanceFor<ClientListeUIService>().DonnerElement(paramSocMandataire.ClientId.Value);
                    if (CheckBusinessResult(resultSocMandataire))
                    {
                        clientMandataire = resultSocMandataire.Value;
                    }
                    // The agent company is kept even when loading its client failed; only the
                    // client stays null.
                    paramSocieteMandataire = paramSocMandataire;
                }
            }

            writer.ClientMandataire = clientMandataire;
            writer.ParamSocieteMandataire = paramSocieteMandataire;
            writer.ParamMandataire = paramMandataire;
        }

        /// <summary>
        /// MÃ©thode privÃ©e permettant d'alimenter le document italien avec les informations pour les commentaires : BOLLO, Bon de Commande, Acconto
        /// </summary>
        /// <param name="writer">writer du document italien</param>
        /// <param name="document">document mÃ©tier (devis ou facture) avec lequel on alimente le writer</param>
        /// <param name="listeParamCommentaireParType">listes de commentaires liÃ©s par type commentaire</param>
        private BusinessResult AffecterCommentairesADocItalieWriter(DocItalieWriterV12 writer, DocumentBase document, Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType)
        {
            BusinessResult result = new BusinessResult();

            string typeDocumentLivraison = EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.Livraison);
            // RÃ©cupÃ©ration des produits commentaires
            ProduitListeFilter filterCommentaire = new ProduitListeFilter() { AfficherProduitsNonGereStock = true };
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(filterCommentaire);
            filterCommentaire.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Commentaire;
            BusinessResult resulChgCommentaire;
            // Comment products are loaded first so that comment lines can be excluded when
            // grouping the delivery origins below.
            var listeCommentaires = ServiceProviderHelper<IStockService>.Instance.ChargerListeProduit(filterCommentaire, out resulChgCommentaire);
            result.Merge(resulChgCommentaire);
            if (CheckBusinessResult(result))
            {
                //Alimentation du numÃ©ro de document d'origine et le grill de livraison
                var listeLivraisonOrigine = document.Lignes.Where(x => listeCommentaires.FirstOrDefault(y => y.Id.IsEqual(x.Produit.ProduitId)) == null).
                                                            GroupBy(docDetail => new { docDetail.DtLivraison, docDetail.DocumentDetailHistorique.OrigineNrDoc, docDetail.DocumentDetailHistorique.OrigineTypeDoc }).
                                                            Where(g => String.Equals(g.Key.OrigineTypeDoc, typeDocumentLivraison, StringComparison.OrdinalIgnoreCase));

                foreach (var grpDocDetail in listeLivraisonOrigine)
                {
                    // Line numbers are listed only when there is more than one origin delivery;
                    // with a single one the whole document refers to it and an empty array is
                    // passed. Count() re-runs the grouping query on every pass.
                    writer.AjouterLivraisonOrigine(grpDocDetail.Key.OrigineNrDoc, grpDocDetail.Key.DtLivraison, listeLivraisonOrigine.Count() > 1 ? grpDocDetail.Select(x => x.NrLigne.ToString(CultureInfo.CurrentCulture)).ToArray() : new string[] { });
                }
            }

            List<ParamDocItalieArticle> listeParamCommentaire;
            //BOLLO
            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.Bollo, out listeParamCommentaire))
            {
                // Stamp duty is filled without collecting a result, so it cannot stop the
                // processing of order and deposit comments.
                AlimenterCommentaireBOLLO(writer, document, listeParamCommentaire);
            }

            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.CommandePied, out listeParamCommentaire))
            {
                result.Merge(AlimenterCommentaireCIG(writer, document, listeParamCommentaire));
                // A failure on the order comment returns at once and the deposit comment is not
                // processed.
                if (!CheckBusinessResult(result))
                {
                    return result;
                }
            }

            if (listeParamCommentaireParType.TryGetValue(ITATypeCommentaireEnum.Acconto, out listeParamCommentaire))
            {
                result.Merge(AlimenterCommentaireAcconto(writer, document, listeParamCommentaire));
            }
            return result;
        }

        /// <summary>
        /// Initialiser les paramÃ¨tres liÃ©es au client.
        /// </summary>
        /// <param name="writer">Writer du document italien.</param>
        /// <param name="parametres">Informations utilisÃ©e pour les paramÃ¨tres.</param>
        /// <param name="client">Client utilisÃ© dans le document.</param>
        private static void AffecterParamClientADocItalieWriter(DocItalieWriterV12 writer, ParamsDocItalie parametres, ClientListe client)
        {
            // The client parameter is replaced only when the writer's current client parameter has
            // at least one tag filled in (articles, point of sale, supplier or delivery place);
            // blank or whitespace tags count as empty. FirstOrDefault may set it to null when no
            // entry matches the client.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseArticles)
                 || !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BalisePointVente)
                 || !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseFournisseur)
                 || !StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseLieuLivraison))
            {
                writer.SetParamClient(parametres.ListeParamDocItalieClient.FirstOrDefault(x => x.TiersId.IsEqual(client.Id)));
            }
        }

        /// <summary>
        /// Alimenter la GLN du client et de la sociÃ©te.
        /// </summary>
        /// <param name="writer">Writer du document italien.</param>
        /// <param name="document">Document gestion commercial utilisÃ© pour lâ€™identification de la GLN.</param>
        private BusinessResult AffecterGLNSocieteEtLivraisonADocItalieWriter(DocItalieWriterV12 writer, DocumentBase document)
        {
            var result = new BusinessResult();

            // The company GLN is filled only when a supplier tag is configured; a failure there
            // skips the delivery GLN.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseFournisseur))
            {
                result.Merge(AlimenterGlnSociete(writer, document.SocieteId));
                if (!CheckBusinessResult(result)) { return result; }
            }
            // The delivery place GLN is filled only when a delivery place tag is configured, using
            // the document's third party.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(writer.ParamClient.BaliseLieuLivraison))
            {
                result.Merge(AlimenterGlnLivraisonClient(writer, document.DocumentTiers.TiersId));
                CheckBusinessResult(result);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Alimenter le transporteur dans la document italien.
        /// </summary>
        /// <param name="writer">Writer du document italien.</param>
        /// <param name="document">Le document gestion commercial utilisÃ© dans lâ€™alimentation du writer.</param>
        /// <returns>Indique si le transporteur a Ã©tÃ© alimentÃ©.</returns>
        private bool TryAffecterTransporteurADocItalieWriter(DocItalieWriterV12 writer, DocumentBase document)
        {
            // No carrier id or a failed load both return false and leave the writer's carrier
            // unchanged.
            if (!document.DocumentTiers.TransporteurId.IsNullOrEmpty())
            {
                var resultTransporteur = InstanceFor<TransporteurUIService>().DonnerElement(document.DocumentTiers.TransporteurId.Value);
                if (CheckBusinessResult(resultTransporteur))
                {
                    writer.SetTransporteur(resultTransporteur.Value);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///  Alimenter les lignes dans la writer italien.
        /// </summary>
        /// <param name="writer">writer du document italien</param>
        /// <param name="document">document mÃ©tier (devis ou facture) avec lequel on alimente le writer</param>
        /// <param name="parametres">Information utilisÃ©e pour les paramÃ¨tres.</param>
        /// <returns>Indique si l'alimentation s'est bien dÃ©roulÃ©e.</returns>
        private BusinessResult AffecterLignesDocumentsADocItalieWriter(DocItalieWriterV12 writer, DocumentBase document, Data.Cache<EntityKey, ParamDocItalieTVA> cacheParamTva, ParamsDocItalie parametres, List<Tiers.Tiers> listeTiersLivre, Dictionary<ITATypeCommentaireEnum?, List<ParamDocItalieArticle>> listeParamCommentaireParType)
        {
            var result = new BusinessResult();
            string typeProduitService = EnumHelper.GetDataValue(TypeProduitEnum.Service);
            string typeProduitStockable = EnumHelper.GetDataValue(TypeProduitEnum.Stockable);
            string typeProduitCommentaire = EnumHelper.GetDataValue(TypeProduitEnum.Commentaire);
            foreach (var docDetail in document.Lignes)
            {
                // Each line's product is loaded; the first loading failure stops the whole loop
                // and transport costs are not added.
                BusinessResult<Produit> resultProd = InstanceFor<ProduitUIService>().DonnerElement(docDetail.Produit.ProduitId);
                result.Merge(resultProd);
                if (!CheckBusinessResult(result)) { return result; }

                // Service and goods (stockable) products become sellable lines; comments are
                // handled below, and other product types are skipped without any error.
                if (string.Equals(resultProd.Value.TypeProduitId, typeProduitService, StringComparison.Ordinal) || string.Equals(resultProd.Value.TypeProduitId, typeProduitStockable, StringComparison.Ordinal))
                {
                    // A sellable line needs a VAT code that is configured in the VAT parameters. A
                    // missing or unconfigured code adds an error for that line and the loop goes
                    // on, so every faulty line is reported at once.
                    if (!docDetail.DocumentDetailSynthese.CodeTVA.IsNullOrEmpty())
                    {
                        if (parametres.ListParamDocItalieTVA.Exists(x => string.Equals(x.CodeTVA, docDetail.DocumentDetailSynthese.CodeTVA, StringComparison.Ordinal)))
                        {
                            TaxeValeurAjoutee tva = DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, docDetail.DocumentDetailSynthese.CodeTVA);
                            Tiers.Tiers tiersLivre = null;

                            if (!EnumerableHelper.IsNullOrEmpty(listeTiersLivre))
                            {
                                // The delivered third party is searched only when a list was
                                // given; otherwise the line is added with a null third party.
                                tiersLivre = listeTiersLivre.FirstOrDefault(x => x.Id.IsEqual(docDetail.DocumentDetailInformation.TiersLivreId));
                            }

                            //Ajout d'une ligne commerciable
                            writer.AjouterLigneArticleCommercialisable(docDetail, tva, cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA =  docDetail.DocumentDetailSynthese.CodeTVA })), resultProd.Value, CreerDocumentDetailAutre(docDetail), tiersLivre);
                        }
                        else
                        {
                            result.Merge(AjouterErreurDocAvecTvaAchat(document.NrDocument, docDetail.NrLigne));
                        }
                    }
                    else
                    {
                        result.Merge(AjouterErreurDocSansTvaLigne(document.NrDocument, docDetail.NrLigne));
                    }
                }
                else if (string.Equals(resultProd.Value.TypeProduitId, typeProduitCommentaire, StringComparison.Ordinal))
                {
                    //Ajout d'un ligne commentaire autre.
                    if (listeParamCommentaireParType.ContainsKey(ITATypeCommentaireEnum.Commentaire) || listeParamCommentaireParType.ContainsKey(ITATypeCommentaireEnum.CommandeEnTete))
                    {
                        // A comment line is written only when its article is configured as a plain
                        // comment or a header order comment; other comment lines are dropped.
                        if (ParamsDocItalieRules.RenvoyerListeCommentairePourListeValeursTypeCommentaire(listeParamCommentaireParType, new List<ITATypeCommentaireEnum>() { ITATypeCommentaireEnum.Commentaire, ITATypeCommentaireEnum.CommandeEnTete }).Any(p => p.ArticleId.IsEqual(docDetail.Produit.ProduitId)))
                        {
                            writer.AjouterLigneCommentaireAutre(docDetail.DocumentDetailInformation.DesignationLongueLigne);
                        }
                    }
                }
            }

            // Transport costs are added after all lines, even when some lines reported errors.
            result.Merge(AffecterLigneFraisTransportADocItalieWriter(writer, document, cacheParamTva));
            return result;
        }

        /// <summary>
        /// Ajouter la ligne de frais de port si elle est prÃ©sent dans le document.
        /// </summary>
        /// <param name="writer">Writer italien utilisÃ© pour lâ€™ajout de la ligne de frais de port.</param>
        /// <param name="document">Document gestion commercial utilisÃ© pour lâ€™ajout.</param>
        private BusinessResult AffecterLigneFraisTransportADocItalieWriter(DocItalieWriterV12 writer, DocumentBase document, Data.Cache<EntityKey, ParamDocItalieTVA> cacheParamTva)
        {
            var result = new BusinessResult();
            // Only the first port whose sale unit matches the RC transport type is used; others
            // are ignored.
            var fraisPort = document.Ports.FirstOrDefault(x => string.Equals(x.Produit.UniteVenteCode, EnumHelper.GetDataValue(ExpeditionCst.TypePortEnum.TransportRC), StringComparison.Ordinal));
            // A transport line without a VAT code, or whose code is only whitespace, is not
            // written and raises no error.
            if (fraisPort != null && !StringHelperGc.IsNullOrEmptyWithTrim(fraisPort.DocumentDetailSynthese.CodeTVA))
            {
                TaxeValeurAjoutee tva = DonnerTVA(document.SocieteId, document.DocumentInformation.Exercice, fraisPort.DocumentDetailSynthese.CodeTVA);
                // When the long designation is empty, the product code is used instead; this
                // writes into the document's own port line.
                if (string.IsNullOrEmpty(fraisPort.DocumentDetailInformation.DesignationLongueLigne))
                {
                    var oraseProd = InstanceFor<ProduitUIService>().DonnerElement(fraisPort.Produit.ProduitId);
                    result.Merge(oraseProd);
                    if (!CheckBusinessResult(result))
                    {
                        return result;
                    }
                    fraisPort.DocumentDetailInformation.DesignationLongueLigne = oraseProd.Value.Code;
                }
                writer.AjouterLigneFraisTransport(fraisPort, tva, cacheParamTva.GetByTechnicalKey(EntityKey.Create(new ParamDocItalieTVA() { SocieteId = document.SocieteId, CodeTVA = fraisPort.DocumentDetailSynthese.CodeTVA })));
            }
            return result;
        }
        #endregion
    }
}
