/*
 * Turns a commercial document into a single material-accounting movement (MvtComptaMat) and then
 * runs that movement through the business controls. VersMvtComptaMat builds the header, picks the
 * movement direction and loops over the document lines. For each kept line,
 * CreerMvtComptaMatDetailLigne adds the article, species-register, capsule and associated-article
 * details. RenseignerMvtComptaMatDetailCommun fills the fields shared by these details, and
 * DeterminerDetentionDroit works out the duty status. ControlerMvtComptaMat then builds lookups
 * from the data provider and merges the result of MvtComptaMatRules.ControlerDocument into the
 * shared BusinessResult, which every step also writes its errors into.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Data;
using System;
using System.Collections.Generic;

  public partial class DocumentTransformation
    {
        /// <summary>Transforme un document en données comptamat</summary>
        /// <param name="mvtComptaMatARenvoyer">Mouvement comptamat issu du mouvement de stock</param>
        /// <param name="docATransformer">Document a transformer</param>
        /// <param name="fournisseurDonnees">Document utilisé pour valoriser les données du mouvement de stock.</param>
        /// <param name="gestionErreur">Gestion des erreurs de contrôle métier</param>
        public static void VersMvtComptaMat(out MvtComptaMat mvtComptaMatARenvoyer, Document docATransformer,
          FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // Both guards run before anything is built, so a null document or provider fails at
            // once. gestionErreur is not checked here; ControlerMvtComptaMat checks it later.
            Lanlavik.Requires.NotNull(docATransformer, "docATransformer");
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // A movement is produced only when the document type moves stock and the document has
            // stock management switched on; in every other case the out parameter is set to null.
            if (DocumentRules.EstTypeDocumentsGenerantStocks(docATransformer.TypeDocument) &&
                docATransformer.GestionStock)
            {
                MvtComptaMat mvtComptaMat;
                // The header is filled first, because every detail created in the loop below is
                // attached to this same mvtComptaMat instance.
                DocumentTransformation.VersMvtComptaMatEntete(out mvtComptaMat, docATransformer);

                // Every document starts as an outgoing movement and becomes incoming only when the
                // rule below says so. The reintegration flag can turn a normally outgoing type
                // into an incoming one.
                ParametreCst.MvtComptaMatSens sensMvtComptaMat = ParametreCst.MvtComptaMatSens.Sortie;
                bool estDocPourReintegration = DocumentTransformation.EstDocumentPourReintegration(docATransformer, fournisseurDonnees);
                if (DocumentRules.EstTypeDocumentGenerantEntreeComptaMat(docATransformer.TypeDocument, estDocPourReintegration))
                {
                    sensMvtComptaMat = ParametreCst.MvtComptaMatSens.Entree;
                }
                // This flag is set to true as soon as any single line is a transfer between two
                // different fiscal warehouses, or between warehouses where either side is unknown.
                // Later lines never reset it, and its value is passed once to the control step.
                bool estTrfDepotEntreEF = false;
                bool controler;
                foreach (DocDetail unDocDetailATransformer in docATransformer.Details)
                {
                    // The flag is reset for each line, so skipping one line never carries over to
                    // the next one.
                    controler = true;
                    #region Controle Transfert dépôt
                    //Si on a un transfert de dépôt, titre 2,
                    //et que l'entrepot fiscal d'origine est celui de destination
                    // --> pas de mouvement de stock
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) &&
                        !docATransformer.SocieteDestinationId.IsNullOrEmpty() && !unDocDetailATransformer.DepotDestinationId.IsNullOrEmpty())
                    {
                        // The origin warehouse is looked up with the origin company, and the
                        // destination warehouse with the destination company. This is why both
                        // destination ids must be present before this block runs.
                        ComptaMat.Parametre.EntrFisc entrFiscOrigine = fournisseurDonnees.GetEntrepotFiscal(unDocDetailATransformer.DepotId, docATransformer.SocieteId);
                        ComptaMat.Parametre.EntrFisc entrFiscDest = fournisseurDonnees.GetEntrepotFiscal(unDocDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                        // The line is dropped only when both fiscal warehouses are found and share
                        // the same Id, because goods staying inside one fiscal warehouse do not
                        // move in the material accounts.
                        if (entrFiscOrigine != null && entrFiscDest != null && GuidHelper.IsEqual(entrFiscOrigine.Id, entrFiscDest.Id))
                        {
                            controler = false;
                        }
                        else
                        {
                            // This branch is also taken when either fiscal warehouse lookup
                            // returns null, not only when the two Ids differ.
                            estTrfDepotEntreEF = true;
                        }
                    }
                    #endregion
                    if (controler)
                    {
                        Guid? detailId1 = null;
                        Guid? detailId2 = null;
                        // No parent id is given here, so this detail becomes the top-level line.
                        // Its id comes back through detailId1.
                        DocumentTransformation.CreerMvtComptaMatDetailLigne(out detailId1, mvtComptaMat, sensMvtComptaMat, null, docATransformer, unDocDetailATransformer, estDocPourReintegration, fournisseurDonnees, gestionErreur);
                        // The new detail id is written back onto the document line only if the
                        // line has no link yet, so an existing link is never overwritten.
                        if (unDocDetailATransformer.MvtComptaMatDetailId.IsNullOrEmpty() && !detailId1.IsNullOrEmpty())
                        {
                            unDocDetailATransformer.MvtComptaMatDetailId = detailId1;
                        }

                        // Transfert de dépôt vrac en sortie,
                        // on ajoute les documents de transfert
                        if (sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Sortie &&
                            docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.TransfertDepot)
                        {
                            // For a depot transfer, the outgoing side is mirrored by an incoming
                            // detail built from the same document line. That incoming detail uses
                            // detailId1 as its parent, which pairs the two halves of the transfer.
                            DocumentTransformation.CreerMvtComptaMatDetailLigne(out detailId2, mvtComptaMat, ParametreCst.MvtComptaMatSens.Entree, detailId1, docATransformer, unDocDetailATransformer, estDocPourReintegration, fournisseurDonnees, gestionErreur);
                            // The incoming half is stored in the separate destination link field,
                            // following the same rule: set only when that field is still empty.
                            if (unDocDetailATransformer.MvtComptaMatDetailDestId.IsNullOrEmpty() && !detailId2.IsNullOrEmpty())
                            {
                                unDocDetailATransformer.MvtComptaMatDetailDestId = detailId2;
                            }
                        }
                    }
                }

                // When every line was skipped, for example a transfer that stays inside one fiscal
                // warehouse, no detail exists. In that case null is returned and no control is
                // run.
                if (mvtComptaMat.Details.Count == 0)
                {
                    mvtComptaMatARenvoyer = null;
                }
                else
                {
                    // The controls run only on a movement that has details, and they add any
                    // violation to gestionErreur before the movement is handed back.
                    DocumentTransformation.ControlerMvtComptaMat(mvtComptaMat, fournisseurDonnees, gestionErreur, estTrfDepotEntreEF);
                    mvtComptaMatARenvoyer = mvtComptaMat;
                }
            }
            else
            {
                mvtComptaMatARenvoyer = null;
            }
        }


        /// <summary>
        /// Ajoute un element au dictionnaire s'il existe une clé
        /// </summary>
        /// <typeparam name="V">Type de l'élément à ajouter dans le dictionnaire</typeparam>
        /// <param name="cle">Clé dans le dictionnaire</param>
        /// <param name="valeur">Valeur qui doit être ajouté dans le dictionnaire</param>
        /// <param name="dico">Dictionnaire</param>
        private static void AjouterDictionnaire<V>(Guid? cle, V valeur, Dictionary<Guid, V> dico)
        {
            // Keys that are null or empty are ignored. When a key appears twice, the first value
            // is kept and later ones are dropped without error.
            if (!cle.IsNullOrEmpty() && !dico.ContainsKey(cle.Value))
            {
                dico.Add(cle.Value, valeur);
            }
        }

        /// <summary>
        /// Collects provider data into lookups keyed by Id, removes duplicates, and passes
        /// everything to MvtComptaMatRules.ControlerDocument. Its BusinessResult is merged into
        /// gestionErreur instead of being returned.
        /// </summary>
        public static void ControlerMvtComptaMat(MvtComptaMat mvtComptaMatARenvoyer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
          BusinessResult gestionErreur, bool estTrfDepotEntreEF)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Lanlavik.Requires.NotNull(mvtComptaMatARenvoyer, "mvtComptaMatARenvoyer");
            Lanlavik.Requires.NotNull(gestionErreur, "gestionErreur");

            // The flag on the movement is only ever raised here. A false argument leaves any value
            // already on the movement as it is.
            if (estTrfDepotEntreEF)
            {
                mvtComptaMatARenvoyer.EstTrfDepotEntreEF = true;
            }
            List<ComptaMat.Parametre.Campagne> lstCampagne = new List<ComptaMat.Parametre.Campagne>();
            ParamControlerMouvementDocument paramControlerMouvementDocument = new ParamControlerMouvementDocument();

            // A product-id to product-code map is built from the provider's product dictionary, so
            // the controls can name products in their messages.
            Dictionary<Guid, string> dicoCodeProduit = new Dictionary<Guid, string>();
            foreach (var produit in fournisseurDonnees.DicoProduit)
            {
                dicoCodeProduit.Add(produit.Key, produit.Value.Code);
            }

            Dictionary<Guid, ParamEntrFisc> dicoParamEntrFisc = new Dictionary<Guid, ParamEntrFisc>();
            Dictionary<Guid, ComptaMat.Parametre.EntrFisc> dicoEntrFisc = new Dictionary<Guid, ComptaMat.Parametre.EntrFisc>();
            // A single pass over the linked fiscal-warehouse information fills the warehouse and
            // parameter maps, the campaign list and the three prohibition maps.
            foreach (var infosLiees in fournisseurDonnees.ListeInfosLieesEntrFisc)
            {
                if (infosLiees != null)
                {
                    // Because AjouterDictionnaire keeps the first value for an Id, a warehouse
                    // shared by several depots is registered from the first linked entry that
                    // mentions it.
                    AjouterDictionnaire(infosLiees?.ParamEntrFisc?.Id, infosLiees.ParamEntrFisc, dicoParamEntrFisc);
                    AjouterDictionnaire(infosLiees?.EntrepotFiscal?.Id, infosLiees.EntrepotFiscal, dicoEntrFisc);

                    // Alimentation de la liste des campagnes sur lesquels il y a des mouvements.
                    foreach (ComptaMat.Parametre.Campagne uneCampagne in infosLiees.ListeCampagne)
                    {
                        // Campaigns are de-duplicated by Id with a linear search, so each campaign
                        // appears once even when several warehouses share it.
                        if (lstCampagne.Find(p => GuidHelper.IsEqual(p.Id, uneCampagne.Id))== null)
                        {
                            lstCampagne.Add(uneCampagne);
                        }
                    }

                    // Alimentation des dictionnaires d'interdiction de mouvements par Entrepot Fiscal.
                    if (infosLiees.EntrepotFiscal != null && infosLiees.ParamRegion != null && infosLiees.ParamEntrFisc != null)
                    {
                        // The three prohibition maps are filled only when the warehouse, its
                        // region and its parameters are all present. For each warehouse, the first
                        // entry wins.
                        if (!paramControlerMouvementDocument.DicEstMouvementNegatifInterdit.ContainsKey(infosLiees.EntrepotFiscal.Id))
                        {
                            paramControlerMouvementDocument.DicEstMouvementNegatifInterdit.Add(infosLiees.EntrepotFiscal.Id, infosLiees.ParamEntrFisc.EstDematDRM);
                        }

                        if (!paramControlerMouvementDocument.DicEstMouvementLogeDecimalInterdit.ContainsKey(infosLiees.EntrepotFiscal.Id))
                        {
                            // Decimal quantities in "loge" packaging are forbidden on the same
                            // condition as negative movements, namely whether the warehouse
                            // declares DRM electronically.
                            paramControlerMouvementDocument.DicEstMouvementLogeDecimalInterdit.Add(infosLiees.EntrepotFiscal.Id, infosLiees.ParamEntrFisc.EstDematDRM);
                        }
                        if (!paramControlerMouvementDocument.DicEstMouvementSuspenduAvecCRDTiersInterdit.ContainsKey(infosLiees.EntrepotFiscal.Id))
                        {
                            // Suspended movements with third-party capsules are forbidden only
                            // when the warehouse uses electronic DRM and its portal passes the
                            // EstPortailHelix check. Both conditions must be true.
                            paramControlerMouvementDocument.DicEstMouvementSuspenduAvecCRDTiersInterdit.Add(
                                infosLiees.EntrepotFiscal.Id, 
                                infosLiees.ParamEntrFisc.EstDematDRM && ComptaMat.Declarations.Dematerialisation.DematerialisationRules.EstPortailHelix(infosLiees.ParamEntrFisc.PortailDematDRM));
                        }
                    }
                }
            }
            // The warehouse and parameter maps are grouped into one argument object for the
            // document control.
            var paramPourControleEntrFisc = new ParamPourControleEntrFisc(dicoEntrFisc, dicoParamEntrFisc);
            // The control result is merged into gestionErreur, so earlier errors from building the
            // details stay in place alongside the new ones.
            gestionErreur.Merge(MvtComptaMatRules.ControlerDocument(mvtComptaMatARenvoyer, lstCampagne, dicoCodeProduit,
              fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, paramControlerMouvementDocument,
              fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, paramPourControleEntrFisc));
        }

        /// <summary>Complète un détail de document pour la comptabilité matière</summary>
        /// <param name="idMvtComptaMatDetailLigne">Identifiant de la ligne</param>
        /// <param name="parentMvtComptaMatDetailId">Identifie la ligne de regroupement du mouvement</param>
        private static void CreerMvtComptaMatDetailLigne(out Guid? idMvtComptaMatDetailLigne, MvtComptaMat mvtComptaMatARenvoyer, ParametreCst.MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId,
        Document docATransformer,
        DocDetail docDetailATransformer,
        bool estPourReintegration,
        FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
          BusinessResult gestionErreur)
        {
            // Ligne produit de regroupement
            DocumentTransformation.CreerMvtComptaMatDetailArtic(out idMvtComptaMatDetailLigne, mvtComptaMatARenvoyer, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, estPourReintegration, fournisseurDonnees, gestionErreur);

            // Registre d'espèce
            DocumentTransformation.CreerMvtComptaMatDetailRegistreEsp(mvtComptaMatARenvoyer, sensMvtComptaMat, idMvtComptaMatDetailLigne, docATransformer, docDetailATransformer, estPourReintegration, fournisseurDonnees, gestionErreur);

            // Ligne produit capsule
            if (!docDetailATransformer.CapsuleId.IsNullOrEmpty())
            {
                // The capsule detail hangs under the main article line. Its own id is not used
                // after the call.
                var idMvtComptaMatDetail = new Guid?();
                DocumentTransformation.CreerMvtComptaMatDetailCapsule(out idMvtComptaMatDetail, mvtComptaMatARenvoyer, sensMvtComptaMat, idMvtComptaMatDetailLigne, docATransformer,
                  docDetailATransformer, docDetailATransformer.CapsuleId.Value, docDetailATransformer.Quantite.Value, fournisseurDonnees,
                  DocumentTransformation.TypeEcritureLigneCapsule.LigneProduitSousCrd, estPourReintegration, gestionErreur);
            }

            // les articles associés le cas échéant.
            if (docDetailATransformer.ArticlesAssocies != null && docDetailATransformer.ArticlesAssocies.Count > 0)
            {
                // Whether the main product has vin/alc data decides how the associated articles
                // are handled.
                ComptaMat.Parametre.VinAlc vinAlcProduit = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);
                if (vinAlcProduit == null)
                {
                    // This path is taken only when vinAlcProduit is null, so the vin/alc argument
                    // is always false here. The capsule argument tells the callee whether the line
                    // carries a capsule.
                    DocumentTransformation.GererArticlesAssociesComptaMat(mvtComptaMatARenvoyer, sensMvtComptaMat, idMvtComptaMatDetailLigne,
                      docATransformer, docDetailATransformer, docDetailATransformer.ArticlesAssocies, docDetailATransformer.QuantiteEnUniteStock, vinAlcProduit != null, !docDetailATransformer.CapsuleId.IsNullOrEmpty(), estPourReintegration, fournisseurDonnees, gestionErreur);

                }
                else if (fournisseurDonnees.EstConcerneRegistreDeCave)
                {
                    //VINTEGRATE RCA VS - PBI 34194 - Champagne RCA - Gestion des articles associés.
                    // Controler que le produit principal et le produit Article Associé ne sont pas tous les deux RCA
                    var produitPrincipal = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
                    // The packaging is looked up from the product's CondiId and fed into the
                    // Champagne RCA test.
                    var Condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                    // The result is merged so that any error from the RCA test lands in the shared
                    // result, and its Value is read just below.
                    var produitEstChampagneRCA =
                      ProduitRules.EstProduitContexteChampagneRCA(produitPrincipal, vinAlcProduit, fournisseurDonnees.AppellationRCA(vinAlcProduit.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, Condi);
                    gestionErreur.Merge(produitEstChampagneRCA);

                    // The associated articles are checked only when no error has been recorded so
                    // far and the main product itself falls under the Champagne RCA context.
                    if (gestionErreur.IsSuccess && produitEstChampagneRCA.Value)
                    {
                        foreach (var article in docDetailATransformer.ArticlesAssocies)
                        {
                            // Associated products that are unknown, or that have no vin/alc data,
                            // are skipped and cannot trigger the conflict.
                            var produitAssocie = fournisseurDonnees.ProduitUtilise(article.ProduitId);
                            if (produitAssocie != null)
                            {
                                var vinAlcAssocie = fournisseurDonnees.VinAlcUtiliseDuProduit(produitAssocie.Id);
                                if (vinAlcAssocie != null)
                                {
                                    Condi = fournisseurDonnees.CondiUtilise(produitAssocie.CondiProduitId);
                                    produitEstChampagneRCA =
                                      ProduitRules.EstProduitContexteChampagneRCA(produitAssocie, vinAlcAssocie, fournisseurDonnees.AppellationRCA(vinAlcAssocie.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, Condi);
                                    gestionErreur.Merge(produitEstChampagneRCA);
                                    // The packaging variable is reused for the associated product,
                                    // using its own CondiProduitId.
                                    if (produitEstChampagneRCA.Value)
                                    {
                                        // Stops at the first associated product that is also in
                                        // the Champagne RCA context. The error is formatted with
                                        // the main product code, and the method returns, so any
                                        // later articles are not examined.
                                        gestionErreur.AddError(BusinessErrorKindsGestionCom.Document.ProduitRCAEtArticleAssocieInterdit, BusinessErrorResGestionCom.Document.ProduitRCAEtArticleAssocieInterditFmt, produitPrincipal.Code);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                //FIN VINTEGRATE RCA 
            }
        }

        /// <summary>
        /// Fills the fields shared by every detail type: a new Id, the date, the country, the
        /// fiscal warehouse, the campaign, the nature, the parent and the register.
        /// </summary>
        private static void RenseignerMvtComptaMatDetailCommun(MvtComptaMatDetail mvtComptaMatDetail, ParametreCst.MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId,
        Document docATransformer,
        DocDetail docDetailATransformer, Guid entrFiscId, Guid? campagneId,
        bool estPourReintegration,
        FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
          BusinessResult gestionErreur)
        {
            // A new Guid is drawn on every call, so calling this twice on the same detail gives it
            // a new identity.
            mvtComptaMatDetail.Id = System.Guid.NewGuid();

            // The detail is dated with the line's delivery date, not the document date.
            mvtComptaMatDetail.Dt = docDetailATransformer.DtLivraison;

            // Traitement du Pays de taxation
            if (!string.IsNullOrEmpty(docATransformer.PaysTaxation))
            {
                // The aggregate country codes UE and HUE are rejected as the taxation country. The
                // check is ordinal, so it is case-sensitive.
                if (string.Equals(docATransformer.PaysTaxation, Lanlavik.GC.Common.CommonCst.PaysUE_HUE.UE, StringComparison.Ordinal) ||
                  string.Equals(docATransformer.PaysTaxation, Lanlavik.GC.Common.CommonCst.PaysUE_HUE.HUE, StringComparison.Ordinal))
                {
                    // The violation is attached to the document entity with immediate level. Its
                    // argument is the type's data value followed directly by the document number.
                    // In that case the country is left unset.
                    gestionErreur.EntitiesRef[docATransformer].Violations.Add(
                      BusinessErrorKindsGestionCom.Document.InterdictionPaysUE_HUE,
                      BusinessViolationLevel.Immediate,
                      BusinessErrorResGestionCom.Document.InterdictionPaysUE_HUE,
                      Lanlavik.Data.EnumHelper.GetDataValue(docATransformer.TypeDocument) + docATransformer.NrDocument);
                }
                else
                {
                    mvtComptaMatDetail.PaysId = docATransformer.PaysTaxation;
                }
            }

            // The campaign is set only for non-forecast documents that have a campaign. Otherwise
            // the detail keeps its default CampagneId.
            mvtComptaMatDetail.EntrFiscId = entrFiscId;

            //#32322 : Analyse des traces - pb avec des documents prévisionnel
            if (!fournisseurDonnees.DocumentPrevisionnel && !campagneId.IsNullOrEmpty())
            {
                mvtComptaMatDetail.CampagneId = campagneId.Value;
            }

            // The order of these tests matters. A reintegration, or any incoming half of a depot
            // transfer, gets ReintegrationChai before the transfer test below is reached. As a
            // result only the outgoing half of a transfer gets TrfChai.
            if (DocumentRules.EstTypeDocumentGenerantReintegration(docATransformer.TypeDocument, estPourReintegration) ||
                (docATransformer.TypeDocument.HasFlag(DocumentCst.TypeDocumentEnum.TransfertDepot)
                && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree))
            {
                mvtComptaMatDetail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.ReintegrationChai);
            }
            else if (DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument))
            {
                // When no branch matches (not reintegration, sale, purchase or transfer),
                // MvtComptaMatNatureId is left untouched.
                mvtComptaMatDetail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.Ventechai);
            }
            else if (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument))
            {
                mvtComptaMatDetail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.AchatChai);
            }
            else if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
            {
                mvtComptaMatDetail.MvtComptaMatNatureId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.MvtComptaMatNature>(ParametreCst.MvtComptaMatNature.TrfChai);
            }

            // A parent is recorded only for child lines, such as the register, capsule or
            // associated-article lines, or the incoming half of a transfer.
            if (!parentMvtComptaMatDetailId.IsNullOrEmpty())
            {
                mvtComptaMatDetail.ParentMvtComptaMatDetailId = parentMvtComptaMatDetailId.Value;
            }

            // Documents that generate stock movements go to the GARP register, and all others go
            // to GP.
            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docATransformer.TypeDocument))
            {
                mvtComptaMatDetail.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.Registre>(ParametreCst.Registre.GARP);
            }
            else
            {
                mvtComptaMatDetail.RegistreId = Lanlavik.Data.EnumHelper.GetDataValue<ParametreCst.Registre>(ParametreCst.Registre.GP);
            }
        }

        /// <summary>
        /// Returns the duty-status code for an incoming transfer of a vin/alc product. Every other
        /// case either copies the product's own code or falls back to Suspendu.
        /// </summary>
        private static string DeterminerDetentionDroit(DocumentCst.TypeDocumentEnum typeDocument,
          ParametreCst.MvtComptaMatSens sensMvtComptaMat,
          Document docATransformer,
          DocDetail docDetailATransformer,
          FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // The empty start value is overwritten on every path, so the caller never receives it.
            string detentionDroitId = String.Empty;
            // A product without vin/alc data is always treated as suspended, as the final else
            // shows.
            ComptaMat.Parametre.VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);
            if (vinAlc != null)
            {
                // Controle pour transfert de dépôt
                if (DocumentRules.EstTypeDocumentsTrfDepot(typeDocument) && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree
                  && !vinAlc.UniquementAcquittes)
                {
                    // The destination fiscal warehouse stays null unless both the destination
                    // depot and the destination company are known. A null here leads to Suspendu.
                    ComptaMat.Parametre.EntrFisc entrFiscDest = null;
                    if (docDetailATransformer.DepotDestinationId.HasValue)
                    {
                        if (docATransformer.SocieteDestinationId.HasValue)
                        {
                            entrFiscDest = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                        }
                    }

                    // Si entrepot fiscal de destination trouvé
                    if (entrFiscDest != null)
                    {
                        // The origin warehouse may come back null, and the checks below rely on
                        // that.
                        ComptaMat.Parametre.EntrFisc entrFiscOrigine = null;
                        // On récupère l'EF de d'origine
                        entrFiscOrigine = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);

                        // Si pas d'EF d'origine ou si l'EF de destination est différent de l'EF d'origine
                        if (entrFiscOrigine == null || !GuidHelper.IsEqual(entrFiscDest.Id, entrFiscOrigine.Id))
                        {
                            // cas CRD tiers
                            if (entrFiscDest.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Entrepositaire ||
                              (entrFiscDest.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Entrepositaire && entrFiscOrigine == null))
                            {
                                // on vérifie si c'est suspendu
                                detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                // With payment at bottling, only "loge" packaging makes the goods
                                // acquitted. A missing packaging leaves Suspendu.
                                if (vinAlc.EstPaiementMiseBt)
                                {
                                    // on vérifie si c'est dans un conditionnement loge
                                    var condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                                    if (condi != null && condi.Loge)
                                    {
                                        detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                    }
                                    else
                                    {
                                        detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                    }
                                }
                                else if (string.Equals(docDetailATransformer.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal))
                                {
                                    // For a product under CRD, third-party capsules mean duties
                                    // are already paid.
                                    if (docDetailATransformer.EstCRDTiers)
                                    {
                                        detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                    }
                                    else
                                    {
                                        // On vérifie, si condi sous crd, si on est en paiement mise en bouteille ou paiement enlevement
                                        var capsule = fournisseurDonnees.CapsuleUtilise(docDetailATransformer.CapsuleId);
                                        if (capsule != null)
                                        {
                                            // Own capsules count as acquitted only if the
                                            // destination depot and company have linked fiscal
                                            // info, and the destination warehouse's payment mode
                                            // for this capsule type is MiseEnBouteille.
                                            if (fournisseurDonnees.ListeInfosLieesEntrFisc.Find(il => GuidHelper.IsEqual(il.DepotId, docDetailATransformer.DepotDestinationId) &&
                                              GuidHelper.IsEqual(il.SocieteId, docATransformer.SocieteDestinationId)) != null)
                                            {
                                                // A null payment mode leaves the Suspendu default in
                                                // place.
                                                if (ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, entrFiscDest).HasValue)
                                                {
                                                    if (ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, entrFiscDest).Value == ParametreCst.ModePaieCapsEnum.MiseEnBouteille)
                                                    {
                                                        detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Destination is not Entrepositaire and the origin is known. A
                                // product already marked acquitted stays acquitted.
                                if (string.Equals(docDetailATransformer.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
                                {
                                    detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                }
                                else
                                {
                                    // The linked info is found with the origin depot and origin
                                    // company, and its region is passed to the taxable-writing
                                    // test below.
                                    var infoEntrFiscDest = fournisseurDonnees.ListeInfosLieesEntrFisc.Find(il => GuidHelper.IsEqual(il.DepotId, docDetailATransformer.DepotId) && GuidHelper.IsEqual(il.SocieteId, docATransformer.SocieteId));
                                    // No Corsica DRM information is passed to the test; the
                                    // argument is always null here.
                                    ComptaMat.Declarations.InfoDrmCorse infoDrmCorse = null;
                                    var capsule = fournisseurDonnees.CapsuleUtilise(docDetailATransformer.CapsuleId);
                                    ParametreCst.ModePaieCapsEnum? modePaieCapsule = null;
                                    if (capsule != null)
                                    {
                                        // The capsule payment mode is read from the destination
                                        // warehouse. It stays null when the line has no known
                                        // capsule.
                                        modePaieCapsule = ComptaMat.Parametre.EntrFiscRules.PaiementCapsule(capsule.TypeDeCapsule, entrFiscDest);
                                    }
                                   
                                        // The transfer is tested as if it were an outgoing TrfChai
                                        // writing under suspended duty. If that writing would be
                                        // taxable, or if the capsule is paid at removal, the goods
                                        // arrive acquitted; otherwise they arrive suspended.
                                        if (ComptaMat.Declarations.MvtComptaMatRules.EstEcritureVinTaxable(
                                            entrFiscOrigine, infoEntrFiscDest.ParamRegion, false, Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TrfChai),
                                            Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), Lanlavik.Data.EnumHelper.GetDataValue(ModeCircuRules.CalculModeCircu(
                                                docDetailATransformer.TypeTitreMvtId, docDetailATransformer.Produit.EtatFiscalId)), docDetailATransformer.Produit.EtatFiscalId, Lanlavik.Data.EnumHelper.GetDataValue(capsule?.TypeDeCapsule),
                                          ParametreCst.DetentionDroitCode.Suspendu, vinAlc.EstPaiementMiseBt, infoDrmCorse)
                                      || (capsule != null && modePaieCapsule.HasValue && modePaieCapsule.Value == ParametreCst.ModePaieCapsEnum.PaiementEnlevement))
                                    {
                                        detentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                    }
                                    else
                                    {
                                        detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When origin and destination share one fiscal warehouse, the
                            // product's own duty status is kept.
                            detentionDroitId = docDetailATransformer.Produit.DetentionDroitId;
                        }
                    }
                    else
                    {
                        // sinon mouvement suspendu
                        detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    }
                }
                else
                {
                    // Anything other than an incoming transfer of a product that is not restricted
                    // to acquitted goods keeps the product's duty status.
                    detentionDroitId = docDetailATransformer.Produit.DetentionDroitId;
                }
            }
            else
            {
                detentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            }
            // The result is one of the ParametreCst.DetentionDroitCode values or the product's own
            // DetentionDroitId, which may be null.
            return detentionDroitId;
        }
    }
}
