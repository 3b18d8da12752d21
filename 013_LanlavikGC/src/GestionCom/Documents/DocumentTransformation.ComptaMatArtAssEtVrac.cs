/*
 * Builds comptamat movement details from a document line during document transformation. One
 * builder handles an associated article, another a bulk article, and a helper picks a line's
 * derived-product code. Both builders load the product and its VinAlc through the data provider
 * and pick the fiscal warehouse and campaign: the destination side for depot-transfer entries, the
 * source side otherwise. They fill shared fields with RenseignerMvtComptaMatDetailCommun, set
 * signed quantities and volumes, and append the detail to the movement passed in. Lookup and
 * conversion errors are merged into the shared BusinessResult.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Transformation des Documents (principalement des mouvements de stocks et des Documents)
    /// </summary>
    public partial class DocumentTransformation
    {
        /// <summary>
        /// Création du mouvement de comptamat pour un article associé.
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer">Mouvement de comptamat a renvoyer</param>
        /// <param name="sensMvtComptaMat">Sens du mouvement de comptamat</param>
        /// <param name="parentMvtComptaMatDetailId">Details de comptamat parent</param>
        /// <param name="docATransformer">est le document a Transformer E_DOCUMENT</param>
        /// <param name="docDetailATransformer">est le Detail du document a Transformer E_DOCDETAIL</param>
        /// <param name="docDetailArtAssATransformer">est le Detail du document a Transformer pour l'article associé E_DOCDETAILARTASS</param>
        /// <param name="mvtVinAlcEffectue">Renvoi si le mouvement du vin thérapeutique est effectué</param>
        /// <param name="mvtCapsuleDejaEffectue">Si le mouvement de la capsule est déjà effectué.</param>
        /// <param name="mvtCapsuleEffectue">Renvoi si le mouvement de la capsule est effectué</param>
        /// <param name="quantite">Quantité</param>
        /// <param name="estPourReintegration">Permet de savoir s'il faut créer le mouvement pour un retour d'avoir ou une réintégration</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="gestionErreur">Gestion d'erreur de retour</param>
        /// <remarks>Cette méthode se base sur celle de ComptaMatFiche.CreerFicheArticleParentComplete</remarks>
        private static void CreerMvtComptaMatDetailArtAss(MvtComptaMat mvtComptaMatARenvoyer,
                    ParametreCst.MvtComptaMatSens sensMvtComptaMat,
                    Guid? parentMvtComptaMatDetailId, 
                    Document docATransformer,
                    DocDetail docDetailATransformer,
                    DocDetailArtAss docDetailArtAssATransformer,
                    out Boolean mvtVinAlcEffectue,
                    Boolean mvtCapsuleDejaEffectue,
                    out Boolean mvtCapsuleEffectue,
                    Double quantite,
                    Boolean estPourReintegration,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            BusinessResult gestionErreur)
        {
            // Both out flags must be assigned on every path. The capsule flag starts false and
            // only the capsule branch below raises it, while mvtVinAlcEffectue is assigned once at
            // the very end.
            mvtCapsuleEffectue = false;
            VinAlc vinAlc = null;
            // The product comes from the associated line's own ProduitId, not from the main
            // document line. When the provider finds no product, nothing is written and both flags
            // end false.
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailArtAssATransformer.ProduitId);
            if (produit != null)
            {
                // A VinAlc is required. Without one, no comptamat detail, register line or capsule
                // line is produced for this associated line.
                vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailArtAssATransformer.ProduitId);
                if (vinAlc != null)
                {
                    EntrFisc entreponFiscal = null;
                    Campagne campagneCorrespondante = null;

                    // For a depot transfer read on the entry side, the warehouse and campaign come
                    // from the line's destination depot and the document's destination company.
                    // The (Guid) casts throw InvalidOperationException when either destination id
                    // is null. On this side the campaign is looked up even for a provisional
                    // document.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        entreponFiscal = fournisseurDonnees.GetEntrepotFiscal((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId);
                        campagneCorrespondante = fournisseurDonnees.GetCampagneCorrespondante((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId, docDetailATransformer.DtLivraison);
                    }
                    else 
                    {
                        // Every other case uses the line's own depot and the document's own
                        // company. For a provisional document no campaign is looked up here, so
                        // campagneCorrespondante stays null.
                        entreponFiscal = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            campagneCorrespondante = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }

                    // A detail is written only with a fiscal warehouse and either a campaign or a
                    // provisional document. A provisional document can therefore produce a detail
                    // with a null campaign id, which is exactly what the ternary passed to the
                    // common helper handles.
                    if (entreponFiscal != null && (campagneCorrespondante != null || fournisseurDonnees.DocumentPrevisionnel))
                    {
                        // The product must carry a conditioning id, because .Value throws
                        // InvalidOperationException when CondiProduitId is null. The packaging may
                        // be missing: the conversions below then receive 0 units per parcel and a
                        // null packaging code.
                        Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(produit.CondiProduitId.Value);
                        Emballage emballageDuCondi = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
                        MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                        // Shared fields are filled first, so the specific assignments that follow
                        // can override whatever the common helper set.
                        RenseignerMvtComptaMatDetailCommun(mvtComptaMatDetail,
                                                           sensMvtComptaMat,
                                                           parentMvtComptaMatDetailId,
                                                           docATransformer,
                                                           docDetailATransformer,
                                                           entreponFiscal.Id,
                                                           campagneCorrespondante == null ? null : (Guid?)campagneCorrespondante.Id,
                                                           estPourReintegration,
                                                           fournisseurDonnees,
                                                           gestionErreur);
                                            
                        // DetentionDroitId defaults to Suspendu. It is replaced by the product's
                        // default for this fiscal warehouse only when that default is a non-empty
                        // string.
                        mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        if (vinAlc != null)
                        {
                            var pDroit = fournisseurDonnees.DetentionDroitIdDefaut(docDetailArtAssATransformer.ProduitId, entreponFiscal.Id);
                            if (!string.IsNullOrEmpty(pDroit))
                            {
                                mvtComptaMatDetail.DetentionDroitId = pDroit;
                            }
                        }
                        else
                        {
                            mvtComptaMatDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        }

                        // The fiscal state ends up as the associated line's default state, since a
                        // VinAlc was required to get this far.
                        mvtComptaMatDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        if (vinAlc != null)
                        {
                            mvtComptaMatDetail.EtatFiscalLogeId = docDetailArtAssATransformer.EtatFiscalLogeDefautId;
                        }

                        mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Normal);
                        mvtComptaMatDetail.VinAlcId = vinAlc.Id;
                        mvtComptaMatDetail.ProduitId = produit.Id;
                        mvtComptaMatDetail.Reference = produit.Code;

                        //lot
                        var lotUtilise = fournisseurDonnees.LotUtilise(docDetailArtAssATransformer.LotId);
                        // With no conditioning, the conditioning type, centilisation, quantity,
                        // volume and container type stay as the common helper left them, and the
                        // RCA commercialisation step is skipped.
                        if (condiUtilise != null)
                        {
                            mvtComptaMatDetail.TypeConditionnementId = GestionCom.Produits.ProduitRules.DonnerTypeConditionnement(condiUtilise);
                            mvtComptaMatDetail.Centilisation = condiUtilise.Volume;
                            // Loge chooses the order of derivation. A Loge conditioning starts
                            // from a count and derives the volume, with a Bouteille container.
                            // Otherwise the volume is computed first from the conditioning volume
                            // and the count is derived from it, with a Vrac container.
                            if (condiUtilise.Loge)
                            {
                                // The count is the main quantity times the units per associated
                                // line, e.g. 2 × 6 = 12. It is negated to −12 when
                                // EstTypeDocumentsInversesGenerantComptaMatNegatif returns true
                                // for this document type and reintegration flag.
                                if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                                {
                                    mvtComptaMatDetail.Quantite = -quantite * docDetailArtAssATransformer.Quantite;
                                }
                                else
                                {
                                    mvtComptaMatDetail.Quantite = quantite * docDetailArtAssATransformer.Quantite;
                                }

                                mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                                // The volume is converted from that quantity read in the product's
                                // stock unit, using the conditioning volume and code and the
                                // packaging's units per parcel. Conversion problems land in result
                                // and are merged, not thrown.
                                mvtComptaMatDetail.Volume = StockRules.ConvQtStockVersVolume(mvtComptaMatDetail.Quantite,
                                    produit.UniteStockId,
                                    condiUtilise.Volume,
                                    condiUtilise.Code,
                                                    emballageDuCondi != null ? emballageDuCondi.QtColis : 0,
                                                    emballageDuCondi != null ? emballageDuCondi.Code : null,
                                    out var result);
                                gestionErreur.Merge(result);
                                //La quantité en comptamat est una quantité de bouteille (ou autre)
                                if (gestionErreur.IsSuccess && !string.Equals(produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.Ordinal))
                                {
                                    // This step runs only when the stock unit is not already
                                    // Quantite. It recomputes the count from the volume in the
                                    // Quantite unit, so the detail holds a unit count. It is
                                    // skipped once gestionErreur holds any error, including one
                                    // merged before this method ran.
                                    mvtComptaMatDetail.Quantite = Convert.ToDouble(StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume,
                                        StockCst.UniteStockCode.Quantite,
                                        condiUtilise.Volume,
                                        condiUtilise.Code,
                                                            emballageDuCondi != null ? emballageDuCondi.QtColis : 0,
                                                            emballageDuCondi != null ? emballageDuCondi.Code : null,
                                        out var error));
                                    gestionErreur.Merge(error);
                                }
                            }
                            else
                            {
                                // The volume is quantity × associated units × conditioning volume,
                                // e.g. 2 × 3 × 0.75 = 4.5, negated for the same inverse document
                                // types. The count is then derived back from that volume in the
                                // Quantite unit.
                                if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                                {
                                    mvtComptaMatDetail.Volume = -Convert.ToDecimal(quantite * docDetailArtAssATransformer.Quantite) * condiUtilise.Volume;
                                }
                                else
                                {
                                    mvtComptaMatDetail.Volume = Convert.ToDecimal(quantite * docDetailArtAssATransformer.Quantite) * condiUtilise.Volume;
                                }
                                mvtComptaMatDetail.Quantite = Convert.ToDouble(StockRules.ConvVolumeVersQtStock(mvtComptaMatDetail.Volume,
                                    StockCst.UniteStockCode.Quantite,
                                    condiUtilise.Volume,
                                    condiUtilise.Code,
                                                        emballageDuCondi != null ? emballageDuCondi.QtColis : 0,
                                                        emballageDuCondi != null ? emballageDuCondi.Code : null,
                                    out var result2));
                                gestionErreur.Merge(result2);
                                mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac);
                            }

                            // The RCA check takes the product, its VinAlc, the appellation looked
                            // up by InaoAppelationId, the register-of-cellar flag and the
                            // conditioning. A commercialisation type is computed only when the
                            // check returns true and the associated line has a lot. It is built
                            // from the lot's type, registration flag, number and draw date, plus
                            // the delivery date.
                            BusinessResult<bool> produitDeClasse = ProduitRules.EstProduitContexteChampagneRCA(produit,
                                                                                               vinAlc,
                                                                                               fournisseurDonnees.AppellationRCA(vinAlc.InaoAppelationId),
                                                                                               fournisseurDonnees.EstConcerneRegistreDeCave,
                                                                                               condiUtilise);
                            gestionErreur.Merge(produitDeClasse);
                            if (produitDeClasse.Value && lotUtilise != null)
                            {
                                BusinessResult<TypeCommercialisationEnum> typeCommercialisationResult =
                                    MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(
                                        LotRules.ConvertirTypeCommercialisationComptaMat(lotUtilise.TypeCommercialisation),
                                        lotUtilise.EstInscritComptaMatCommercialisation,
                                        lotUtilise.NrLot,
                                        lotUtilise.DtTirage,
                                        docDetailATransformer.DtLivraison);
                                gestionErreur.Merge(typeCommercialisationResult);
                                mvtComptaMatDetail.TypeCommercialisation = typeCommercialisationResult.Value;
                            }
                        }

                        // Vintage and degree come from the associated product itself, not from the
                        // document line. The degree is written only when the product has one, and
                        // the title type only when the line's is non-empty.
                        mvtComptaMatDetail.MillesimeId = produit.MillesimeId;

                        // The lot number is copied only when the associated line's lot was found.
                        // Otherwise NrLot keeps its earlier value.
                        if (lotUtilise != null)
                        {
                            mvtComptaMatDetail.NrLot = lotUtilise.NrLot;
                        }

                        // The sense is stored as its data value, matching how the type and
                        // container ids are stored above.
                        mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);

                        if (produit.Degre.HasValue)
                        {
                            mvtComptaMatDetail.Degre = produit.Degre.Value;
                        }

                        if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                        {
                            mvtComptaMatDetail.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                        }

                        //Sur Campgn. Cela ne vaut pas trop le coup de mettre en place pour le Vin (mvt réservé aux achats de vin)
                        //Sur Cuverie, cela ne vaut pas trop le coup de mettre en place le prix de vente
                        if (mvtComptaMatDetail.Volume != 0m && docDetailATransformer.PrixUnitaireHT != 0m)
                        {
                            // This computes the sale price per unit of volume: the main line's
                            // Quantite × PrixUnitaireHT ÷ movement volume, e.g. 10 × 5 ÷ 7.5 ≈
                            // 6.67. The zero-volume test before it keeps the decimal division from
                            // throwing DivideByZeroException. Without a line quantity, PrixVente
                            // is left unset.
                            if (docDetailATransformer.Quantite.HasValue)
                            {
                                mvtComptaMatDetail.PrixVente = Convert.ToDecimal(docDetailATransformer.Quantite.Value) * docDetailATransformer.PrixUnitaireHT / mvtComptaMatDetail.Volume;
                            }
                        }
                        // The detail is appended before the register and capsule builders run. The
                        // capsule block below still sets fields on mvtComptaMatDetail after this
                        // Add.
                        mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);

                        // The special-register builder gets the same movement, sense, parent,
                        // document, line, associated line, multiplier and shared error result as
                        // this method.
                        CreerMvtComptaMatDetailArtAssRegistreEsp(mvtComptaMatARenvoyer,
                                                                 sensMvtComptaMat,
                                                                 parentMvtComptaMatDetailId,
                                                                 docATransformer,
                                                                 docDetailATransformer,
                                                                 docDetailArtAssATransformer,
                                                                 quantite,
                                                                 estPourReintegration,
                                                                 fournisseurDonnees,
                                                                 gestionErreur);

                        //Si la capsule n'est pas déjà effectué.
                        if (!mvtCapsuleDejaEffectue)
                        {
                            // When mvtCapsuleDejaEffectue is true, no capsule is looked up and
                            // mvtCapsuleEffectue stays false. Otherwise the associated line's
                            // default capsule is used, and a missing capsule simply skips this
                            // part.
                            var capsule = fournisseurDonnees.CapsuleUtilise(docDetailArtAssATransformer.CapsuleDefautId);
                            if (capsule != null)
                            {
                                Guid? mvtComptaMatDetailIdCree;
                                // The capsule line counts the same units as the product detail
                                // (quantite × associated quantity) and is written with the
                                // LigneProduitSousCrd kind of capsule line.
                                CreerMvtComptaMatDetailCapsule(out mvtComptaMatDetailIdCree,
                                                                mvtComptaMatARenvoyer,
                                                                sensMvtComptaMat,
                                                                parentMvtComptaMatDetailId,
                                                                docATransformer,
                                                                docDetailATransformer,
                                                                capsule.Id,
                                                                quantite * (Double)docDetailArtAssATransformer.Quantite,
                                                                fournisseurDonnees,
                                                                TypeEcritureLigneCapsule.LigneProduitSousCrd,
                                                                estPourReintegration,
                                                                gestionErreur);

                                // The flag is raised once the capsule builder has been called,
                                // even if that builder reports no created detail id.
                                mvtCapsuleEffectue = true;

                                // The product detail takes the capsule's taxable category, colour
                                // and type only when the capsule detail was really created.
                                // Centilisation is set again to the conditioning volume, or to 0
                                // with no conditioning.
                                if (!GuidHelper.IsNullOrEmpty(mvtComptaMatDetailIdCree))
                                {
                                    mvtComptaMatDetail.CategPdtImposableId = GestionCom.Produits.CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);
                                    mvtComptaMatDetail.Centilisation = condiUtilise != null ? condiUtilise.Volume : 0;
                                    mvtComptaMatDetail.CouleurCapsuleId = capsule.CouleurCapsuleId;
                                    mvtComptaMatDetail.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                                }
                            }
                        }
                    }
                }
            }

            // The flag is true whenever a VinAlc was found, even if no detail was written for lack
            // of a fiscal warehouse or campaign. It is false when the product or its VinAlc is
            // missing.
            mvtVinAlcEffectue = vinAlc != null;
        }

        /// <summary>
        /// Création du mouvement de comptamat pour un article vrac.
        /// </summary>
        /// <param name="idMvtComptaMatDetailCree">Id du détail comptamat créé (null si pas créé)</param>
        /// <param name="mvtComptaMatARenvoyer">Mouvement de comptamat à renvoyer</param>
        /// <param name="sensMvtComptaMat">Sens du mouvement de comptamat</param>
        /// <param name="parentMvtComptaMatDetailId">Details de comptamat parent</param>
        /// <param name="docATransformer">est le document a Transformer E_DOCUMENT</param>
        /// <param name="docDetailATransformer">est le Detail du document a Transformer E_DOCDETAIL</param>
        /// <param name="estPourReintegration">Permet de savoir s'il faut créer le mouvement pour un retour d'avoir ou une réintégration</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="gestionErreur">Gestion d'erreur de retour</param>
        /// <remarks>Cette méthode se base sur celle de ComptaMatFiche.CreerFicheArticleParentComplete</remarks> 
        private static void CreerMvtComptaMatDetailVrac(out Guid? idMvtComptaMatDetailCree,
            MvtComptaMat mvtComptaMatARenvoyer,
            ParametreCst.MvtComptaMatSens sensMvtComptaMat,
            Guid? parentMvtComptaMatDetailId,
            Document docATransformer,
            DocDetail docDetailATransformer,
            Boolean estPourReintegration,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            BusinessResult gestionErreur)
        {
            // The id stays null whenever no detail is created: no product, no VinAlc, no fiscal
            // warehouse, or no campaign for a non-provisional document.
            idMvtComptaMatDetailCree = null;
            // Bulk lines read the product through the line's Produit object, so Produit must be
            // set on the line before this is called.
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
            if (produit != null)
            {
                VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);
                // The conditioning lookup may return null. The conditioning type then falls back
                // to Cubitainer below.
                Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
                if (vinAlc != null)
                {
                    EntrFisc entreponFiscal = null;
                    Campagne campagneCorrespondante = null;

                    // Warehouse and campaign follow the same rules as the associated-article
                    // builder. Transfer entries use the destination depot and company, with casts
                    // that throw on null ids. Everything else uses the line's own depot and
                    // company, with no campaign lookup for provisional documents.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        entreponFiscal = fournisseurDonnees.GetEntrepotFiscal((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId);
                        campagneCorrespondante = fournisseurDonnees.GetCampagneCorrespondante((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId, docDetailATransformer.DtLivraison);
                    }
                    else
                    {
                        entreponFiscal = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            campagneCorrespondante = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }

                    if (entreponFiscal != null && (campagneCorrespondante != null || fournisseurDonnees.DocumentPrevisionnel))
                    {
                        //Nouveaux détails
                        MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                        RenseignerMvtComptaMatDetailCommun(mvtComptaMatDetail,
                                                           sensMvtComptaMat,
                                                           parentMvtComptaMatDetailId,
                                                           docATransformer,
                                                           docDetailATransformer,
                                                           entreponFiscal.Id,
                                                           campagneCorrespondante == null ? null : (Guid?)campagneCorrespondante.Id,
                                                           estPourReintegration,
                                                           fournisseurDonnees,
                                                           gestionErreur);
                        
                        // The new detail's id is handed back through the out parameter right after
                        // the common fields are filled, before the remaining fields are set.
                        idMvtComptaMatDetailCree = mvtComptaMatDetail.Id;
                        // DetentionDroitId is chosen by DeterminerDetentionDroit from the document
                        // type, sense, document, line and provider. The fiscal state is copied
                        // from the line's product.
                        mvtComptaMatDetail.DetentionDroitId = DeterminerDetentionDroit(docATransformer.TypeDocument, sensMvtComptaMat, docATransformer, docDetailATransformer, fournisseurDonnees);
                        mvtComptaMatDetail.EtatFiscalLogeId = docDetailATransformer.Produit.EtatFiscalId;
                        mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Normal);
                        mvtComptaMatDetail.VinAlcId = vinAlc.Id;

                        // The detail points at the bulk product linked to the line's product, not
                        // at the product itself. ProduitVracUtilise must return a product, since
                        // its Id and Code are read without a check. Centilisation is fixed at 1
                        // for bulk.
                        Produit produitVrac = fournisseurDonnees.ProduitVracUtilise(produit.Id);

                        mvtComptaMatDetail.ProduitId = produitVrac.Id;
                        mvtComptaMatDetail.Reference = produitVrac.Code;
                        mvtComptaMatDetail.Centilisation = 1;

                        //Capsule a la destination 
                        if (string.Equals(mvtComptaMatDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal)
                            && string.Equals(docDetailATransformer.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                            && !GuidHelper.IsNullOrEmpty(docDetailATransformer.CapsuleId))
                        {
                            // Capsule data is copied only when all three hold: DetentionDroitId is
                            // Suspendu, the product's fiscal state is SousCRD, and the line has a
                            // capsule id. The capsule is dereferenced directly, so the lookup must
                            // find it. No separate capsule movement line is written here, only the
                            // detail's capsule fields.
                            var capsule = fournisseurDonnees.CapsuleUtilise(docDetailATransformer.CapsuleId);
                            mvtComptaMatDetail.CategPdtImposableId = GestionCom.Produits.CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);

                            mvtComptaMatDetail.CouleurCapsuleId = capsule.CouleurCapsuleId;
                            mvtComptaMatDetail.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                        }

                        //Quantité
                        if (docDetailATransformer.Volume.HasValue)
                        {
                            // Volume and Quantite both take the line volume, e.g. 225 gives 225
                            // and 225, or −225 and −225 for inverse document types. Without a line
                            // volume, both keep whatever the common helper set.
                            if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                            {
                                mvtComptaMatDetail.Volume = -docDetailATransformer.Volume.Value;
                                mvtComptaMatDetail.Quantite = -Convert.ToDouble(docDetailATransformer.Volume.Value);
                            }
                            else
                            {
                                mvtComptaMatDetail.Volume = docDetailATransformer.Volume.Value;
                                mvtComptaMatDetail.Quantite = Convert.ToDouble(docDetailATransformer.Volume.Value);
                            }
                        }

                        // The container type is always Vrac here, whatever the conditioning turns
                        // out to be.
                        mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Vrac);

                        if (condiUtilise != null)
                        {
                            mvtComptaMatDetail.TypeConditionnementId = GestionCom.Produits.ProduitRules.DonnerTypeConditionnement(condiUtilise);
                        }
                        else
                        {
                            mvtComptaMatDetail.TypeConditionnementId = TypeConditionnementEnum.Cubitainer;
                        }

                        // Vintage is recorded only when the VinAlc is flagged Millesime. Unlike
                        // the associated-article builder, the degree below comes from the document
                        // line, not the product.
                        if (vinAlc.Millesime)
                        {
                            mvtComptaMatDetail.MillesimeId = produit.MillesimeId;
                        }

                        //lot
                        var lotUtilise = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);
                        // The lot is looked up from the line product's LotId. When none is found,
                        // NrLot is left as set earlier.
                        if (lotUtilise != null)
                        {
                            mvtComptaMatDetail.NrLot = lotUtilise.NrLot;
                        }

                        mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);

                        if (docDetailATransformer.Degre.HasValue)
                        {
                            mvtComptaMatDetail.Degre = docDetailATransformer.Degre.Value;
                        }

                        if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                        {
                            mvtComptaMatDetail.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                        }

                        //Sur Campgn. Cela ne vaut pas trop le coup de mettre en place pour le Vin (mvt réservé aux achats de vin)
                        //Sur Cuverie, cela ne vaut pas trop le coup de mettre en place le prix de vente
                        if (mvtComptaMatDetail.Volume != 0m && docDetailATransformer.PrixUnitaireHT != 0m)
                        {
                            // This uses the same price formula as the associated-article builder,
                            // e.g. Quantite 4 × PrixUnitaireHT 300 ÷ volume 225 ≈ 5.33. The
                            // enclosing volume test prevents a division by zero.
                            if (docDetailATransformer.Quantite.HasValue)
                            {
                                mvtComptaMatDetail.PrixVente = Convert.ToDecimal(docDetailATransformer.Quantite.Value) * docDetailATransformer.PrixUnitaireHT / mvtComptaMatDetail.Volume;
                            }
                        }
                        // The third-party CRD flag is copied as is from the document line.
                        mvtComptaMatDetail.EstCRDTiers = docDetailATransformer.EstCRDTiers;
                        mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);

                        //On fait le parent du DetailArticle
                        if (docDetailATransformer.MvtComptaMatDetailId == null)
                        {
                            // Only the first detail created for a line is stored as its
                            // MvtComptaMatDetailId. An existing link is never replaced, so later
                            // calls for the same line keep the earlier one.
                            docDetailATransformer.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the derived-product code for a movement line. The default is the product's own
        /// ProduitDeriveId, which a CUVE_PRODUIT_ADDITIONNEL product replaces with the coupage or
        /// collage cuverie code according to its additional-product type. Callers must check the
        /// result's errors as well as Value, because an unhandled type still returns a Value.
        /// </summary>
        private static BusinessResult<string> DonnerLigneProduitDeriveId(Produit produit, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            BusinessResult<string> methodResult = new BusinessResult<string>();
            methodResult.Value = produit.ProduitDeriveId;

            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.Ordinal))
            {
                // The additional-product record is read without a null check, so one must exist
                // for every product of this type.
                PdtAdditionnel PdtAdditionnelUtilise = fournisseurDonnees.PdtAdditionnelUtilise(produit.Id);
                switch (PdtAdditionnelUtilise.TypePdtAdditionnel)
                {
                    case TypePdtAdditionnelEnum.Coupage:
                        methodResult.Value = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.CoupageCuverie);
                        break;
                    case TypePdtAdditionnelEnum.Collage:
                        methodResult.Value = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.CollageCuverie);
                        break;
                    // Any other additional-product type merges the "not handled" error from
                    // MvtStockRules. Value then stays the product's own ProduitDeriveId.
                    default:
                        ((BusinessResult)methodResult).Merge(MvtStockRules.ErreurPdtAdditionnelNonGere());
                        break;
                }
            }

            // The same result object carries both the chosen code and any merged error back to the
            // caller.
            return methodResult;
        }
    }
}
