/*
 * Builds the material-accounting detail lines that a document line produces when a document is
 * transformed. CreerMvtComptaMatDetailArtic handles an article line: it looks the product up
 * through the data provider, sends capsule, additional-product and oenological-product types to
 * their own builders, and builds a wine/alcohol line itself for the rest.
 * CreerMvtComptaMatDetailCapsule builds a capsule line only after
 * EstLigneDetailCapsuleAvecComptaMatiere, and for depot transfers its transfer helper, accept the
 * capsule. GererArticlesAssociesComptaMat walks associated articles recursively and multiplies
 * quantities at each level. The shown builders append to mvtComptaMatARenvoyer.Details, return the
 * new line's id through the out parameter, and merge rule results into gestionErreur.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Reglement.Cheque;
using Lanlavik.GC.GestionCom.Reglement;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Approvisionnements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.ProduitsPartenaireNegoce;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Gamma.Declarations;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Clients.Offre;
using Lanlavik.GC.GestionCom.Prospection;
using Lanlavik.GC.GestionCom.Rules.Qualification;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe de transformation d'un document en un autre type de document.
    /// </summary>
    public partial class DocumentTransformation
    {
        /// <summary>
        /// Entry point for one article line. The new line's id comes back through
        /// idMvtComptaMatDetailCree, which stays null when nothing is added: for example, when the
        /// product is unknown, the wine has no fiscal warehouse, or no campaign is found on a
        /// non-provisional document. Products that have a stock unit go through the type dispatch
        /// or the wine branch. Products without one can only produce bulk or derived lines.
        /// </summary>
        private static void CreerMvtComptaMatDetailArtic(
            out Nullable<Guid>             idMvtComptaMatDetailCree,
            MvtComptaMat                   mvtComptaMatARenvoyer,
            ParametreCst.MvtComptaMatSens  sensMvtComptaMat,
            Nullable<Guid>                 parentMvtComptaMatDetailId,
            Document                       docATransformer,
            DocDetail                      docDetailATransformer,
            bool                           estPourReintegration,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            BusinessResult                 gestionErreur
        )
        {
            // On renseigne l'id à nul si on ne récupère pas de mouvement comptable matière à la fin de se traitement
            idMvtComptaMatDetailCree = null;

            // The product is resolved from the provider's cache by id. A null result skips both
            // branches below, so the method ends with a null id.
            Produit prod = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);

            // Only products with a stock unit can produce capsule, additional, oenological or wine
            // lines. Products without one fall to the else branch near the end.
            if (prod != null && !String.IsNullOrEmpty(prod.UniteStockId))
            {
                // A capsule sold as an article passes its own product id as capsuleId and the line
                // quantity. LigneArticleCapsule makes EstLigneDetailCapsuleAvecComptaMatiere
                // accept it whatever the direction.
                if (Object.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CAPSULE))
                {
                    // Capsule
                    CreerMvtComptaMatDetailCapsule(
                        out idMvtComptaMatDetailCree,
                        mvtComptaMatARenvoyer,
                        sensMvtComptaMat,
                        parentMvtComptaMatDetailId,
                        docATransformer,
                        docDetailATransformer,
                        docDetailATransformer.Produit.Id,
                        docDetailATransformer.Quantite.Value,
                        fournisseurDonnees,
                        TypeEcritureLigneCapsule.LigneArticleCapsule,
                        estPourReintegration,
                        gestionErreur  
                    );
                    // Each typed builder sets the out id itself, so the method returns at once and
                    // the wine logic below never runs for these types.
                    return;
                }

                // Additional products in tanks use the same derived-product builder that the
                // stock-unit-less branch uses for products with a ProduitDeriveId.
                if(Object.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL))
                {
                    CreerMvtComptaMatDetailProduitDerive(
                        out idMvtComptaMatDetailCree,
                        mvtComptaMatARenvoyer,
                        sensMvtComptaMat,
                        parentMvtComptaMatDetailId,
                        docATransformer,
                        docDetailATransformer,
                        estPourReintegration,
                        fournisseurDonnees,
                        gestionErreur
                    );
                    return;
                }
                // Oenological products have their own builder and, like the other typed cases, do
                // not fall through to the wine handling.
                if (Object.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
                {
                    CreerMvtComptaMatDetailPdtOeno(
                        out idMvtComptaMatDetailCree,
                        mvtComptaMatARenvoyer,
                        sensMvtComptaMat,
                        parentMvtComptaMatDetailId,
                        docATransformer,
                        docDetailATransformer,
                        estPourReintegration,
                        fournisseurDonnees,
                        gestionErreur
                    );
                    return;
                }

                // A product with no wine/alcohol record adds nothing here, and the out id stays
                // null.
                VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);

                if (vinAlcUtilise != null)
                {
                    // Ajoute ligne si c'est un vin
                    EntrFisc unEntrFisc = null;
                    Campagne unCampagne = null;

                    // For the entry side of a depot transfer, the fiscal warehouse and campaign
                    // come from the destination depot and company. The nullable casts throw if
                    // either destination id is missing, so transfer lines must carry both. In this
                    // case the campaign is looked up even for provisional documents.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree)
                    {
                        unEntrFisc = fournisseurDonnees.GetEntrepotFiscal((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId );
                        unCampagne = fournisseurDonnees.GetCampagneCorrespondante((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId, docDetailATransformer.DtLivraison);
                    }
                    else
                    {
                        unEntrFisc = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                        // On a provisional document the campaign is not looked up, so the line is
                        // built with a null campaign id.
                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            unCampagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }

                    // A line needs a fiscal warehouse and either a campaign or a provisional
                    // document. Example: a confirmed order whose delivery date matches no campaign
                    // adds no line.
                    if (unEntrFisc != null && (unCampagne != null || fournisseurDonnees.DocumentPrevisionnel))
                    {
                        Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                        MvtComptaMatDetail ligneMvtComptaMat = new MvtComptaMatDetail();
                        
                        // The common fill gives the line its identity and the shared fields. The
                        // id is read straight afterwards, so the out value matches the line that
                        // is appended at the end of this block.
                        RenseignerMvtComptaMatDetailCommun(
                            ligneMvtComptaMat,
                            sensMvtComptaMat,
                            parentMvtComptaMatDetailId,
                            docATransformer,
                            docDetailATransformer,
                            unEntrFisc.Id,
                            (unCampagne != null ? (Guid?)unCampagne.Id : null),
                            estPourReintegration,
                            fournisseurDonnees,
                            gestionErreur
                        );
                        idMvtComptaMatDetailCree = ligneMvtComptaMat.Id;

                        // The duty status worked out here drives the later checks: the
                        // suspended-duty capsule block and the CRD-tiers forced taxation both
                        // compare against this value.
                        ligneMvtComptaMat.DetentionDroitId = DeterminerDetentionDroit(docATransformer.TypeDocument, sensMvtComptaMat, docATransformer, docDetailATransformer, fournisseurDonnees);

                        // Contexte RCA ?
                        Lot lot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);
                        // The RCA test gets the appellation for the wine's INAO id and the
                        // cellar-register flag. Its messages are merged into gestionErreur even
                        // when the result is false.
                        BusinessResult<bool> brEstProduitEnContexteRCA = ProduitRules.EstProduitContexteChampagneRCA(prod, vinAlcUtilise, fournisseurDonnees.AppellationRCA(vinAlcUtilise.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, condi);
                        gestionErreur.Merge(brEstProduitEnContexteRCA);
                        // The commercialisation type is overridden only when the product is in the
                        // RCA context and a lot is known. It is derived from the lot's own type,
                        // its registration flag, its number and draw date, and the delivery date.
                        if (brEstProduitEnContexteRCA.Value && lot != null)
                        {
                            BusinessResult<TypeCommercialisationEnum> brDonnerTypeCommercialisationComptaMatRCA = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA
                                    (
                                        LotRules.ConvertirTypeCommercialisationComptaMat(lot.TypeCommercialisation),
                                        lot.EstInscritComptaMatCommercialisation,
                                        lot.NrLot,
                                        lot.DtTirage,
                                        docDetailATransformer.DtLivraison
                                    );
                            gestionErreur.Merge(brDonnerTypeCommercialisationComptaMatRCA);
                            ligneMvtComptaMat.TypeCommercialisation = brDonnerTypeCommercialisationComptaMatRCA.Value;
                        }

                        // When duties are suspended and the product is logged under CRD with a
                        // capsule chosen on the line, the line carries that capsule's taxable
                        // category, colour and type. The capsule is read through the provider by
                        // the line's CapsuleId.
                        if (string.Equals(ligneMvtComptaMat.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal)
                            && string.Equals(docDetailATransformer.Produit.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.Ordinal)
                            && !GuidHelper.IsNullOrEmpty(docDetailATransformer.CapsuleId))
                        {
                            // Capsule
                            Capsule capsule = fournisseurDonnees.CapsuleUtilise(docDetailATransformer.CapsuleId);
                            // The taxable category comes from the capsule colour alone.
                            ligneMvtComptaMat.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);
                            // Capsule
                            ligneMvtComptaMat.Centilisation = condi != null ? condi.Volume : 0;
                            ligneMvtComptaMat.CouleurCapsuleId = capsule.CouleurCapsuleId;
                            ligneMvtComptaMat.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                        }

                        // The fiscal state is copied from the document line's product, not from
                        // the resolved product.
                        ligneMvtComptaMat.EtatFiscalLogeId = docDetailATransformer.Produit.EtatFiscalId;
                        
                        // Wine lines are typed as Transformation, while capsule lines further down
                        // use the Capsule movement type.
                        ligneMvtComptaMat.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Transformation);
                        ligneMvtComptaMat.VinAlcId = vinAlcUtilise.Id;
                        ligneMvtComptaMat.ProduitId = prod.Id;
                        ligneMvtComptaMat.Reference = prod.Code;
                        // Quantity, volume, container type and packaging type are set only when a
                        // packaging record exists. Without one they keep whatever the common fill
                        // or the defaults left in place.
                        if (condi != null)
                        {
                            // Centilisation
                            ligneMvtComptaMat.Centilisation = condi.Volume;
                            // Inverse document types, depending also on the reintegration flag,
                            // store negative amounts. Example: a quantity of 12 becomes -12, and a
                            // volume of 9 becomes -9.
                            if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                            {
                                ligneMvtComptaMat.Quantite = (-1) * docDetailATransformer.Quantite.Value;
                            }
                            else
                            {
                                ligneMvtComptaMat.Quantite = docDetailATransformer.Quantite.Value;
                            }
                            
                            if (docDetailATransformer.Volume != null)
                            {
                                if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                                {
                                    ligneMvtComptaMat.Volume = (-1) *  (decimal)docDetailATransformer.Volume.Value ;
                                }
                                else
                                {
                                    ligneMvtComptaMat.Volume = (decimal)docDetailATransformer.Volume.Value;
                                }
                            }

                            // The packaging's Loge flag is the only thing that chooses between the
                            // Loge and Bouteille container codes.
                            if (condi.Loge)
                            {
                                // Si le flag loge du conditionnement est à vrai, on défini le type de contenant à Loge
                                ligneMvtComptaMat.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Loge);
                            }
                            else
                            {
                                // Sinon, on défini le type de contenant à Bouteille
                                ligneMvtComptaMat.TypeContenantId = EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille);
                            }

                            ligneMvtComptaMat.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condi);
                        }
                        // The vintage always comes from the resolved product. The lot number is
                        // copied only when a lot was found.
                        ligneMvtComptaMat.MillesimeId = prod.MillesimeId;
                        if (lot != null)
                        {
                            ligneMvtComptaMat.NrLot = lot.NrLot;
                        }
                        ligneMvtComptaMat.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);
                        if (docDetailATransformer.Degre != null) ligneMvtComptaMat.Degre = docDetailATransformer.Degre.Value;

                        // An empty transport-document type on the line leaves the value from the
                        // common fill unchanged.
                        if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                        {
                            ligneMvtComptaMat.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                        }

                        // The price per unit of volume is total HT divided by the line's volume,
                        // and it needs a non-zero volume and price. Example: 6 × 10 / 4.5 ≈ 13.33.
                        // On an inverse document the volume is negative while the quantity used
                        // here is not, so the result is negative.
                        if (
                            ligneMvtComptaMat.Volume != (decimal)0
                            && docDetailATransformer.PrixUnitaireHT != (decimal)0
                            && docDetailATransformer.Quantite != null
                            )
                        {
                            ligneMvtComptaMat.PrixVente = System.Convert.ToDecimal(docDetailATransformer.Quantite.Value) * docDetailATransformer.PrixUnitaireHT / ligneMvtComptaMat.Volume;
                        }

                        // Gestion CRD tiers en suspension
                        if(docDetailATransformer.EstCRDTiers && unEntrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.AucunStatutDeclarant)
                        {
                            ligneMvtComptaMat.EstCRDTiers = docDetailATransformer.EstCRDTiers;
                            // A suspended outgoing CRD-tiers line is forced taxable unless its
                            // transport-document type is AcquitSus. An empty type also forces
                            // taxation.
                            if (string.Equals(ligneMvtComptaMat.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal)
                                && string.Equals(ligneMvtComptaMat.MvtComptaMatSensId, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.Ordinal))
                            {
                                if(string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId)
                                    || !string.Equals(docDetailATransformer.TypeTitreMvtId, EnumHelper.GetDataValue(ParametreCst.TypeTitreMvtEnum.AcquitSus)))
                                {
                                    ligneMvtComptaMat.ForcerTaxable = true;
                                }
                            }
                        }

                        mvtComptaMatARenvoyer.Details.Add(ligneMvtComptaMat);
                    }
                }
            }
            else if (prod != null)
            {
                // Bulk and derived lines are not exclusive. When both run, the id written by the
                // derived-product builder replaces the bulk one in the out parameter.
                if (prod.SortirVracAuto)
                {
                    CreerMvtComptaMatDetailVrac(
                        out idMvtComptaMatDetailCree,
                        mvtComptaMatARenvoyer, 
                        sensMvtComptaMat,
                        parentMvtComptaMatDetailId,
                        docATransformer, 
                        docDetailATransformer,
                        estPourReintegration,
                        fournisseurDonnees,
                        gestionErreur  
                    );
                }
                if (!String.IsNullOrEmpty(prod.ProduitDeriveId))
                {
                    CreerMvtComptaMatDetailProduitDerive(
                        out idMvtComptaMatDetailCree,
                        mvtComptaMatARenvoyer,
                        sensMvtComptaMat,
                        parentMvtComptaMatDetailId,
                        docATransformer,
                        docDetailATransformer,
                        estPourReintegration,
                        fournisseurDonnees,
                        gestionErreur
                    );
                }
            }
        }

        /// <summary>
        /// Decides whether a capsule entering through a depot transfer is recorded. The origin
        /// warehouse comes from the source depot, and unEntrFisc is the destination one. A transfer
        /// within the same fiscal warehouse always gives false.
        /// </summary>
        private static bool EstLigneDetailCapsuleAvecComptaMatiereEntreeTransfertEntreDepot(
            Document docATransformer,
            DocDetail docDetailATransformer, 
            Capsule capsule,
            EntrFisc unEntrFisc,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            bool ret = false;
            EntrFisc unEntrFiscOrigine = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                    
            // The fiscal warehouse ids are compared to detect a transfer inside one warehouse.
            if(unEntrFiscOrigine != null && GuidHelper.IsEqual(unEntrFiscOrigine.Id, unEntrFisc.Id))
            {
                // Le transfert Depot à Depot est interdit à l'intérieur d'un même entrepot fiscal
                ret = false;
            }
            else
            {
                // The capsule payment mode is derived from the capsule type and the destination
                // warehouse. A null mode always gives false below.
                ParametreCst.ModePaieCapsEnum? unModePaiementCapsuleEnum = EntrFiscRules.SortieCapsule(capsule.TypeDeCapsule, unEntrFisc);
                // When the destination has no declarant status or the origin warehouse is unknown,
                // the capsule counts if the entering duty status is not Acquitte and the mode is
                // neither null nor Klopfung. The Acquitte comparison ignores case.
                if(unEntrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.AucunStatutDeclarant || unEntrFiscOrigine == null)
                {
                    ret = !string.Equals(DeterminerDetentionDroit(docATransformer.TypeDocument, ParametreCst.MvtComptaMatSens.Entree, docATransformer, docDetailATransformer, fournisseurDonnees), ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase) &&
                        unModePaiementCapsuleEnum != null && unModePaiementCapsuleEnum != ParametreCst.ModePaieCapsEnum.Klopfung;
                }
                else
                {
                    // Between two declaring warehouses, the Sortie payment mode is excluded as
                    // well, because the capsule was already accounted at exit.
                    ret = !string.Equals(DeterminerDetentionDroit(docATransformer.TypeDocument, ParametreCst.MvtComptaMatSens.Entree, docATransformer, docDetailATransformer, fournisseurDonnees), ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase) &&
                        unModePaiementCapsuleEnum != null && unModePaiementCapsuleEnum != ParametreCst.ModePaieCapsEnum.Klopfung && unModePaiementCapsuleEnum != ParametreCst.ModePaieCapsEnum.Sortie;
                }
            }

            return ret;
        }

        /// <summary>
        /// Decides whether a capsule line is written to material accounting. Article capsules
        /// always count. Exits, and entries that the document type treats as reintegration, count
        /// when paid. Other entries count only on TransfertDepot documents, through the transfer
        /// helper. Any other case returns false.
        /// </summary>
        private static bool EstLigneDetailCapsuleAvecComptaMatiere(
            Document docATransformer, 
            DocDetail docDetailATransformer, 
            Capsule capsule, 
            ParametreCst.MvtComptaMatSens sensMvtComptaMat,
            TypeEcritureLigneCapsule typeEcritureLigneCapsule,
            bool estPourReintegration,
            EntrFisc unEntrFisc,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees
        )
        {
            bool ret = false;
            if (typeEcritureLigneCapsule == TypeEcritureLigneCapsule.LigneArticleCapsule)
            {
                ret = true;
            }
            else if (sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Sortie || (sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree && DocumentRules.EstTypeDocumentGenerantReintegration(docATransformer.TypeDocument, estPourReintegration)))
            {
                // Here the duty status is read from the document line's product with an ordinal
                // comparison, unlike the transfer helper, which computes the entering status
                // itself.
                ParametreCst.ModePaieCapsEnum? unModePaiementCapsuleEnum = EntrFiscRules.SortieCapsule(capsule.TypeDeCapsule, unEntrFisc);

                // Seule les capsules qui sont réellement payées sont concernées par l'affectation du compte matière:
                // c-à-d les capsules  
                // * qui ne viennent pas du stock à CAPSULE NEUTRE
                // * qui viennent du stock à CAPSULE MARQUEE (et elles sont nécessairement imposées à cause des types logiques vérifiées lors de la saisie des capsules du document sur la fenêtre det'.
                //       Pour les capsules du stock Capsule marquée, on exclue les klopfungs #3653 (on retient que le montant facturé est de 0 pour les klopfung, les caisses sont entrées mais ne sont pas déclarés en comptamat).
                // et les autres types logiques des entrepôts fiscaux sont vérifiés lors de la saisie de capsules du document sur la fenêtre det'.
                ret =   
                    !string.Equals(docDetailATransformer.Produit.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal) && (unModePaiementCapsuleEnum != null)
                    && (unModePaiementCapsuleEnum != ParametreCst.ModePaieCapsEnum.Klopfung);
            }
            else if (docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.TransfertDepot)
            {
                ret = EstLigneDetailCapsuleAvecComptaMatiereEntreeTransfertEntreDepot(
                    docATransformer, 
                    docDetailATransformer, 
                    capsule,
                    unEntrFisc,
                    fournisseurDonnees);
            }
            return ret;
        }

        /// <summary>
        /// Builds one capsule line for capsuleId and the given quantity. Neutral or unknown
        /// capsules, a missing fiscal warehouse or campaign, and a refusal from
        /// EstLigneDetailCapsuleAvecComptaMatiere all leave the out id null.
        /// </summary>
        private static void CreerMvtComptaMatDetailCapsule(
            out Nullable<Guid> idMvtComptaMatDetailCree,
            MvtComptaMat mvtComptaMatARenvoyer,
            ParametreCst.MvtComptaMatSens sensMvtComptaMat,
            Nullable<Guid> parentMvtComptaMatDetailId,
            Document docATransformer,
            DocDetail docDetailATransformer,
            Guid capsuleId,
            double quantite,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            TypeEcritureLigneCapsule typeEcritureLigneCapsule,
            bool estPourReintegration,
            BusinessResult gestionErreur  
        )
        {
            // On renseigne l'id à nul si on ne récupère pas de mouvement comptable matière à la fin de se traitement
            idMvtComptaMatDetailCree = null;

            // The capsule is looked up by the given id, which may be the article's product id or
            // the line's capsule.
            Capsule capsule = fournisseurDonnees.CapsuleUtilise(capsuleId);

            // Neutral capsules never produce a material-accounting line.
            if (capsule != null && capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Neutre)
            {
                // Creation de la ligne du mouvement comptat matière
                EntrFisc unEntrFisc = null;
                Campagne unCampagne = null;
                // Warehouse and campaign are chosen by the same rule as the wine branch: the
                // destination on transfer entries, and the source otherwise, with no campaign on
                // provisional documents.
                if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == ParametreCst.MvtComptaMatSens.Entree)
                {
                    unEntrFisc = fournisseurDonnees.GetEntrepotFiscal((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId );
                    unCampagne = fournisseurDonnees.GetCampagneCorrespondante((Guid)docDetailATransformer.DepotDestinationId, (Guid)docATransformer.SocieteDestinationId, docDetailATransformer.DtLivraison);
                }
                else
                {
                    unEntrFisc = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);
                    if (!fournisseurDonnees.DocumentPrevisionnel)
                    {
                        unCampagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                    }
                }
                
                

                if (unEntrFisc != null && ((unCampagne != null) || fournisseurDonnees.DocumentPrevisionnel))
                {
                    // Seule les capsules qui sont réellement payées sont concernées par l'affectation du compte matière:
                    // c-à-d les capsules 
                    // * qui ne viennent pas du stock à CAPSULE NEUTRE
                    // * qui viennent du stock à CAPSULE MARQUEE (et elles sont nécessairement imposées à cause des types logiques vérifiées lors de la saisie des capsules du document sur la fenêtre det'.
                    // Pour les capsules du stock Capsule marquée, on exclue les klopfungs #3653 (on retient que le montant facturé est de 0 pour les klopfung, les caisses sont entrées mais ne sont pas déclarés en comptamat)
                    // et les autres types logiques des entrepôts fiscaux sont vérifiés lors de la saisie de capsules du document sur la fenêtre det'
                    // #2387 on ne fait pas le double mouvement capsule entrant/sortant en dépôt mais un seul pour la journée des caisses)
                    // cas des droits payes sans mvts caps et sans le mouvement de comptat mat
                    if (EstLigneDetailCapsuleAvecComptaMatiere(docATransformer, docDetailATransformer, capsule, sensMvtComptaMat, typeEcritureLigneCapsule, estPourReintegration,
                        unEntrFisc, fournisseurDonnees))
                    {
                        // The line is created only after every check has passed, so a refused
                        // capsule leaves no partial line in Details.
                        MvtComptaMatDetail ligneMvtComptaMat = new MvtComptaMatDetail();
                             
                        RenseignerMvtComptaMatDetailCommun(
                            ligneMvtComptaMat,
                            sensMvtComptaMat,
                            parentMvtComptaMatDetailId,
                            docATransformer,
                            docDetailATransformer,
                            unEntrFisc.Id,
                            (unCampagne != null ? (Guid?)unCampagne.Id : null),
                            estPourReintegration,
                            fournisseurDonnees,
                            gestionErreur
                        );
                        idMvtComptaMatDetailCree = ligneMvtComptaMat.Id;

                        // Capsule lines are always recorded with suspended duties and no logged
                        // fiscal state, whatever the product's own values are.
                        ligneMvtComptaMat.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;

                        ligneMvtComptaMat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                        ligneMvtComptaMat.TypeMvtId = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Capsule);
                        ligneMvtComptaMat.TypeCapsuleId = EnumHelper.GetDataValue(capsule.TypeDeCapsule);
                        ligneMvtComptaMat.CouleurCapsuleId = capsule.CouleurCapsuleId;
                        ligneMvtComptaMat.Reference = capsule.Code;
                        // Capsule lines take their centilisation from the capsule's volume, not
                        // from a packaging record.
                        ligneMvtComptaMat.Centilisation = Convert.ToDecimal(capsule.Volume, CultureInfo.InvariantCulture);
                        // The taxable category is derived from the colour just copied from the
                        // capsule.
                        ligneMvtComptaMat.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(ligneMvtComptaMat.CouleurCapsuleId);

                        // Inverse document types negate the quantity passed in, for example 24
                        // becomes -24. No volume is set on capsule lines.
                        if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                        {
                            ligneMvtComptaMat.Quantite = (-1) * quantite;
                        }
                        else
                        {
                            ligneMvtComptaMat.Quantite = quantite;
                        }
                        ligneMvtComptaMat.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);
                        
                        if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                        {
                            ligneMvtComptaMat.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                        }

                        ligneMvtComptaMat.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsule);
                        mvtComptaMatARenvoyer.Details.Add(ligneMvtComptaMat);
                    }
                }
            }
        }

        /// <summary>
        /// Walks a tree of associated articles for one document line. Each level multiplies the
        /// quantity by the article's own quantity: with 6 at the top and an article of quantity 2,
        /// its children are processed with 12. The flags say whether a wine or capsule was already
        /// moved higher up.
        /// </summary>
        private static void GererArticlesAssociesComptaMat(MvtComptaMat mvtComptaMatARenvoyer,
                ParametreCst.MvtComptaMatSens sensMvtComptaMat, Nullable<Guid> parentMvtComptaMatDetailId,
                Document docATransformer, DocDetail docDetailATransformer,
                List<DocDetailArtAss> listeArticlesAssocies, double quantite,
                bool vinAlcDejaMouvemente,bool capsuleDejaMouvementee,
                bool estPourReintegration,
                FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
                BusinessResult gestionErreur
            )
        {
            // When no wine has been moved yet, every associated article is processed. Otherwise
            // the method only checks the RCA restriction and creates no line.
            if (!vinAlcDejaMouvemente)
            {
                // Récupére le produit
                if (fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id) != null)
                {
                    Boolean capsuleMouvementee = false;
                    Boolean vinAlcMouvemente = false;
                    foreach (DocDetailArtAss docDetailArtAss in listeArticlesAssocies)
                    {
                        Boolean vinAlcMouvementeArtAss;
                        Boolean capsuleMouvementeeArtAss;
                        // Each sibling receives the capsule flag passed into this call. The flags
                        // gathered from siblings reach only the nested calls made further on in
                        // the loop.
                        CreerMvtComptaMatDetailArtAss(mvtComptaMatARenvoyer, sensMvtComptaMat, parentMvtComptaMatDetailId,
                            docATransformer, docDetailATransformer, docDetailArtAss,
                            out vinAlcMouvementeArtAss, capsuleDejaMouvementee, out capsuleMouvementeeArtAss, quantite, estPourReintegration, fournisseurDonnees, gestionErreur);

                        // The flags accumulate with OR, so once any article moves a wine or
                        // capsule, later nested levels see it as already moved.
                        vinAlcMouvemente = vinAlcMouvemente || vinAlcMouvementeArtAss;
                        capsuleMouvementee = capsuleMouvementee || capsuleMouvementeeArtAss;
                        // Nested associated articles recurse with the multiplied quantity and the
                        // combined flags.
                        if (docDetailArtAss.ArticlesAssocies.Any())
                        {
                            GererArticlesAssociesComptaMat(mvtComptaMatARenvoyer, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, docDetailArtAss.ArticlesAssocies, quantite * docDetailArtAss.Quantite,
                                            vinAlcDejaMouvemente || vinAlcMouvemente, capsuleDejaMouvementee || capsuleMouvementee, estPourReintegration, fournisseurDonnees, gestionErreur
                                         );
                        }
                    }
                }
            }
            else
            {
                // #102018
                if (fournisseurDonnees.EstConcerneRegistreDeCave)
                {
                    Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
                    if(produit != null)
                    {
                        VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtiliseDuProduit(produit.Id);
                        Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                        if(vinAlcUtilise != null)
                        {

                            BusinessResult<bool> brEstProduitEnContexteRCA = ProduitRules.EstProduitContexteChampagneRCA(
                                produit, vinAlcUtilise, fournisseurDonnees.AppellationRCA(vinAlcUtilise.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, 
                                condi);
                            gestionErreur.Merge(brEstProduitEnContexteRCA);
                            // The RCA result's messages are merged first. Then the error is added
                            // only if the product really is in the RCA context.
                            if (brEstProduitEnContexteRCA.Value)
                            {
                                gestionErreur.AddError(
                                        BusinessErrorKindsGestionCom.Document.ProduitRCAEtArticleAssocieInterdit,
                                        BusinessErrorResGestionCom.Document.ProduitRCAEtArticleAssocieInterditFmt,
                                        produit.Code
                                );
                            }
                        }
                    }
                }
            }
        }

    }
}
