using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Class de transfo d'un document en mvt de stock
    /// </summary>
    public partial class DocumentTransformation
    {
        /// <summary>
        /// Méthode qui permet de créer un mouvement de stock détaillé si le produit utilisé a une palette
        /// </summary>
        private static void CreerMvtStockDetailPalette(MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // Saisie des palettes activée
            if (fournisseurDonnees.ParamStock.PalStockSaisieDoc)
            {
                // The product is reread through the data provider, so the pallet id comes from the
                // provider's copy and not from the document line.
                Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);

                // Création d'un mouvement détaillé concernant la quantité de palette activées éventuelles sur le produit
                if (!produit.PaletteId.IsNullOrEmpty())
                {
                    Palette palette = fournisseurDonnees.PaletteUtilisee(produit.PaletteId);

                    // Quantité sur la palette présent
                    if (palette != null && !string.IsNullOrEmpty(palette.UniteStockId))
                    {
                        // Deposit pallets are moved here only on depot transfers. In other
                        // documents they are left to the deposit-item movements, which would
                        // otherwise count them twice.
                        if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) || !palette.AConsigner)
                        {
                            // This assumes the line quantity is set. The quantity used is the line
                            // quantity itself, not a number of pallets.
                            CreerMvtStockDetailEmbPalCond(mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, produit.PaletteId.Value, docDetailATransformer.Quantite.Value, docATransformer, docDetailATransformer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de créer un mouvement de stock détaillé si le produit utilisé a un conditionnement
        /// </summary>
        private static void CreerMvtStockDetailCondi(MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // Saisie des conditionnements activée
            if (fournisseurDonnees.ParamStock.CondiStockSaisieDoc)
            {
                Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);

                // Création d'un mouvement détaillé concernant le conditionnement éventuel du produit
                if (condi != null && !string.IsNullOrEmpty(condi.UniteStockId))
                {
                    // Same rule as for pallets: deposit packaging is moved here only on depot
                    // transfers.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) || !condi.AConsigner)
                    {
                        CreerMvtStockDetailEmbPalCond(mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docDetailATransformer.Produit.CondiId, docDetailATransformer.Quantite.Value, docATransformer, docDetailATransformer);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de renseigner les articles associés dans les informations à renvoyer pour le mouvement de stock
        /// </summary>
        private static void GererArticlesAssociesStock(MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer, List<DocDetailArtAss> listeArticlesAssocies, double quantite, bool vinAlcDejaMouvemente, bool capsuleDejaMouvementee, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            // Both flags start false and only ever turn true inside the loop. An empty list moves
            // nothing and recurses nowhere.
            bool vinAlcEffectue = false;
            bool mvtCapsuleEffectue = false;
            foreach (DocDetailArtAss docDetailArtAssATransformer in listeArticlesAssocies)
            {
                bool vinAlcCourantefectue;
                bool capsuleCouranteeffectuee;
                CreerMvtStockDetailArtAss(mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer, docDetailArtAssATransformer, vinAlcDejaMouvemente, out vinAlcCourantefectue, capsuleDejaMouvementee, out capsuleCouranteeffectuee, quantite, fournisseurDonnees, gestionErreur);

                // Accumulate across siblings. Once one linked item is an excise product or has
                // produced a capsule movement, the later siblings and their children see the flag
                // as set.
                vinAlcEffectue = vinAlcEffectue || vinAlcCourantefectue;
                mvtCapsuleEffectue = mvtCapsuleEffectue || capsuleCouranteeffectuee;

                if (docDetailArtAssATransformer.ArticlesAssocies.Any())
                {
                    // Recurse into nested linked items with the quantity multiplied down the
                    // chain. For example, 6 lines × 2 per parent × 3 per child gives 36 for the
                    // child. The flags passed down are this level's incoming flags OR'd with
                    // anything moved so far, so a nested level never creates a second capsule
                    // movement.
                    GererArticlesAssociesStock(mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer,
                                               docDetailArtAssATransformer.ArticlesAssocies, quantite * docDetailArtAssATransformer.Quantite,
                                               vinAlcDejaMouvemente || vinAlcEffectue, capsuleDejaMouvementee || mvtCapsuleEffectue,
                                               fournisseurDonnees, gestionErreur);
                }
            }
        }

        /// <summary>
        /// Méthode qui permet de renseigner un article associé dans les informations à renvoyer pour le mouvement de stock
        /// </summary>
        private static void CreerMvtStockDetailArtAss(MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer, DocDetailArtAss docDetailArtAssATransformer, bool mvtVinAlcDefaEffectue, out bool mvtVinAlcEffectue, bool mvtCapsuleDejaEffectue, out bool mvtCapsuleEffectue, double quantite, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            mvtCapsuleEffectue = false;
            VinAlc vinAlc = null;

            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailArtAssATransformer.ProduitId);

            // Only linked products with a stock unit produce a movement. Without one, nothing is
            // added and no capsule is considered.
            if (produit != null && !string.IsNullOrEmpty(produit.UniteStockId))
            {
                vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailArtAssATransformer.ProduitId);

                Lanlavik.GC.GestionCom.Produits.Conditionnement condi = fournisseurDonnees.CondiUtilise(produit.CondiProduitId);
                Emballage emb = fournisseurDonnees.EmballageUtilise(produit.EmballageId);

                MvtStockDetail mvtStockDetail = new MvtStockDetail();
                RenseignerMvtStockDetailCommun(mvtStockDetail, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);

                // Id
                mvtStockDetail.ProduitId = docDetailArtAssATransformer.ProduitId;

                if (condi != null)
                {
                    mvtStockDetail.Centilisation = condi.Volume;
                }

                if (!produit.CondiProduitId.IsNullOrEmpty())
                {
                    mvtStockDetail.CondiId = produit.CondiProduitId.Value;
                }

                if (!produit.CuveeId.IsNullOrEmpty())
                {
                    mvtStockDetail.CuveeId = produit.CuveeId.Value;
                }

                if (produit.Degre.HasValue)
                {
                    mvtStockDetail.Degre = produit.Degre.Value;
                }

                // Renseignement de detention droit à suspendu par defaut (seul les entrepots fiscaux de type viticole possède cette information)
                if (vinAlc != null)
                {
                    // Excise products start from the default duty status of their tax warehouse.
                    // Anything else, including a missing warehouse or an empty default, falls back
                    // to duty-suspended.
                    string detentionDroitId = string.Empty;
                    // The warehouse is looked up from the depot and company just set by the common
                    // fill-in, so this must stay after RenseignerMvtStockDetailCommun.
                    EntrFisc entrepotFiscal = fournisseurDonnees.GetEntrepotFiscal(mvtStockDetail.DepotId, mvtStockDetail.SocieteId);
                    if (entrepotFiscal != null)
                    {
                        detentionDroitId = fournisseurDonnees.DetentionDroitIdDefaut(docDetailArtAssATransformer.ProduitId, entrepotFiscal.Id);
                    }
                    if (!string.IsNullOrEmpty(detentionDroitId))
                    {
                        mvtStockDetail.DetentionDroitId = detentionDroitId;
                    }
                    else
                    {
                        mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    }
                }
                else
                {
                    mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                }

                if (!produit.EmballageId.IsNullOrEmpty())
                {
                    mvtStockDetail.EmbalId = produit.EmballageId.Value;
                }

                // Renseignement de l'état fiscal de la lignée selon compta-matière activée
                mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun; // Valeur par defaut
                if (vinAlc != null)
                {
                    // A non-default tax state applies only to excise products. Every other linked
                    // item keeps "none".
                    mvtStockDetail.EtatFiscalLogeId = docDetailArtAssATransformer.EtatFiscalLogeDefautId;
                }

                if (!docDetailArtAssATransformer.LotId.IsNullOrEmpty())
                {
                    mvtStockDetail.LotId = docDetailArtAssATransformer.LotId.Value;
                }

                mvtStockDetail.MillesimeId = produit.MillesimeId;

                // Inverse document types record negative quantities. The sign is carried into the
                // volume conversion below.
                if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                {
                    mvtStockDetail.Quantite = -quantite * docDetailArtAssATransformer.Quantite;
                }
                else
                {
                    mvtStockDetail.Quantite = quantite * docDetailArtAssATransformer.Quantite;
                }

                mvtStockDetail.UniteStockId = produit.UniteStockId;

                // Calcul du volume après recupération et renseignement des informations nécessaires concernant l'article associé (Condi, emb et unité)
                if (vinAlc != null)
                {
                    BusinessResult gestionErreurConvStockVersVolume;
                    // The volume is derived from the signed quantity, the packaging volume and the
                    // case quantity. A missing packaging or case contributes 0 and a null code.
                    // Conversion errors are merged into the caller's result rather than thrown.
                    mvtStockDetail.Volume = StockRules.ConvQtStockVersVolume(
                        mvtStockDetail.Quantite,
                        produit.UniteStockId,
                        condi == null ? 0 : condi.Volume,
                        condi == null ? null : condi.Code,
                        emb == null ? 0 : emb.QtColis,
                        emb == null ? null : emb.Code,
                        out gestionErreurConvStockVersVolume);

                    gestionErreur.Merge(gestionErreurConvStockVersVolume);
                }
                else
                {
                    // Non-excise items carry no volume, so they never weigh in the excise figures.
                    mvtStockDetail.Volume = 0;
                }

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);

                // A capsule movement is created only if no excise product and no capsule were
                // moved earlier in the chain, and no error has been recorded so far. This keeps it
                // to at most one capsule per chain, and never on top of a failed volume
                // conversion.
                if (gestionErreur.IsSuccess
                    && !mvtVinAlcDefaEffectue
                    && !mvtCapsuleDejaEffectue)
                {
                    Capsule capsuleCourante = fournisseurDonnees.CapsuleUtilise(docDetailArtAssATransformer.CapsuleDefautId);

                    if (capsuleCourante != null)
                    {
                        Guid? idMvtCapsuleCree;
                        // The capsule quantity is the same cascaded quantity as the linked item
                        // movement just added, and it uses the product-under-capsule line type.
                        CreerMvtStockDetailCapsule(out idMvtCapsuleCree, mvtStockARenvoyer, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer, capsuleCourante.Id, quantite * docDetailArtAssATransformer.Quantite, fournisseurDonnees, TypeEcritureLigneCapsule.LigneProduitSousCrd);
                        mvtCapsuleEffectue = true;
                    }
                }
            }

            // This is set outside the stock-unit check. A linked item with no stock unit still
            // reports an excise product if one exists, which blocks capsule movements for the
            // items that follow.
            mvtVinAlcEffectue = vinAlc != null;
        }

        /// <summary>
        /// Méthode qui permet de créer un mouvement de stock détaillé si le produit utilisé est un vrac
        /// </summary>
        private static void CreerMvtStockDetailVrac(out Guid? idMvtStockDetailCree, MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId, Document docATransformer, DocDetail docDetailATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // This stays null when the product has no bulk counterpart, so the caller can tell
            // that nothing was created.
            idMvtStockDetailCree = null;

            // Recuperation du produit
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailATransformer.Produit.Id);

            // Verification que le produit du document a un vrac task 6332 [TRA][D2B][GC][A2] - #4283: Suppression du critère article geré en quantité
            Produit produitVrac = fournisseurDonnees.ProduitVracUtilise(docDetailATransformer.Produit.Id);
            if (produitVrac != null)
            {
                // Recuperation de la famille du produit
                FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);

                // Recuperation des informations de compta matiere du produit
                VinAlc vinAlc = famArt != null ? fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId) : null;

                MvtStockDetail mvtStockDetail = new MvtStockDetail();
                RenseignerMvtStockDetailCommun(mvtStockDetail, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);
                // The id is captured right after the common fill-in so the caller can attach child
                // movements to this bulk movement.
                idMvtStockDetailCree = mvtStockDetail.Id;

                // Id
                mvtStockDetail.ProduitId = produitVrac.Id;

                // For bulk goods one stock unit equals one volume unit, which is why the quantity
                // below is set equal to the volume.
                mvtStockDetail.Centilisation = 1m;

                // Forcer la saisie du condi de vrac
                mvtStockDetail.CondiId = fournisseurDonnees.CondiVracId;

                // Renseignement de la cuvee a partir du produit si celle ci a ete remplie pour le vrac et si la famille utilisé gere la cuvee au detail
                if (!produit.CuveeId.IsNullOrEmpty() &&
                    famArt != null && famArt.StockDetailCuvee)
                {
                    mvtStockDetail.CuveeId = produit.CuveeId.Value;
                }

                // Any direction other than entry, including an unknown code, is treated as an exit
                // for the excise ledger.
                ParametreCst.MvtComptaMatSens sensMvtComptaMat = string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree) ? ParametreCst.MvtComptaMatSens.Entree : ParametreCst.MvtComptaMatSens.Sortie;
                mvtStockDetail.DetentionDroitId = DeterminerDetentionDroit(docATransformer.TypeDocument, sensMvtComptaMat, docATransformer, docDetailATransformer, fournisseurDonnees);

                // Renseignement de l'état fiscal de la lignée selon compta-matière activée
                mvtStockDetail.EtatFiscalLogeId = docDetailATransformer.Produit.EtatFiscalId; // Valeur par defaut

                // The vintage is copied only when the excise settings of the family manage
                // vintages. Otherwise it stays at the default of a new movement.
                if (vinAlc != null
                    && vinAlc.Millesime)
                {
                    mvtStockDetail.MillesimeId = produit.MillesimeId;
                }

                mvtStockDetail.UniteStockId = produitVrac.UniteStockId;

                // On calcul la qté theorique en fonction du volume de la ligne
                if (docDetailATransformer.Volume.HasValue)
                {
                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    {
                        mvtStockDetail.Volume = -docDetailATransformer.Volume.Value;
                        mvtStockDetail.Quantite = -Convert.ToDouble(docDetailATransformer.Volume.Value);
                    }
                    else
                    {
                        mvtStockDetail.Volume = docDetailATransformer.Volume.Value;
                        mvtStockDetail.Quantite = Convert.ToDouble(docDetailATransformer.Volume.Value);
                    }
                }
                else if (docDetailATransformer.Quantite.HasValue)
                {
                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    {
                        mvtStockDetail.Volume = -Convert.ToDecimal(docDetailATransformer.Quantite.Value);
                        mvtStockDetail.Quantite = -docDetailATransformer.Quantite.Value;
                    }
                    else
                    {
                        mvtStockDetail.Volume = Convert.ToDecimal(docDetailATransformer.Quantite.Value);
                        mvtStockDetail.Quantite = docDetailATransformer.Quantite.Value;
                    }
                }

                // Ne pas renseigner le prix unitaire dans les doc de transfert de depot(tache 6488)
                if (!DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) ||
                    string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree))
                {
                    mvtStockDetail.PrixUnitaire = Convert.ToDouble(docDetailATransformer.PrixUnitaireHT);
                }

                mvtStockDetail.Degre = docDetailATransformer.Degre;

                // This is computed last, after every other field of the movement is set.
                mvtStockDetail.EtatSynchroId = RecupererEtatSynchroId(mvtStockDetail, docDetailATransformer, docATransformer, fournisseurDonnees, true);

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
            }
        }

        /// <summary>
        /// Méthode qui permet de créer un mouvement de stock détaillé si le produit utilisé est un produit dérivé (taches 7841 et 7843: [HSV][APR][CO2][A5-6][DEV]Produit dérivé)
        /// </summary>
        private static void CreerMvtStockDetailProduitDerive(out Guid? idMvtStockDetailCree, MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId,
            Document docATransformer, DocDetail docDetailATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // This stays null when the product has no derived product, so the caller can tell that
            // nothing was created.
            idMvtStockDetailCree = null;

            // Recuperation du produit derive
            Produit produitDerive = fournisseurDonnees.ProduitDeriveUtilise(docDetailATransformer.Produit.Id);
            if (produitDerive != null)
            {
                MvtStockDetail mvtStockDetail = new MvtStockDetail();
                RenseignerMvtStockDetailCommun(mvtStockDetail, sensMvtStock, parentMvtStockDetailId, docATransformer, docDetailATransformer);
                idMvtStockDetailCree = mvtStockDetail.Id;

                // Id
                mvtStockDetail.ProduitId = produitDerive.Id;

                mvtStockDetail.Centilisation = 1m;

                // Renseignement de detention droit à suspendu par defaut
                mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;

                // Renseigner l'emballage du condi
                mvtStockDetail.EmbalId = produitDerive.EmballageId;

                // Renseignement de l'état fiscal de la lignée selon compta-matière activée
                mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                // Recuperation du volume du condi
                decimal volumeCondi = 1;
                // The factor is the packaging volume, or its net weight when the volume is 0, or
                // else 1. For example, 10 units at 0.75 give 7.5. With volume 0 and net weight 25,
                // they give 250. With no packaging at all, they give 10.
                Conditionnement condi = fournisseurDonnees.CondiUtilise(docDetailATransformer.Produit.CondiId);
                if (condi != null)
                {
                    if (condi.Volume != 0)
                    {
                        volumeCondi = condi.Volume;
                    }
                    // Si volume à 0 on prend le poids net task 7843
                    if (condi.Volume == 0 && condi.PdsNet != 0)
                    {
                        volumeCondi = condi.PdsNet;
                    }
                }

                // Without a line quantity, both quantity and volume stay at their defaults.
                if (docDetailATransformer.Quantite.HasValue)
                {
                    if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                    {
                        mvtStockDetail.Quantite = -docDetailATransformer.Quantite.Value * Convert.ToDouble(volumeCondi);
                        mvtStockDetail.Volume = -Convert.ToDecimal(docDetailATransformer.Quantite.Value) * volumeCondi;
                    }
                    else
                    {
                        mvtStockDetail.Quantite = docDetailATransformer.Quantite.Value * Convert.ToDouble(volumeCondi);
                        mvtStockDetail.Volume = Convert.ToDecimal(docDetailATransformer.Quantite.Value) * volumeCondi;
                    }
                }

                mvtStockDetail.UniteStockId = produitDerive.UniteStockId;

                // Ne pas renseigner le prix unitaire dans les doc de transfert de depot(tache 6488)
                if (!DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) ||
                    string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree))
                {
                    mvtStockDetail.PrixUnitaire = Convert.ToDouble(docDetailATransformer.PrixUnitaireHT);
                }

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);
            }
        }

        /// <summary>
        /// Méthode qui permet de créer un mouvement de stock détaillé pour un article consigné
        /// </summary>
        private static void CreerMvtStockDetailArticConsigne(MvtStock mvtStockARenvoyer, string sensMvtStock, Guid? parentMvtStockDetailId,
                                                             Document docATransformer, DocDetailConsigne docDetailConsigneATransformer,
                                                             FournisseurDocumentMvtStockComptaMat fournisseurDonnees, BusinessResult gestionErreur)
        {
            Produit produit = fournisseurDonnees.ProduitUtilise(docDetailConsigneATransformer.ProduitId);

            // Deposit items with no stock unit produce no movement at all, including no mirror
            // movement.
            if (!string.IsNullOrEmpty(produit.UniteStockId))
            {
                // Aucun controle du type d'article conduit par le coef de stock
                // Certains articles consigné ne peuvent pas etre géré en qte suivant le type d'article

                MvtStockDetail mvtStockDetail = new MvtStockDetail();
                mvtStockDetail.Id = Guid.NewGuid();

                mvtStockDetail.TypeStockQteId = DocumentRules.ObtenirTypeStockQteSelonTypeDocument(docATransformer.TypeDocument).Value;
                mvtStockDetail.ProduitId = docDetailConsigneATransformer.ProduitId;

                // Renseignement des depots selon le type de transformation dans le MvtStockDetail + Emplacements
                if ((DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument) && string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Sortie)) ||
                    (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument) && string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree)))
                {
                    mvtStockDetail.DepotId = docDetailConsigneATransformer.DepotId;
                    mvtStockDetail.EmplacementId = docDetailConsigneATransformer.EmplacementId;
                }
                else
                {
                    if (!docDetailConsigneATransformer.DepotDestinationId.IsNullOrEmpty())
                    {
                        mvtStockDetail.DepotId = docDetailConsigneATransformer.DepotDestinationId.Value;
                    }
                    if (!docDetailConsigneATransformer.EmplacementDestinationId.IsNullOrEmpty())
                    {
                        mvtStockDetail.EmplacementId = docDetailConsigneATransformer.EmplacementDestinationId;
                    }
                }

                mvtStockDetail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                mvtStockDetail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;

                // The movement is dated on the delivery date of the deposit line, not on the
                // document date.
                mvtStockDetail.Dt = docDetailConsigneATransformer.DtLivraison;

                mvtStockDetail.DtSysteme = DateTime.Now;

                mvtStockDetail.MvtStockSensId = sensMvtStock;

                if (!parentMvtStockDetailId.IsNullOrEmpty())
                {
                    mvtStockDetail.ParentMvtStockDetailId = parentMvtStockDetailId.Value;
                }

                if (DocumentRules.EstTypeDocumentsInverses(docATransformer.TypeDocument))
                {
                    mvtStockDetail.Quantite = -docDetailConsigneATransformer.Quantite;
                }
                else
                {
                    mvtStockDetail.Quantite = docDetailConsigneATransformer.Quantite;
                }

                mvtStockDetail.SocieteId = docATransformer.SocieteId;

                mvtStockDetail.UniteStockId = produit.UniteStockId;

                // Id
                mvtStockDetail.DocDetailId = docDetailConsigneATransformer.Id;

                // Le prix unitaire n'est renseigné que pour les entrées
                if (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree))
                {
                    mvtStockDetail.PrixUnitaire = Convert.ToDouble(docDetailConsigneATransformer.PrixUnitaireHT);
                }

                mvtStockARenvoyer.MvtStockDetail.Add(mvtStockDetail);

                // Creation d'un MvtStockDetail dans le dépot inverse
                // Cela permet les mouvement de stock suivant les besoins (Vente/Retour Sav, Retour/Echange ...).
                if ((DocumentRules.EstTypeDocumentsVente(docATransformer.TypeDocument) && string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Sortie)) ||
                    (DocumentRules.EstTypeDocumentsAchat(docATransformer.TypeDocument) && string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree)))
                {
                    string sensMvtStockCourant;
                    if (string.Equals(sensMvtStock, StockCst.MvtStockSensCode.Entree))
                    {
                        sensMvtStockCourant = StockCst.MvtStockSensCode.Sortie;
                    }
                    else
                    {
                        sensMvtStockCourant = StockCst.MvtStockSensCode.Entree;
                    }

                    CreerMvtStockDetailArticConsigne(mvtStockARenvoyer, sensMvtStockCourant, mvtStockDetail.Id,
                                                   docATransformer, docDetailConsigneATransformer,
                                                   fournisseurDonnees, gestionErreur);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de constituer l'entete d'un MvtComptaMat à partir d'un Document
        /// </summary>
        /// <param name="docATransformer">Document que je veux transformer</param>
        public static void VersMvtComptaMatEntete(out MvtComptaMat mvtComptaMatARenvoyer, Document docATransformer)
        {
            // Initialisation objet MvtComptaMat à renvoyer
            mvtComptaMatARenvoyer = new MvtComptaMat();

            mvtComptaMatARenvoyer.DtReference = docATransformer.Dt;
            // The piece reference is the data value of the document type immediately followed by
            // the document number, with no separator.
            mvtComptaMatARenvoyer.PieceReference = EnumHelper.GetDataValue<DocumentCst.TypeDocumentEnum>(docATransformer.TypeDocument) + docATransformer.NrDocument;
            mvtComptaMatARenvoyer.NrReference = docATransformer.NrDocument;
            mvtComptaMatARenvoyer.Observations = docATransformer.Commentaire;

            // Pour l'instant on est pas en synchro tiers avec la compta-matiere donc pas de differenciation du tiers
            mvtComptaMatARenvoyer.TiersId = docATransformer.TiersId;

            // Renseignement des parametres de tiers facturant
            mvtComptaMatARenvoyer.CPVente = docATransformer.CPVente;
            mvtComptaMatARenvoyer.RaisonSocialeTiersDoc = docATransformer.RaisonSocialeTiersDoc;

            // Conversion du StatutMvtAccise du document (string) en enum
            ParametreCst.StatutMvtAcciseClient? statutMvtAcciseClient;
            // If the status does not parse, the header keeps its default status.
            if (EnumHelper.Parse(docATransformer.StatutMvtAcciseClient, out statutMvtAcciseClient))
            {
                mvtComptaMatARenvoyer.StatutMvtAcciseClient = statutMvtAcciseClient;
            }

            // Renseignement si le client dispose d'une vente directe MDL pour les mouvements attribués
            mvtComptaMatARenvoyer.EstVenteDirecte = docATransformer.EstVenteDirecte;            

            //[HSV][RCO][CO3][T6397] - renseignement de la situation TVA in the entete of MvtComptaMat
            mvtComptaMatARenvoyer.SituationTVA = docATransformer.SituationTVA;

            // Depot transfers carry no document amount. Other documents use the excluding-tax
            // amount when billed that way and the tax-included amount otherwise.
            if (!DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument))
            {
                if (string.Equals(docATransformer.TypeFacturation, DocumentCst.TypeFacturation.TYPE_FACTURATION_HT))
                {
                    mvtComptaMatARenvoyer.MontantDocument = docATransformer.MontantHT;
                }
                else
                {
                    mvtComptaMatARenvoyer.MontantDocument = docATransformer.MontantTTC;
                }
            }

            // Renseignement de la gestion du cpt de redevance selon le réglement
            mvtComptaMatARenvoyer.AvecCompensation = docATransformer.AvecCompensation;

            mvtComptaMatARenvoyer.MoisPaiementTaxe = docATransformer.MoisPaiementTaxationOrigine;

            // Renseignement des observations spécifiques pour l'attribution des mouvements
            mvtComptaMatARenvoyer.ObservationsDRMDemat = docATransformer.Observations;
        }

        /// <summary>
        /// Méthode permettant de déterminer si le document doit générer une reintegration de document transfert
        /// </summary>
        /// <param name="docATransformer">document a transformer</param>
        /// <param name="fournisseurDonnees">fournisseur de données</param>
        /// <returns>flag pour dire si la transfo doit générer une reintegration ou non</returns>
        private static bool EstDocumentPourReintegration(Document docATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees)
        {
            // Verif du type en premier
            if (!DocumentRules.EstTypeDocumentGenerantReintegration(docATransformer.TypeDocument, true))
            {
                // Any type that does not generate a reintegration is rejected before any data is
                // read.
                return false;
            }

            /* La société peut etre sur le document mais aussi sur le détail
               il existe un cas (celui des documents d'inter dépot)
               avec un document d'achat ou de vente qui a comme dépot d'origine une société puis comme dépot destination une autre société !
               Il faudra alors determiner si on doit réaliser une sortie d'un dépot ou d'un autre en soi les cas sont les suivants
                    - Pour un document d'achat entrée unidir d'un fournisseur réalisée par un transporteur => Sortie d'un Dépot et pas rentrée dans l'autre
                    - Pour un document de vente sortie unidir dirigée vers un transporteur => Rentrée dans un dépot et pas de sortie dans l'autre
                    - Pour un doc transf de dépot de type achat si société du dépot d'origine != société du dépot destination alors génération d'une ré-integration
                    - Pour un doc transf de dépot de type achat si société du dépot d'origine = société du dépot destination alors on ne génére rien
            */
            bool estDocPourReintegration = false;
            foreach (DocDetail docDetailTransformer in docATransformer.Details)
            {
                // Controle du dépot
                bool controlDepot = true;

                // The source warehouse is always looked up with the document's company, even when
                // the destination uses another company.
                EntrFisc entrCourant = fournisseurDonnees.GetEntrepotFiscal(docDetailTransformer.DepotId, docATransformer.SocieteId);

                // Cas des dépots différents suivant le type de mvt
                EntrFisc entrDestinationCourant = null;

                if (DocumentRules.EstTypeDocumentsTrfDepot(docATransformer.TypeDocument) &&
                    !docATransformer.SocieteDestinationId.IsNullOrEmpty() && !docDetailTransformer.DepotDestinationId.IsNullOrEmpty())
                {
                    // The destination is looked up with the destination company. It is only looked
                    // up on transfers where both the destination company and the destination depot
                    // are given.
                    entrDestinationCourant = fournisseurDonnees.GetEntrepotFiscal(docDetailTransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value);

                    if (entrCourant != null
                        && entrDestinationCourant != null && GuidHelper.IsEqual(entrCourant.Id, entrDestinationCourant.Id))
                    {
                        // When the source and destination resolve to the same tax warehouse, the
                        // product checks are skipped for this line, because no excise movement
                        // crosses warehouses.
                        controlDepot = false;
                    }
                }

                // Cas des dépôts sans entrepot Esp
                // Jira Coala 292 (T 6789):
                // Ajout du controle des dépôts passés ou reçus en mode ESP s'il y a des opérations pendant la période
                if ((docATransformer.TypeDocument.HasFlag(DocumentCst.TypeDocumentEnum.LivraisonAchat)
                        || docATransformer.TypeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Livraison))
                        && entrCourant != null && (entrCourant.EntrepotEsp == null))
                {
                        // A reception or customer delivery from a warehouse with no Esp warehouse
                        // triggers reintegration at once, whatever the products are. This check
                        // runs before, and independently of, the same-warehouse exemption.
                        return true;
                }

                if (controlDepot)
                {
                    // Recuperation du produit
                    Produit produit = fournisseurDonnees.ProduitUtilise(docDetailTransformer.Produit.Id);
                    if (produit != null)
                    {
                        // Recuperation des informations de compta matiere du produit
                        VinAlc vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailTransformer.Produit.Id);

                        // Recuperation des informations de capsule du produit
                        Capsule capsule = fournisseurDonnees.CapsuleUtilise(docDetailTransformer.CapsuleId);

                        // A line qualifies if it is an excise product, a capsule, an additional
                        // tank product, or has a derived product, or if it uses any capsule other
                        // than a waste capsule.
                        if (vinAlc != null ||
                            string.Equals(produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(produit.TypeProduitId, Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase) ||
                            (!string.IsNullOrEmpty(produit.ProduitDeriveId)) ||
                            (capsule != null && capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Dechet))
                        {
                            // Traitement des depot entré puis des depot sortie sur le doc courant
                            if (entrCourant != null)
                            {
                                ParamEntrFisc paramEntrCourant = fournisseurDonnees.GetParamEntrFisc(entrCourant.Id);
                                if (paramEntrCourant != null)
                                {
                                    if (paramEntrCourant.EstDematDRM)
                                    {
                                        estDocPourReintegration = true;
                                        // One qualifying line on an electronic-declaration
                                        // warehouse is enough, so the scan over lines stops here.
                                        break;
                                    }
                                }
                            }

                            // Cas des dépôts différents suivant le type de mvt
                            if (entrDestinationCourant != null)
                            {
                                ParamEntrFisc paramEntrDestinationCourant = fournisseurDonnees.GetParamEntrFisc(entrDestinationCourant.Id);
                                if (paramEntrDestinationCourant != null)
                                {
                                    if (paramEntrDestinationCourant.EstDematDRM)
                                    {
                                        estDocPourReintegration = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Linked items are checked only when the line itself is not an excise
                        // product. The first linked excise item decides the outcome.
                        if (docDetailTransformer.ArticlesAssocies != null && docDetailTransformer.ArticlesAssocies.Count > 0 && vinAlc == null)
                        {
                            foreach (var docDetailArtAssATransformer in docDetailTransformer.ArticlesAssocies)
                            {
                                vinAlc = fournisseurDonnees.VinAlcUtiliseDuProduit(docDetailArtAssATransformer.ProduitId);
                                if (vinAlc != null)
                                {
                                    if (entrCourant != null)
                                    {
                                        ParamEntrFisc paramEntrCourant = fournisseurDonnees.GetParamEntrFisc(entrCourant.Id);
                                        if (paramEntrCourant != null)
                                        {
                                            if (paramEntrCourant.EstDematDRM)
                                            {
                                                estDocPourReintegration = true;
                                                // This break leaves only the linked-item loop. The
                                                // outer loop goes on, but the flag is already true,
                                                // so the result stays true.
                                                break;
                                            }
                                        }
                                    }

                                    // Cas des dépôts différents suivant le type de mvt
                                    if (entrDestinationCourant != null)
                                    {
                                        ParamEntrFisc paramEntrDestinationCourant = fournisseurDonnees.GetParamEntrFisc(entrDestinationCourant.Id);
                                        if (paramEntrDestinationCourant != null)
                                        {
                                            if (paramEntrDestinationCourant.EstDematDRM)
                                            {
                                                estDocPourReintegration = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This is false only when no line matched an electronic-declaration warehouse, and
            // also when the document has no lines.
            return estDocPourReintegration;
        }
    }
}
