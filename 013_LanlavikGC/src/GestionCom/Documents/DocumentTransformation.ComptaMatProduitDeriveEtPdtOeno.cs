using Lanlavik.Data.SaveMode;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Cuverie.Documents;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Clients;
using static Lanlavik.GC.GestionCom.Documents.DocumentCst;
using Lanlavik.GC.GestionCom.Fournisseurs;
using Lanlavik.GC.GestionCom.Parametres.ParametresCst;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Criteres;
using static Lanlavik.GC.GestionCom.Produits.ProduitCst;
using Lanlavik.GC.GestionCom.Stock;
using static Lanlavik.GC.GestionCom.Stock.StockCst;
using Lanlavik.GC.GestionCom.Stocks;
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.ClassifDrm;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Documents.MouvementStock;
using Lanlavik.Data.Lite;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Documents.Lots;
using Lanlavik.GC.ComptaMat.Declarations.Criteria;
using Lanlavik.GC.GestionCom.Lignes;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class DocumentTransformation
    {
        /// <summary>
        /// Créer le détail du mouvement de compta d'un produit dérivé (mutage, moût)
        /// </summary>
        /// <param name="idMvtComptaMatDetailCree">Id du mouvement de compta créé</param>
        /// <param name="mvtComptaMatARenvoyer">Mouvement de compta de type 0 (entrée / sortie) à mettre à jour avec le détail du mouvement créé</param>
        /// <param name="parentMvtComptaMatDetailId">Mouvement de compta parent du mouvement à créer</param>
        /// <param name="docATransformer">Document parent du détail du document</param>
        /// <param name="docDetailATransformer">Détail du document</param>
        /// <param name="estPourReintegration">Indique si la création est pour la réintégration</param>
        private static void CreerMvtComptaMatDetailProduitDerive(out Guid? idMvtComptaMatDetailCree, MvtComptaMat mvtComptaMatARenvoyer, MvtComptaMatSens sensMvtComptaMat, Guid? parentMvtComptaMatDetailId, Document docATransformer, DocDetail docDetailATransformer, bool estPourReintegration, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // Null until a detail is actually created, so callers can tell when the line produced
            // no entry.
            idMvtComptaMatDetailCree = null;

            //récupération du produit
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
            // An unknown product produces no entry and no error.
            if (produit != null)
            {
                // Récupération du produit dérivé depuis sa ligne produit
                BusinessResult<string> ldProduitDerive = DonnerLigneProduitDeriveId(produit, fournisseurDonnees);

                gestionErreur.Merge(ldProduitDerive);
                // Stop at the first merged error. Earlier errors already present in gestionErreur
                // also prevent the creation.
                if (!gestionErreur.IsSuccess)
                {
                    // En cas d'erreur
                    return;
                }

                EntrFisc entreprise = null;
                Campagne campagne = null;

                //si le document est un document qui est un transfert entre dépôts, ET sens = entrée, il faut récupérer l'entrepot fiscal et la campagne du dépôt de destination
                if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == MvtComptaMatSens.Entree)
                {
                    // On an incoming transfer between depots, the destination depot and company
                    // are used. DepotDestinationId and SocieteDestinationId must then have values,
                    // or .Value throws.
                    entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                    campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value, docDetailATransformer.DtLivraison);
                }
                else
                {
                    entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);

                    // A provisional document never gets a campaign. That is why the test below
                    // accepts a null campaign when DocumentPrevisionnel is set, and why
                    // campagne?.Id is passed on.
                    if (!fournisseurDonnees.DocumentPrevisionnel)
                    {
                        campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                    }
                }

                // With no tax depot, or no campaign on a non-provisional document, nothing is
                // created and the out Id stays null. No error is added to gestionErreur.
                if (entreprise != null)
                {
                    //campagne est null : 2 cas
                    // il n'y en a pas au moment de la livraison //cf GesComResultCst.EntrepTvaCampagneNonTrouveeDateBL, incompatible avec DE 143.2
                    // il n'y en a simplement pas : la même remarque que pour le cas entrep fisc null ci-dessus s'applique

                    if (campagne != null || fournisseurDonnees.DocumentPrevisionnel) //si le document est prévisionnel alors on ne défini pas la campagne!
                    {
                        //Création du détail
                        MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                        // The shared fields are filled first; the specific fields set below
                        // overwrite anything they have in common. The Id is read only after this
                        // call, since the new detail's Id is taken from the object at that point.
                        RenseignerMvtComptaMatDetailCommun(mvtComptaMatDetail, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, entreprise.Id, campagne?.Id, estPourReintegration, fournisseurDonnees, gestionErreur);

                        idMvtComptaMatDetailCree = mvtComptaMatDetail.Id;

                        // Derived products are always booked as suspended duty with no housed tax
                        // state, as a production declaration.
                        mvtComptaMatDetail.DetentionDroitId = DetentionDroitCode.Suspendu;
                        mvtComptaMatDetail.EtatFiscalLogeId = EtatFiscalLogeCode.Aucun;
                        mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType._Declar_Production);
                        mvtComptaMatDetail.ProduitDeriveId = ldProduitDerive.Value;

                        //S'il s'agit d'un moût, il faut affecter le registre 6
                        if (string.Equals(ldProduitDerive.Value, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Mout), StringComparison.Ordinal)
                            || string.Equals(ldProduitDerive.Value, EnumHelper.GetDataValue(ParametreCst.ProduitDerive._Mout_Permesente), StringComparison.Ordinal))
                            if(!fournisseurDonnees.DocumentPrevisionnel)
                                mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(Registre.MoutMutage);

                        mvtComptaMatDetail.Reference = produit.Code;
                        mvtComptaMatDetail.Centilisation = decimal.One;

                        // Defaults to 1 when the line has no known packaging, so the volume then
                        // equals the raw line quantity.
                        decimal volumeConditionnement = decimal.One;
                        Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                        if (condi != null)
                        {
                            volumeConditionnement = condi.Volume;
                        }

                        //Le volume dépend du sens du mouvement (sortie = négatif, entrée = positif)
                        if (DocumentRules.EstTypeDocumentsInversesGenerantComptaMatNegatif(docATransformer.TypeDocument, estPourReintegration))
                        {
                            //Ceci est un cas bien particulier pour le moment :
                            //Sur Barbossa, il est possible de faire des "écarts de stock" avec la saisie d'un BL d'entrée de vrac additionnel
                            //GC, lors de de sa transformation de document en BL "d'écart de stock" en sortie (pour la compta mat), doit insérer les "unités stock" (en l’occurrence le KG) dans le détail de compta mat (en entrée)
                            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.Ordinal)
                                && string.Equals(produit.UniteStockId, StockCst.UniteStockCode.KG, StringComparison.Ordinal))
                            {
                                // Additional tank products stocked in KG carry the stock-unit
                                // quantity straight into both Quantite and Volume. The packaging
                                // volume is not applied, so 120 KG gives Quantite -120 and Volume
                                // -120 here.
                                mvtComptaMatDetail.Quantite = -docDetailATransformer.QuantiteEnUniteStock;
                                // When the KG case does not apply and Quantite has no value,
                                // neither Quantite nor Volume is set on this detail.
                                mvtComptaMatDetail.Volume = -Convert.ToDecimal(docDetailATransformer.QuantiteEnUniteStock);
                            }
                            else if (docDetailATransformer.Quantite.HasValue)
                            {
                                // Volume is the line quantity times the packaging volume, negated
                                // for inverse document types. For example, 6 units with a 0.75
                                // packaging volume give Quantite -4.5 and Volume -4.5. Quantite is
                                // computed in double and Volume in decimal, so the two can differ
                                // in the last digits.
                                mvtComptaMatDetail.Quantite = -docDetailATransformer.Quantite.Value * Convert.ToDouble(volumeConditionnement);
                                mvtComptaMatDetail.Volume = -Convert.ToDecimal(docDetailATransformer.Quantite.Value) * volumeConditionnement;
                            }
                        }
                        else
                        {
                            if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.Ordinal)
                                && string.Equals(produit.UniteStockId, StockCst.UniteStockCode.KG, StringComparison.Ordinal))
                            {
                                mvtComptaMatDetail.Quantite = docDetailATransformer.QuantiteEnUniteStock;
                                mvtComptaMatDetail.Volume = Convert.ToDecimal(docDetailATransformer.QuantiteEnUniteStock);
                            }
                            else if (docDetailATransformer.Quantite.HasValue)
                            {
                                mvtComptaMatDetail.Quantite = docDetailATransformer.Quantite.Value * Convert.ToDouble(volumeConditionnement);
                                mvtComptaMatDetail.Volume = Convert.ToDecimal(docDetailATransformer.Quantite.Value) * volumeConditionnement;
                            }
                        }


                        // Derived products are always recorded as bulk tank movements, with a
                        // degree of 0.
                        mvtComptaMatDetail.TypeContenantId = EnumHelper.GetDataValue(TypeContenant.Citerne);
                        mvtComptaMatDetail.MillesimeId = produit.MillesimeId;

                        Lot lot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);
                        if (lot != null)
                            mvtComptaMatDetail.NrLot = lot.NrLot;

                        mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);
                        mvtComptaMatDetail.Degre = 0d;
                        if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                        {
                            mvtComptaMatDetail.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                        }

                        // Add the main detail before its register clones, so it comes first in
                        // Details.
                        mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);

                        // Only the first detail created for a document line is linked back to it.
                        // Later details and the register clones never replace that link.
                        if (!docDetailATransformer.MvtComptaMatDetailId.HasValue)
                        {
                            docDetailATransformer.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
                        }


                        // Because && binds tighter than ||, this reads as "_Mout, or
                        // (_Mout_Permesente and register MoutMutage)". So a _Mout detail is always
                        // cloned into MoutMutage_4eme_gamme, even on a provisional document where
                        // RegistreId was not set above. A _Mout_Permesente detail is cloned only
                        // when it got the MoutMutage register.
                        if (string.Equals(ldProduitDerive.Value, EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Mout), StringComparison.Ordinal)
                            || string.Equals(ldProduitDerive.Value, EnumHelper.GetDataValue(ParametreCst.ProduitDerive._Mout_Permesente), StringComparison.Ordinal)
                            && string.Equals(mvtComptaMatDetail.RegistreId, EnumHelper.GetDataValue(Registre.MoutMutage), StringComparison.Ordinal))
                            mvtComptaMatARenvoyer.Details.Add(CloneMvtComptaMatDetailParRegistre(EnumHelper.GetDataValue(Registre.MoutMutage_4eme_gamme), mvtComptaMatDetail));
                    }
                }
            }
        }

        /// <summary>
        /// Créer le détail du mouvement de compta d'un produit oenologique (Tanin, SO2, MCR)
        /// </summary>
        /// <param name="idMvtComptaMatDetailCree">Id du mouvement de compta créé</param>
        /// <param name="mvtComptaMatARenvoyer">Mouvement de compta de type 0 (entrée / sortie) à mettre à jour avec le détail du mouvement créé</param>
        /// <param name="parentMvtComptaMatDetailId">Mouvement de compta parent du mouvement à créer</param>
        /// <param name="docATransformer">Document parent du détail du document</param>
        /// <param name="docDetailATransformer">Détail du document</param>
        private static void CreerMvtComptaMatDetailPdtOeno(out Guid? idMvtComptaMatDetailCree,
            MvtComptaMat mvtComptaMatARenvoyer,
            MvtComptaMatSens sensMvtComptaMat,
            Guid? parentMvtComptaMatDetailId,
            Document docATransformer,
            DocDetail docDetailATransformer,
            bool estConcerneParEFAvecDrmDemat,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            BusinessResult gestionErreur)
        {
            idMvtComptaMatDetailCree = null;

            //récupération du produit
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
            if(produit != null)
            {
                PdtOeno pdtOeno = fournisseurDonnees.ProduitOenologique(produit.Id);
                // pdtOeno is used without a null check, so every oenological product must have a
                // PdtOeno record. Only treatment types flagged MouvementeComptaMat produce an
                // entry.
                Lanlavik.GC.Cuverie.Parametres.TypeTraitementPdtOeno typeTraitementPdtOeno = fournisseurDonnees.TypeTraitementPdtOeno(pdtOeno.TypeTraitementPdtOenoId);
                //On teste si le produit est concerné par la CM
                if (typeTraitementPdtOeno != null && typeTraitementPdtOeno.MouvementeComptaMat)
                {
                    EntrFisc entreprise = null;
                    Campagne campagne = null;

                    //si le document est un document qui est un transfert entre dépôts, ET sens = entrée, il faut récupérer l'entrepot fiscal et la campagne du dépôt de destination
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == MvtComptaMatSens.Entree)
                    {
                        entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                        campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value, docDetailATransformer.DtLivraison);
                    }
                    else
                    {
                        entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);

                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }

                    if (entreprise != null)
                    {
                        //campagne est null : 2 cas
                        // il n'y en a pas au moment de la livraison //cf GesComResultCst.EntrepTvaCampagneNonTrouveeDateBL, incompatible avec DE 143.2
                        // il n'y en a simplement pas : la même remarque que pour le cas entrep fisc null ci-dessus s'applique
                        if (campagne != null || fournisseurDonnees.DocumentPrevisionnel)
                        {
                            //Création du détail
                            MvtComptaMatDetail mvtComptaMatDetail = new MvtComptaMatDetail();
                            // The DRM flag is passed in the position that the derived-product
                            // variant uses for estPourReintegration.
                            RenseignerMvtComptaMatDetailCommun(mvtComptaMatDetail, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, entreprise.Id, campagne?.Id, estConcerneParEFAvecDrmDemat, fournisseurDonnees, gestionErreur);

                            idMvtComptaMatDetailCree = mvtComptaMatDetail.Id;

                            mvtComptaMatDetail.DetentionDroitId = DetentionDroitCode.Suspendu;
                            mvtComptaMatDetail.EtatFiscalLogeId = EtatFiscalLogeCode.Aucun;

                            mvtComptaMatDetail.MvtComptaMatSensId = EnumHelper.GetDataValue(sensMvtComptaMat);
                            mvtComptaMatDetail.TypeMvtId = EnumHelper.GetDataValue(MvtComptaMatType._Traitement_Oeno);

                            mvtComptaMatDetail.MvtComptaMatDetailCuverie = new MvtComptaMatDetailCuverie();
                            mvtComptaMatDetail.MvtComptaMatDetailCuverie.PdtOenoId = pdtOeno.Id;
                            // Quantite must have a value on oenological lines, or .Value throws.
                            // Volume, by contrast, falls back to 0 when absent.
                            mvtComptaMatDetail.MvtComptaMatDetailCuverie.QteOpOeno = docDetailATransformer.Quantite.Value;

                            //S'il s'agit d'un produit oenologique, il faut affecter le registre 6
                            mvtComptaMatDetail.RegistreId = EnumHelper.GetDataValue(Registre.MoutMutage);
                            mvtComptaMatDetail.Reference = produit.Code;
                            mvtComptaMatDetail.Centilisation = decimal.One;
#pragma warning disable CSEDCE09 // Velicitation : (Accès à une propriété nullable sécurisé) Document 'null'
                            mvtComptaMatDetail.Volume = docDetailATransformer.Volume.GetValueOrDefault();
#pragma warning restore CSEDCE09 // Velicitation : (Accès à une propriété nullable sécurisé) Document 'null'
                            // No sign is applied here, so the quantity keeps the line's own sign
                            // whatever the direction; only MvtComptaMatSensId carries the
                            // direction.
                            mvtComptaMatDetail.Quantite = docDetailATransformer.Quantite.Value;

                            mvtComptaMatDetail.MillesimeId = produit.MillesimeId;

                            Lot lot = fournisseurDonnees.LotUtilise(docDetailATransformer.Produit.LotId);
                            if (lot != null)
                                mvtComptaMatDetail.NrLot = lot.NrLot;
                            mvtComptaMatDetail.Degre = 0d;
                            if (!string.IsNullOrEmpty(docDetailATransformer.TypeTitreMvtId))
                            {
                                mvtComptaMatDetail.TypeTitreMvtId = docDetailATransformer.TypeTitreMvtId;
                            }
                            mvtComptaMatARenvoyer.Details.Add(mvtComptaMatDetail);
                           
                            if (!docDetailATransformer.MvtComptaMatDetailId.HasValue)
                            {
                                docDetailATransformer.MvtComptaMatDetailId = mvtComptaMatDetail.Id;
                            }

                            // DETAC treatments get one extra copy in the tartaric register. ACID
                            // and DESAC treatments get one extra copy in the acidification
                            // register. The type comparison ignores case.
                            if (string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DETAC, StringComparison.OrdinalIgnoreCase))
                            {
                                mvtComptaMatARenvoyer.Details.Add(CloneMvtComptaMatDetailParRegistre(EnumHelper.GetDataValue(Registre.ConformiteDegommageTartrique), mvtComptaMatDetail));
                            }

                            if (string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.ACID, StringComparison.OrdinalIgnoreCase) || string.Equals(pdtOeno.TypeTraitementPdtOenoId, ProduitCst.TypeTraitementPdtOeno.DESAC, StringComparison.OrdinalIgnoreCase))
                            {
                                mvtComptaMatARenvoyer.Details.Add(CloneMvtComptaMatDetailParRegistre(EnumHelper.GetDataValue(Registre.Acidification_Desacidification), mvtComptaMatDetail));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an independent copy of a detail that differs only in Id and register, used to
        /// book the same movement in an additional register.
        /// </summary>
        private static MvtComptaMatDetail CloneMvtComptaMatDetailParRegistre(string registreId, MvtComptaMatDetail mvtComptaMatDetail)
        {
            // The deep copy gets a new Id so it can be stored as a separate detail. Its cuverie
            // child is pointed at the new Id so it does not stay linked to the source detail.
            MvtComptaMatDetail clone = CloneableManager.DeepCopy(mvtComptaMatDetail);
            clone.Id = Guid.NewGuid();
            if (clone.MvtComptaMatDetailCuverie != null)
            {
                clone.MvtComptaMatDetailCuverie.MvtComptaMatDetailId = clone.Id;
            }

            clone.RegistreId = registreId;
            return clone;
        }

        /// <summary>
        /// Création des détails de mouvements ayant pour type de mvt Vins (registre 29) dont l'entreprise fiscale a un pays 'ES'
        /// </summary>
        /// <param name="mvtComptaMatARenvoyer">Mouvement de compta de type 0 (entrée / sortie) à mettre à jour avec les détail du mouvement créé</param>
        /// <param name="parentMvtComptaMatDetailId">Mouvement de compta parent du mouvement à créer</param>
        /// <param name="docATransformer">Document parent du détail du document</param>
        /// <param name="docDetailATransformer">Détail du document</param>
        /// <param name="estPourReintegration">Indique si la création est pour la réintégration</param>
        private static void CreerMvtComptaMatDetailRegistreEsp(
            MvtComptaMat mvtComptaMatARenvoyer,
            MvtComptaMatSens sensMvtComptaMat,
            Guid? parentMvtComptaMatDetailId,
            Document docATransformer,
            DocDetail docDetailATransformer,
            bool estPourReintegration,
            FournisseurDocumentMvtStockComptaMat fournisseurDonnees,
            BusinessResult gestionErreur)
        {
            //récupération du produit
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);
            if (produit != null)
            {
                // Only products with a stock unit, automatic bulk output, a derived-product marker
                // or an oenological type are considered for the Spanish registers.
                if (!EnumerableHelper.IsNullOrEmpty(produit.UniteStockId) || produit.SortirVracAuto 
                    || string.Equals(produit.ProduitDeriveId, EnumHelper.GetDataValue(ParametreCst.ProduitDerive._Non_Produit), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.Ordinal))
                {
                    EntrFisc entreprise = null;
                    Campagne campagne = null;

                    //si le document est un document qui est un transfert entre dépôts, ET sens = entrée, il faut récupérer l'entrepot fiscal et la campagne du dépôt de destination
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) && sensMvtComptaMat == MvtComptaMatSens.Entree)
                    {
                        entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);
                        campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value, docDetailATransformer.DtLivraison);
                    }
                    else
                    {
                        entreprise = fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotId, docATransformer.SocieteId);

                        if (!fournisseurDonnees.DocumentPrevisionnel)
                        {
                            campagne = fournisseurDonnees.GetCampagneCorrespondante(docDetailATransformer.DepotId, docATransformer.SocieteId, docDetailATransformer.DtLivraison);
                        }
                    }

                    // Spanish entries are created only when the depot's country matches the
                    // Spanish ISO2 code. AdressePostale must not be null for the depots reached
                    // here.
                    if (entreprise != null && entreprise.AdressePostale.Pays == Pays.Pays_Espagne[Pays.Code_Iso2])
                    {
                        //campagne est null : 2 cas
                        // il n'y en a pas au moment de la livraison //cf GesComResultCst.EntrepTvaCampagneNonTrouveeDateBL, incompatible avec DE 143.2
                        // il n'y en a simplement pas : la même remarque que pour le cas entrep fisc null ci-dessus s'applique
                        if (campagne != null || fournisseurDonnees.DocumentPrevisionnel) //si le document est prévisionnel alors on ne défini pas la campagne!
                        {
                            // A product with a wine/alcohol record takes the wine path first, even
                            // when it is also oenological or derived.
                            VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailATransformer.Produit.Id);
                            if (vinAlc != null)
                            {
                                CreerMvtComptaMatDetailVinAlcRegistreEsp(mvtComptaMatARenvoyer, vinAlc, produit, entreprise, campagne, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer, estPourReintegration, fournisseurDonnees, gestionErreur);
                            }
                            else if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.Ordinal)) //Création de mouvement de compta pour les produits oéno
                            {
                                // Oenological products get a Spanish entry only on incoming
                                // movements or on reintegration documents.
                                if (fournisseurDonnees.ProduitOenologique(produit.Id) != null
                                    && (sensMvtComptaMat == MvtComptaMatSens.Entree || docATransformer.TypeDocument == DocumentCst.TypeDocumentEnum.BonReintegration))
                                {
                                    CreerMvtComptaMatDetailProduitOenoRegistreEsp(mvtComptaMatARenvoyer, produit, entreprise, campagne, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer,
                                    estPourReintegration, fournisseurDonnees, gestionErreur);
                                }
                            }
                            else if (string.Equals(produit.ProduitDeriveId, EnumHelper.GetDataValue(ParametreCst.ProduitDerive._Non_Produit), StringComparison.OrdinalIgnoreCase))
                            {
                                CreerMvtComptaMatDetailProduitDeriveRegistreEsp(mvtComptaMatARenvoyer, produit, entreprise, campagne, sensMvtComptaMat, parentMvtComptaMatDetailId, docATransformer, docDetailATransformer,
                                estPourReintegration, fournisseurDonnees, gestionErreur);
                            }
                        }
                    }
                }
            }
        }
    }
}
