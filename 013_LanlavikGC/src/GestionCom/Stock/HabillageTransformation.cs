/*
 * Turns a dressing operation (Habillage) and its detail lines into three kinds of output. The
 * first is a stock movement that pairs an exit line for the used product with an entry line for
 * the dressed product and adds an exit line for each supply. The second is a material-accounting
 * movement, which is filled only for CRD lines with a known capsule or for fiscal warehouses in
 * Spain. The third is a single stock line built only for stock checks. Every product,
 * conditioning, packaging, family, capsule, lot and VinAlc comes from the
 * FournisseurHabillageMvtComptaMat passed in, so it must already hold everything the lines refer
 * to. Rule problems are gathered into a BusinessResult instead of being thrown, and each finished
 * movement goes through its own Controler before it is returned. The private AGRI helper writes
 * into the accounting movement built by HabillageVersMvtComptaMatTransformation and returns only
 * its own result, which that method merges.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe contenant les fonctions de transformations des objets Habillage.
    /// </summary>
    public class HabillageTransformation
    {
        /// <summary>
        /// Transformation d'un Habillage en MvtStock.
        /// </summary>
        /// <param name="habillageATransformer">L'habillage à transformer.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="mvtComptaMatId">L'id du MvtComptaMat généré à partir du lot.</param>
        /// <param name="businessResult">Résultat de l'exécution.</param>
        public static MvtStock HabillageVersMvtStockTransformation(Habillage habillageATransformer, FournisseurHabillageMvtComptaMat fournisseurDonnees, Guid? mvtComptaMatId, BusinessResult businessResult)
        {
            // Builds one MvtStock for the whole dressing. For each dressing line it adds, in this
            // order, one exit line for the used product, one entry line for the dressed product
            // and one exit line per supply. A line with three supplies therefore adds five
            // details, and every exit sits just before its matching entry in the list.
            MvtStock mvtStockGenere = new MvtStock();

            // The header reuses the dressing's MvtStockId rather than a new Guid, unlike the entry
            // lines below, which get fresh ids.
            mvtStockGenere.MvtStockId = habillageATransformer.MvtStockId;
            mvtStockGenere.Commentaire = habillageATransformer.Commentaire;
            mvtStockGenere.Dt = habillageATransformer.Dt;
            mvtStockGenere.MvtStockNatureId = StockCst.MvtStockNatureCode.Habillage;
            mvtStockGenere.NrPiece = habillageATransformer.NrPiece;
            mvtStockGenere.MvtStockNatureId = StockCst.MvtStockNatureCode.Habillage;
            // The accounting movement id is copied exactly as received. A null value leaves the
            // stock movement without a link to any accounting movement.
            mvtStockGenere.MvtComptaMatId = mvtComptaMatId;

            // When DicoProduit is empty, no detail line is built at all. The header-only movement
            // is still passed to MvtStockRules.Controler and returned.
            if (fournisseurDonnees.DicoProduit.Count != 0)
            {
                foreach (HabillageDetail habillageDetail in habillageATransformer.Detail)
                {
                    // On récupère le conditionnement du produit utilisé
                    Conditionnement condiUtilise = fournisseurDonnees.CondiUtilise(habillageDetail.CondiUtiliseId);
                    // On récupère le volume du conditionnement
                    decimal centilisation = condiUtilise?.Volume ?? 0;

                    // On prépare le détail du mouvement de stock de sortie pour le produit sortant
                    MvtStockDetail mvtStockDetailSortie = new MvtStockDetail();
                    mvtStockGenere.MvtStockDetail.Add(mvtStockDetailSortie);

                    mvtStockDetailSortie.Dt = habillageATransformer.Dt;
                    mvtStockDetailSortie.DepotId = habillageATransformer.DepotId;
                    mvtStockDetailSortie.SocieteId = habillageATransformer.SocieteId;
                    mvtStockDetailSortie.EmplacementId = habillageDetail.EmplacementUtiliseId;
                    // Sens du mouvement de stock
                    mvtStockDetailSortie.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

                    // Statut douanier du produit utilisé
                    mvtStockDetailSortie.DetentionDroitId = habillageDetail.PdtUtiliseDetentionDroitId;
                    // The fiscal state of the used product follows its customs status. Acquitté
                    // gives SousCRD, and any other value, null included, gives Aucun.
                    if (mvtStockDetailSortie.DetentionDroitId == ParametreCst.DetentionDroitCode.Acquitte)
                    {
                        // Si le détenteur est à acquitté on met l'état fiscal loge à loge sous CRD
                        mvtStockDetailSortie.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                    else
                    {
                        mvtStockDetailSortie.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    }

                    mvtStockDetailSortie.ProduitId = habillageDetail.ProduitUtiliseId;
                    mvtStockDetailSortie.MillesimeId = habillageDetail.MillesimeUtiliseId;
                    mvtStockDetailSortie.LotId = habillageDetail.LotUtiliseId;
                    mvtStockDetailSortie.CuveeId = habillageDetail.CuveeUtiliseId;
                    mvtStockDetailSortie.CondiId = habillageDetail.CondiUtiliseId;
                    mvtStockDetailSortie.NomenclatureId = habillageDetail.NomencUtiliseId;
                    // Quantité du mvtStock
                    mvtStockDetailSortie.Quantite = habillageDetail.QtUtilise;
                    // When QtUtilise is 0, the exit quantity falls back to QtHabille while keeping
                    // the used unit. For example, QtUtilise 0 with QtHabille 120 gives an exit of
                    // 120, while QtUtilise 5 keeps 5. The volume below is computed from this final
                    // quantity.
                    if (habillageDetail.QtUtilise == 0)
                    {
                        mvtStockDetailSortie.Quantite = habillageDetail.QtHabille;
                    }

                    mvtStockDetailSortie.UniteStockId = habillageDetail.UniteStockUtiliseId;
                    // Centilisation is the volume of the used conditioning, or 0 when the provider
                    // has no conditioning for CondiUtiliseId. The entry line reuses the same
                    // value.
                    mvtStockDetailSortie.Centilisation = centilisation;

                    // On récupère les données des produits, des emballages et de la famille
                    Produit produitUtilise = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitUtiliseId);
                    Conditionnement condiUtilise2 = fournisseurDonnees.CondiUtilise(habillageDetail.CondiUtiliseId);
                    // produitUtilise is read for EmballageId and FamPdtId straight after the
                    // lookup, so the provider must return a product for every ProduitUtiliseId.
                    // The null test in the sync rule below comes too late to cover these reads.
                    Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                    FamArt famillePdtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);

                    mvtStockDetailSortie.EmbalId = produitUtilise.EmballageId;

                    // isVinVrac selects which lot rule applies. NSync is chosen only when the used
                    // conditioning exists and is loge, and either a non-bulk product has
                    // IndicationLot false, or a bulk product's family exists with
                    // LotObligatoireTireBouche false. Every other case gives ASync, including a
                    // missing conditioning or family. For example, bulk wine in a loge
                    // conditioning whose family sets LotObligatoireTireBouche to true is ASync.
                    bool isVinVrac = Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);

                    // Règles de synchronisation sur stock
                    if (condiUtilise2 != null && produitUtilise != null && condiUtilise2.Loge && ((!isVinVrac && !produitUtilise.IndicationLot) || (isVinVrac && famillePdtUtilise != null && !famillePdtUtilise.LotObligatoireTireBouche)))
                    {
                        // Si le produit utilisé est un conditionnement de type loge et que ce produit n'a pas de lot (normal), alors synchro à NSynchro
                        mvtStockDetailSortie.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                    }
                    else
                    {
                        // Sinon à ASynchro
                        mvtStockDetailSortie.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                    }

                    // On fait le calcul du volume du mouvement de stock
                    mvtStockDetailSortie.Volume = StockRules.ConvQtStockVersVolume(
                       mvtStockDetailSortie.Quantite,
                       habillageDetail.UniteStockUtiliseId,
                       condiUtilise2?.Volume ?? 0,
                       condiUtilise2?.Code,
                       emballageUtilise?.QtColis ?? 0,
                       emballageUtilise?.Code,
                       out BusinessResult resultat);

                    // The computed volume is stored whatever happens. Conversion problems are
                    // merged into the caller's result only when violations exist, so the caller's
                    // result gathers every line's issues without stopping the loop.
                    if (resultat.HasViolations())
                    {
                        businessResult.Merge(resultat);
                    }

                    // On récupère le produit habillé
                    Produit produitHabille = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitHabilleId);

                    // On met à jour le mvtStockDetail avec le degré du produit force sinon on prend le degré du produit habille
                    mvtStockDetailSortie.Degre = habillageDetail.Degre ?? produitHabille.Degre;

                    // On prépare le détail du mouvement de stock d'entrée pour le produit entrant
                    MvtStockDetail mvtStockDetailEntree = new MvtStockDetail();
                    // The entry is appended right after its exit, which keeps each exit and entry
                    // pair next to each other in MvtStockDetail.
                    mvtStockGenere.MvtStockDetail.Add(mvtStockDetailEntree);

                    // Only the entry receives an explicit Guid here, because the supply lines
                    // built below point to it through ParentMvtStockDetailId. Without this id,
                    // those lines would carry no usable parent reference. The exit line's Id is
                    // left as it was created.
                    mvtStockDetailEntree.Id = Guid.NewGuid();

                    mvtStockDetailEntree.Dt = habillageATransformer.Dt;
                    mvtStockDetailEntree.DepotId = habillageATransformer.DepotId;
                    mvtStockDetailEntree.SocieteId = habillageATransformer.SocieteId;
                    mvtStockDetailEntree.EmplacementId = habillageDetail.EmplacementHabilleId;
                    // Sens du mouvement de stock
                    mvtStockDetailEntree.MvtStockSensId = StockCst.MvtStockSensCode.Entree;

                    // On met à jour l'état fiscal du produit habillé
                    if (string.Equals(habillageDetail.AppositionModeId, StockCst.AppositionModeCode.CRD, StringComparison.OrdinalIgnoreCase))
                    {
                        // The apposition mode gives a first fiscal state, matched without regard
                        // to case. CRD gives SousCRD, Neutre gives Neutre, and anything else, null
                        // included, gives Aucun. The capsule-less branch below can still overwrite
                        // this value.
                        mvtStockDetailEntree.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                    }
                    else if (string.Equals(habillageDetail.AppositionModeId, StockCst.AppositionModeCode.Neutre, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtStockDetailEntree.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Neutre;
                    }
                    else
                    {
                        mvtStockDetailEntree.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    }

                    // On verifie si on a une capsule dans le détail de l'habillage, dans ce cas on récupère le détenteur en fonction de la capsule
                    Capsule capsuleUtilise = fournisseurDonnees.CapsuleUtilise(habillageDetail.CapsuleId);
                    // With a capsule, the customs status depends on how the fiscal warehouse pays
                    // for that capsule type, and the fiscal state chosen from the apposition mode
                    // is kept. Without a capsule, the exit's status is copied. In that case
                    // acquitté forces SousCRD even when the apposition mode was Neutre.
                    if (capsuleUtilise != null)
                    {
                        // A null payment mode, or any mode other than ACH, falls through to
                        // suspendu.
                        ParametreCst.ModePaieCapsEnum? modePaiement = EntrFiscRules.PaiementCapsule(capsuleUtilise.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal);
                        if (modePaiement.HasValue && modePaiement == ParametreCst.ModePaieCapsEnum.ACH)
                        {
                            // la detention du droit pour le MvtStockDetailEntree est égale à acquitté
                            mvtStockDetailEntree.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                        }
                        else
                        {
                            // Sinon c'est suspendu
                            mvtStockDetailEntree.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        }
                    }
                    else
                    {
                        // Sinon on reprend la détention de droit du produit utilisé
                        mvtStockDetailEntree.DetentionDroitId = mvtStockDetailSortie.DetentionDroitId;
                        // Si le détenteur est à acquitté on met l'état fiscal loge à loge sous CRD
                        if (mvtStockDetailEntree.DetentionDroitId == ParametreCst.DetentionDroitCode.Acquitte)
                        {
                            mvtStockDetailEntree.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                        }
                    }

                    // From here on, the entry describes the dressed product. Its lot and
                    // conditioning come from the Habille fields of the line, not from the Utilise
                    // ones.
                    mvtStockDetailEntree.ProduitId = habillageDetail.ProduitHabilleId;
                    mvtStockDetailEntree.LotId = habillageDetail.LotHabilleId;
                    mvtStockDetailEntree.CondiId = habillageDetail.CondiHabilleId;
                    mvtStockDetailEntree.Centilisation = centilisation;

                    // For a bulk dressed product, matched without regard to case, millésime and
                    // cuvée are taken from the used line. Otherwise they come from the dressed
                    // product's own record, which must therefore be found by the provider.
                    if (string.Equals(produitHabille.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                    {
                        mvtStockDetailEntree.MillesimeId = habillageDetail.MillesimeUtiliseId;
                        mvtStockDetailEntree.CuveeId = habillageDetail.CuveeUtiliseId;
                    }
                    else
                    {
                        mvtStockDetailEntree.MillesimeId = produitHabille.MillesimeId;
                        mvtStockDetailEntree.CuveeId = produitHabille.CuveeId;
                    }

                    mvtStockDetailEntree.NomenclatureId = habillageDetail.NomencHabilleId;
                    // The entry quantity is always QtHabille, with no fallback. PuHabille becomes
                    // its unit price, whereas the exit line above carries no price.
                    mvtStockDetailEntree.Quantite = habillageDetail.QtHabille;
                    mvtStockDetailEntree.PrixUnitaire = habillageDetail.PuHabille;
                    mvtStockDetailEntree.UniteStockId = habillageDetail.UniteStockHabilleId;

                    // On récupère les données des emballages
                    Conditionnement condiUtilise3 = fournisseurDonnees.CondiUtilise(habillageDetail.CondiHabilleId);
                    // condiUtilise3 is looked up from CondiHabilleId, and produitHabille is read
                    // here and for Degre, so the dressed product must exist in the provider.
                    Emballage emballageHabille = fournisseurDonnees.EmballageUtilise(produitHabille.EmballageId);
                    // The entry's sync rule is simpler than the exit's. A loge dressed
                    // conditioning with IndicationLot false gives NSync, and everything else gives
                    // ASync, with no separate bulk or family branch.
                    mvtStockDetailEntree.EmbalId = produitHabille.EmballageId;

                    // Règles de synchronisation sur stock
                    if (condiUtilise3 != null && produitHabille != null && condiUtilise3.Loge && !produitHabille.IndicationLot)
                    {
                        // Si la cuve utilisée est un conditionnement de type loge et que ce produit n'a pas de lot (normal), alors synchro à NSynchro
                        mvtStockDetailEntree.EtatSynchroId = StockCst.EtatSynchroMvtStock.NSync;
                    }
                    else
                    {
                        // Sinon à ASynchro
                        mvtStockDetailEntree.EtatSynchroId = StockCst.EtatSynchroMvtStock.ASync;
                    }

                    // On fait le calcul du volume du mouvement de stock
                    mvtStockDetailEntree.Volume = StockRules.ConvQtStockVersVolume(
                        habillageDetail.QtHabille,
                        habillageDetail.UniteStockHabilleId,
                        condiUtilise3?.Volume ?? 0,
                        condiUtilise3?.Code,
                        emballageHabille?.QtColis ?? 0,
                        emballageHabille?.Code,
                        out BusinessResult resultatEntree);
                    // The entry volume uses QtHabille, UniteStockHabilleId, the dressed
                    // conditioning and the dressed packaging. Missing conditioning or packaging
                    // values go in as 0 and null, and any violations are merged as for the exit.
                    if (resultatEntree.HasViolations())
                    {
                        businessResult.Merge(resultatEntree);
                    }

                    // On met à jour le mvtStockDetail avec le degré du produit force sinon on prend le degré du produit habille
                    mvtStockDetailEntree.Degre = habillageDetail.Degre ?? produitHabille.Degre;

                    // Each supply becomes an exit line tied to the dressed entry. No volume,
                    // centilisation, degree or sync state is computed for supplies.
                    foreach (HabillageFourniture fourniture in habillageDetail.Fourniture)
                    {
                        // On prépare le détail du mouvement de stock de sortie pour le produit sortant (qui ici est le fourniture)
                        MvtStockDetail mvtStockdetailFourniture = new MvtStockDetail();
                        mvtStockGenere.MvtStockDetail.Add(mvtStockdetailFourniture);

                        mvtStockdetailFourniture.Dt = habillageATransformer.Dt;
                        // A supply's depot comes from the supply itself, so it can differ from the
                        // dressing's depot, while the société stays the dressing's.
                        mvtStockdetailFourniture.DepotId = fourniture.DepotId;
                        mvtStockdetailFourniture.SocieteId = habillageATransformer.SocieteId;
                        mvtStockdetailFourniture.ParentMvtStockDetailId = mvtStockDetailEntree.Id;
                        // The supply's FournisseurId is stored as FournisseurTiersId on the stock
                        // line.
                        mvtStockdetailFourniture.FournisseurTiersId = fourniture.FournisseurId;
                        // Sens du mouvement de stock
                        mvtStockdetailFourniture.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;

                        Produit produitFourniture = fournisseurDonnees.ProduitUtilise(fourniture.ProduitId);

                        mvtStockdetailFourniture.ProduitId = fourniture.ProduitId;
                        mvtStockdetailFourniture.LotId = fourniture.LotId;
                        mvtStockdetailFourniture.EmplacementId = fourniture.EmplacementId;
                        mvtStockdetailFourniture.Quantite = fourniture.Qt;
                        // The supply's Pmpa is used as the unit price of this exit.
                        mvtStockdetailFourniture.PrixUnitaire = fourniture.Pmpa;
                        mvtStockdetailFourniture.UniteStockId = fourniture.UniteStockId;

                        // Supplies are always written as suspendu with fiscal state Aucun,
                        // whatever the status of the used or dressed product.
                        mvtStockdetailFourniture.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        mvtStockdetailFourniture.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

                        // When the provider does not know the supply product, EmbalId and CondiId
                        // stay unset. Otherwise CondiId comes from the product's CondiProduitId
                        // and not from the supply line.
                        if (produitFourniture != null)
                        {
                            mvtStockdetailFourniture.EmbalId = produitFourniture.EmballageId;
                            mvtStockdetailFourniture.CondiId = produitFourniture.CondiProduitId;
                        }
                    }
                }
            }

            // On fait les controles sur le mvtStockcréé
            MvtStockRules.Controler(mvtStockGenere, fournisseurDonnees, businessResult);

            // On retourne le mvtStock créé
            return mvtStockGenere;
        }

        /// <summary>
        /// Transformation d'un Habillage en MvtComptaMat.
        /// </summary>
        /// <param name="habillage">L'Habillage à transformer.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="businessResult">Résultat de l'exécution.</param>
        public static MvtComptaMat HabillageVersMvtComptaMatTransformation(Habillage habillage, FournisseurHabillageMvtComptaMat fournisseurDonnees, out BusinessResult businessResult)
        {
            // Builds the accounting movement in two parts. The first comes from dressing lines
            // whose apposition mode is CRD and whose capsule is known. The second, for a fiscal
            // warehouse in Spain, adds AGRI register lines for every dressing line. Header fields
            // are filled only at the end, once at least one detail exists.
            MvtComptaMat mvtComptaMat = new MvtComptaMat();
            // A new result is created here and returned through out, so results the caller held
            // before are not mixed in. Within this call, however, every later IsSuccess test sees
            // problems from all earlier lines and steps.
            businessResult = new BusinessResult();

            // On remplit le mouvement comptamat
            foreach (HabillageDetail habillageDetail in habillage.Detail)
            {
                // Equals compares the apposition code exactly, so only the CRD code in its exact
                // case enters this branch.
                if (Equals(habillageDetail.AppositionModeId, StockCst.AppositionModeCode.CRD))
                {
                    // An unknown CapsuleId skips all CRD-related lines for this dressing line.
                    // Only the Spanish AGRI step below can still add lines for it.
                    Capsule capsuleUtilise = fournisseurDonnees.CapsuleUtilise(habillageDetail.CapsuleId);

                    if (capsuleUtilise != null)
                    {
                        ParametreCst.ModePaieCapsEnum? modePaiement = EntrFiscRules.PaiementCapsule(capsuleUtilise.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal);
                        // Both the payment mode and the exit mode of the capsule type are
                        // resolved, and the block is entered when either one is ACH. If the
                        // payment mode is ACH, the capsule, used and dressed lines are written. If
                        // only the exit mode is ACH, only the capsule line is written.
                        ParametreCst.ModePaieCapsEnum? modeSortie = EntrFiscRules.SortieCapsule(capsuleUtilise.TypeDeCapsule, fournisseurDonnees.EntrepotFiscal);

                        if ((modePaiement.HasValue && modePaiement == ParametreCst.ModePaieCapsEnum.ACH) || (modeSortie.HasValue && modeSortie == ParametreCst.ModePaieCapsEnum.ACH))
                        {
                            var produitHabille = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitHabilleId);
                            var produitUtilise = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitUtiliseId);
                            // produitUtilise and famillePdtUtilise are read before the null test
                            // on the next lines, so both must be found. The test then skips the
                            // whole group when the dressed product, the family or the VinAlc is
                            // missing.
                            var famillePdtUtilise = fournisseurDonnees.FamArtUtilise(produitUtilise.FamPdtId);
                            var vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famillePdtUtilise.VinAlcId);
                            if (produitHabille != null && famillePdtUtilise != null && vinAlcUtilise != null)
                            {
                                // récupérer le conditionnement du produit à utiliser
                                Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);

                                // on génère le MvtComptaMatDetail pour la capsule
                                MvtComptaMatDetail mvtComptaMatDetailUtilise = new MvtComptaMatDetail();
                                // The capsule line is an exit of type Achat in register RC_ET_RN.
                                // It is suspendu with fiscal state Aucun and is referenced by the
                                // dressed product's code.
                                mvtComptaMat.Details.Add(mvtComptaMatDetailUtilise);
                                mvtComptaMatDetailUtilise.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                                mvtComptaMatDetailUtilise.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id; // Dans Culture, pas de contrôle de campagne effectué en amont
                                mvtComptaMatDetailUtilise.Dt = habillage.Dt;
                                mvtComptaMatDetailUtilise.RegistreId = ParametreCst.Registre.RC_ET_RN.GetDataValue<ParametreCst.Registre>();
                                mvtComptaMatDetailUtilise.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue<ParametreCst.MvtComptaMatSens>();
                                mvtComptaMatDetailUtilise.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Habillage.GetDataValue<ParametreCst.MvtComptaMatNature>();
                                mvtComptaMatDetailUtilise.TypeMvtId = ParametreCst.MvtComptaMatType.Achat.GetDataValue<ParametreCst.MvtComptaMatType>();
                                mvtComptaMatDetailUtilise.VinAlcId = vinAlcUtilise.Id;
                                // When the dressed product is stocked in Colis, the quantity is
                                // counted in units. For example, 10 cases with QtColis 6 give 60.
                                // If no packaging is found, Quantite keeps its default. Any other
                                // unit copies QtHabille.
                                if (Equals(produitHabille.UniteStockId, StockCst.UniteStockCode.Colis))
                                {
                                    if (emballageUtilise != null)
                                    {
                                        mvtComptaMatDetailUtilise.Quantite = habillageDetail.QtHabille * emballageUtilise.QtColis;
                                    }
                                }
                                else
                                {
                                    mvtComptaMatDetailUtilise.Quantite = habillageDetail.QtHabille;
                                }
                                // Volume.Value throws when the capsule has no volume, so every
                                // capsule that reaches this point must carry one. The volume is
                                // quantity times centilisation: 60 units at 0.75 give 45.
                                mvtComptaMatDetailUtilise.Centilisation = capsuleUtilise.Volume.Value;
                                mvtComptaMatDetailUtilise.Volume = Convert.ToDecimal(mvtComptaMatDetailUtilise.Quantite) * mvtComptaMatDetailUtilise.Centilisation;
                                mvtComptaMatDetailUtilise.Reference = produitHabille.Code;
                                mvtComptaMatDetailUtilise.TypeContenantId = ParametreCst.TypeContenant.PACKAGING.GetDataValue<ParametreCst.TypeContenant>();
                                mvtComptaMatDetailUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                mvtComptaMatDetailUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                                mvtComptaMatDetailUtilise.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                                mvtComptaMatDetailUtilise.TypeCapsuleId = capsuleUtilise.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                                // The taxable category comes from the capsule colour, and the
                                // conditioning type comes from the capsule itself. The used and
                                // dressed lines instead take their conditioning type from the
                                // dressed conditioning.
                                mvtComptaMatDetailUtilise.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUtilise.CouleurCapsuleId);
                                mvtComptaMatDetailUtilise.TypeConditionnementId = CapsuleRules.DonnerTypeConditionnement(capsuleUtilise);

                                if (modePaiement.HasValue && modePaiement == ParametreCst.ModePaieCapsEnum.ACH)
                                {
                                    // The used and dressed lines are added only when the capsule
                                    // is paid by ACH. The dressed conditioning is loaded once here
                                    // and used for both lines.
                                    var condiHabille = fournisseurDonnees.CondiUtilise(habillageDetail.CondiHabilleId);
                                    mvtComptaMatDetailUtilise.VinAlcId = vinAlcUtilise.Id;
                                    BusinessResult<bool> produitContexteRCAresult = ProduitRules.EstProduitContexteChampagneRCA(
                                        produitUtilise,
                                        vinAlcUtilise,
                                        fournisseurDonnees.AppellationRCA(vinAlcUtilise.InaoAppelationId),
                                        fournisseurDonnees.EstConcerneRegistreDeCave,
                                        condiHabille);
                                    // The RCA check result is merged, but its Value alone decides
                                    // whether lot-based commercialisation data is filled on the
                                    // two lines below. A failing check does not stop the lines
                                    // from being built.
                                    businessResult.Merge(produitContexteRCAresult);

                                    // on génère le MvtComptaMatDetail pour le produit utilisé
                                    mvtComptaMatDetailUtilise = new MvtComptaMatDetail();
                                    mvtComptaMat.Details.Add(mvtComptaMatDetailUtilise);
                                    mvtComptaMatDetailUtilise.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                                    mvtComptaMatDetailUtilise.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id; // Dans Culture, pas de contrôle de campagne effectué en amont
                                    mvtComptaMatDetailUtilise.Dt = habillage.Dt;
                                    mvtComptaMatDetailUtilise.RegistreId = ParametreCst.Registre.RC_ET_RN.GetDataValue<ParametreCst.Registre>();
                                    mvtComptaMatDetailUtilise.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue<ParametreCst.MvtComptaMatSens>();
                                    mvtComptaMatDetailUtilise.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Habillage.GetDataValue<ParametreCst.MvtComptaMatNature>();
                                    // The used line is an exit of type Utilisation. Further down
                                    // it is set to suspendu with fiscal state Aucun, with the same
                                    // capsule colour, type and taxable category as the capsule
                                    // line.
                                    mvtComptaMatDetailUtilise.TypeMvtId = ParametreCst.MvtComptaMatType.Utilisation.GetDataValue<ParametreCst.MvtComptaMatType>();
                                    mvtComptaMatDetailUtilise.VinAlcId = vinAlcUtilise.Id;
                                    mvtComptaMatDetailUtilise.ProduitId = produitUtilise.Id;
                                    mvtComptaMatDetailUtilise.Reference = produitUtilise.Code;
                                    mvtComptaMatDetailUtilise.Quantite = habillageDetail.QtUtilise;

                                    // Without a dressed conditioning, Quantite stays QtUtilise,
                                    // even when that is 0. No centilisation, volume or
                                    // conditioning type is set in that case.
                                    if (condiHabille != null)
                                    {
                                        // si sortie en quantité, on prend la qté du mvt stock sinon on prend la qté habillée
                                        if (habillageDetail.QtUtilise == 0)
                                        {
                                            // Example: QtUtilise 0 with QtHabille 24 writes 24, in
                                            // the same way as the stock exit line.
                                            mvtComptaMatDetailUtilise.Quantite = habillageDetail.QtHabille;
                                        }

                                        mvtComptaMatDetailUtilise.Centilisation = condiHabille.Volume;
                                        // The volume uses the used unit and the used product's
                                        // packaging, but the dressed conditioning's volume and
                                        // code.
                                        mvtComptaMatDetailUtilise.Volume = StockRules.ConvQtStockVersVolume(
                                            mvtComptaMatDetailUtilise.Quantite,
                                            habillageDetail.UniteStockUtiliseId,
                                            condiHabille.Volume,
                                            condiHabille.Code,
                                            emballageUtilise?.QtColis ?? 0,
                                            emballageUtilise?.Code,
                                            out BusinessResult resultQuantite);

                                        // This result is merged without any check, unlike the
                                        // merge of the dressed line's converted quantity.
                                        businessResult.Merge(resultQuantite);

                                        // si le volumes est correctement calculé et que la sortie est en Volume, on calcule la Quantite 
                                        if (businessResult.IsSuccess && !Equals(habillageDetail.UniteStockUtiliseId, StockCst.UniteStockCode.Quantite))
                                        {
                                            mvtComptaMatDetailUtilise.Quantite = StockRules.ConvVolumeVersQtStock(
                                                mvtComptaMatDetailUtilise.Volume,
                                                StockCst.UniteStockCode.Quantite,
                                                condiHabille.Volume,
                                                condiHabille.Code,
                                                emballageUtilise?.QtColis ?? 0,
                                                emballageUtilise?.Code,
                                                out BusinessResult resultVolume);
                                            businessResult.Merge(resultVolume);
                                        }

                                        // The conditioning type comes from the dressed
                                        // conditioning through ProduitRules, whereas the capsule
                                        // line used CapsuleRules.
                                        mvtComptaMatDetailUtilise.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiHabille);
                                    }

                                    // Degree precedence: the degree forced on the line, then the
                                    // dressed product's degree, then 0.
                                    mvtComptaMatDetailUtilise.Degre = habillageDetail.Degre ?? produitHabille.Degre ?? 0;
                                    mvtComptaMatDetailUtilise.MillesimeId = habillageDetail.MillesimeUtiliseId;

                                    mvtComptaMatDetailUtilise.TypeContenantId = ParametreCst.TypeContenant.PACKAGING.GetDataValue<ParametreCst.TypeContenant>();
                                    mvtComptaMatDetailUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                    mvtComptaMatDetailUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                                    mvtComptaMatDetailUtilise.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                                    mvtComptaMatDetailUtilise.TypeCapsuleId = capsuleUtilise.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                                    mvtComptaMatDetailUtilise.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUtilise.CouleurCapsuleId);
                                    // In the RCA context the used lot is loaded. A missing lot
                                    // leaves TypeCommercialisation and NrLot empty, without any
                                    // violation.
                                    if (produitContexteRCAresult.Value)
                                    {
                                        // on récupère le lot du produit utilisé
                                        Lot lotUtilise = fournisseurDonnees.LotUtilise(habillageDetail.LotUtiliseId);
                                        if (lotUtilise != null)
                                        {
                                            // The commercialisation type is derived from the lot's
                                            // converted type, its registration flag, its number,
                                            // its tirage date and the dressing date. It is merged,
                                            // and its Value is stored even when it reports
                                            // violations.
                                            var typeCommercResult = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(
                                            LotRules.ConvertirTypeCommercialisationComptaMat(lotUtilise.TypeCommercialisation),
                                            lotUtilise.EstInscritComptaMatCommercialisation,
                                            lotUtilise.NrLot,
                                            lotUtilise.DtTirage,
                                            habillage.Dt);
                                            businessResult.Merge(typeCommercResult);
                                            mvtComptaMatDetailUtilise.TypeCommercialisation = typeCommercResult.Value;
                                            mvtComptaMatDetailUtilise.NrLot = lotUtilise.NrLot;
                                        }
                                    }

                                    // on génère le MvtComptaMatDetail pour le produit habillé
                                    mvtComptaMatDetailUtilise = new MvtComptaMatDetail();
                                    mvtComptaMat.Details.Add(mvtComptaMatDetailUtilise);
                                    mvtComptaMatDetailUtilise.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                                    mvtComptaMatDetailUtilise.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id; // Dans Culture, pas de contrôle de campagne effectué en amont
                                    mvtComptaMatDetailUtilise.Dt = habillage.Dt;
                                    mvtComptaMatDetailUtilise.RegistreId = ParametreCst.Registre.RC_ET_RN.GetDataValue<ParametreCst.Registre>();
                                    mvtComptaMatDetailUtilise.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue<ParametreCst.MvtComptaMatSens>();
                                    mvtComptaMatDetailUtilise.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Habillage.GetDataValue<ParametreCst.MvtComptaMatNature>();
                                    mvtComptaMatDetailUtilise.TypeMvtId = ParametreCst.MvtComptaMatType.Utilisation.GetDataValue<ParametreCst.MvtComptaMatType>();
                                    // The dressed line's VinAlc comes from the dressed product
                                    // itself, not from the used product's family, and its Id is
                                    // read directly, so this lookup must succeed.
                                    VinAlc vinAlcProduitHabilleVolume = fournisseurDonnees.VinAlcUtiliseDuProduit(produitHabille.Id);
                                    mvtComptaMatDetailUtilise.VinAlcId = vinAlcProduitHabilleVolume.Id;
                                    mvtComptaMatDetailUtilise.ProduitId = produitHabille.Id;
                                    mvtComptaMatDetailUtilise.Reference = produitHabille.Code;
                                    // The quantity starts at QtHabille, with no fallback, and is
                                    // converted through volume exactly as on the used line when
                                    // the dressed unit is not Quantite.
                                    mvtComptaMatDetailUtilise.Quantite = habillageDetail.QtHabille;

                                    if (condiHabille != null)
                                    {
                                        mvtComptaMatDetailUtilise.Centilisation = condiHabille.Volume;
                                        Emballage emballageHabille = fournisseurDonnees.EmballageUtilise(produitHabille.EmballageId);

                                        // Unlike the used line, the volume here uses QtHabille,
                                        // UniteStockHabilleId and the dressed product's packaging.
                                        mvtComptaMatDetailUtilise.Volume = StockRules.ConvQtStockVersVolume(
                                            habillageDetail.QtHabille,
                                            habillageDetail.UniteStockHabilleId,
                                            condiHabille.Volume,
                                            condiHabille.Code,
                                            emballageHabille?.QtColis ?? 0,
                                            emballageHabille?.Code,
                                            out BusinessResult resultQuantite);

                                        businessResult.Merge(resultQuantite);

                                        if (businessResult.IsSuccess && !Equals(habillageDetail.UniteStockHabilleId, StockCst.UniteStockCode.Quantite))
                                        {
                                            // on essaye de récupérer la qté
                                            mvtComptaMatDetailUtilise.Quantite = StockRules.ConvVolumeVersQtStock(
                                                mvtComptaMatDetailUtilise.Volume,
                                                StockCst.UniteStockCode.Quantite,
                                                condiHabille.Volume,
                                                condiHabille.Code,
                                                emballageHabille?.QtColis ?? 0,
                                                emballageHabille?.Code,
                                                out BusinessResult resultVolume);
                                            // The converted-quantity result is merged only when it
                                            // reports violations.
                                            if (resultVolume.HasViolations())
                                            {
                                                businessResult.Merge(resultVolume);
                                            }
                                        }

                                        mvtComptaMatDetailUtilise.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiHabille);
                                    }

                                    mvtComptaMatDetailUtilise.Degre = habillageDetail.Degre ?? produitHabille.Degre ?? 0;
                                    // Same millésime rule as on the stock entry: bulk dressed
                                    // products take the used line's millésime, and others take
                                    // their own.
                                    mvtComptaMatDetailUtilise.MillesimeId = string.Equals(produitHabille.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) ? habillageDetail.MillesimeUtiliseId : produitHabille.MillesimeId;
                                    mvtComptaMatDetailUtilise.TypeContenantId = ParametreCst.TypeContenant.PACKAGING.GetDataValue<ParametreCst.TypeContenant>();
                                    mvtComptaMatDetailUtilise.DetentionDroitId = ParametreCst.DetentionDroitCode.Acquitte;
                                    mvtComptaMatDetailUtilise.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                                    // For the dressed line, the lot comes from LotHabilleId, with
                                    // the same missing-lot behaviour as the used line.
                                    if (produitContexteRCAresult.Value)
                                    {
                                        // on récupère le lot du produit habillé
                                        Lot lotHabille = fournisseurDonnees.LotUtilise(habillageDetail.LotHabilleId);
                                        if (lotHabille != null)
                                        {
                                            var typeCommercResult = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(
                                                LotRules.ConvertirTypeCommercialisationComptaMat(lotHabille.TypeCommercialisation),
                                                lotHabille.EstInscritComptaMatCommercialisation,
                                                lotHabille.NrLot,
                                                lotHabille.DtTirage,
                                                habillage.Dt);
                                            businessResult.Merge(typeCommercResult);
                                            mvtComptaMatDetailUtilise.TypeCommercialisation = typeCommercResult.Value;
                                            mvtComptaMatDetailUtilise.NrLot = lotHabille.NrLot;
                                        }
                                    }
                                }
                            }
                        }

                        // Production vin vif (voir US-13-15) :  générer également un produit de production vin si le produit utiliser est un contenant de type IGP ou VDT
                        var produitHabille2 = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitHabilleId);
                        // This production line is checked for every CRD line with a known capsule,
                        // whether or not the capsule is ACH. The products and family are loaded
                        // again here and must resolve, since produitUtilise2 and
                        // famillePdtUtilise2 are read before any null test.
                        var produitUtilise2 = fournisseurDonnees.ProduitUtilise(habillageDetail.ProduitUtiliseId);
                        var famillePdtUtilise2 = fournisseurDonnees.FamArtUtilise(produitUtilise2.FamPdtId);
                        var vinAlcUtilise2 = fournisseurDonnees.VinAlcUtilise(famillePdtUtilise2.VinAlcId);

                        // An empty QualiteAlcId skips the production line. Otherwise IGP or VDT,
                        // matched without regard to case, selects it.
                        if (string.IsNullOrEmpty(vinAlcUtilise2.QualiteAlcId) == false)
                        {
                            if (string.Compare(vinAlcUtilise2.QualiteAlcId, ParametreCst.QualitesAlcCode.IGP, StringComparison.OrdinalIgnoreCase) == 0
                            || string.Compare(vinAlcUtilise2.QualiteAlcId, ParametreCst.QualitesAlcCode.VDT, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                if (produitHabille2 != null && famillePdtUtilise2 != null && vinAlcUtilise2 != null)
                                {
                                    // récupérer le conditionnement du produit à utiliser
                                    Emballage emballagePdtUtilise2 = fournisseurDonnees.EmballageUtilise(produitUtilise2.EmballageId);

                                    if (mvtComptaMat == null)
                                    {
                                        mvtComptaMat = new MvtComptaMat();
                                        mvtComptaMat.Id = Guid.NewGuid();
                                        mvtComptaMat.DtReference = habillage.Dt;
                                        mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;
                                    }

                                    // on génère le MvtComptaMatDetail pour le produit utilisé
                                    MvtComptaMatDetail mvtComptaMatDetailPdtUtilise2 = new MvtComptaMatDetail();
                                    // The production line goes to register
                                    // PRODUCTION_VIF_ALCOOL_VIF as an exit of type Utilisation. It
                                    // is marked suspendu under SousCRD and carries the capsule's
                                    // colour, type and taxable category.
                                    mvtComptaMat.Details.Add(mvtComptaMatDetailPdtUtilise2);
                                    mvtComptaMatDetailPdtUtilise2.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                                    mvtComptaMatDetailPdtUtilise2.CampagneId = fournisseurDonnees.CampagneCorrespondante.Id; // Dans Culture, pas de contrôle de campagne effectué en amont
                                    mvtComptaMatDetailPdtUtilise2.Dt = habillage.Dt;
                                    mvtComptaMatDetailPdtUtilise2.RegistreId = ParametreCst.Registre.PRODUCTION_VIF_ALCOOL_VIF.GetDataValue<ParametreCst.Registre>();
                                    mvtComptaMatDetailPdtUtilise2.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue<ParametreCst.MvtComptaMatSens>();
                                    mvtComptaMatDetailPdtUtilise2.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.Habillage.GetDataValue<ParametreCst.MvtComptaMatNature>();
                                    mvtComptaMatDetailPdtUtilise2.TypeMvtId = ParametreCst.MvtComptaMatType.Utilisation.GetDataValue<ParametreCst.MvtComptaMatType>();
                                    mvtComptaMatDetailPdtUtilise2.VinAlcId = vinAlcUtilise2.Id;
                                    mvtComptaMatDetailPdtUtilise2.ProduitId = produitUtilise2.Id;
                                    mvtComptaMatDetailPdtUtilise2.Reference = produitUtilise2.Code;
                                    // The quantity is QtUtilise. With a dressed conditioning, it
                                    // goes through the same volume round trip as the used line,
                                    // again only if nothing has failed so far in this call.
                                    mvtComptaMatDetailPdtUtilise2.Quantite = habillageDetail.QtUtilise;

                                    Conditionnement condiHabille = fournisseurDonnees.CondiUtilise(habillageDetail.CondiHabilleId);
                                    if (condiHabille != null)
                                    {
                                        mvtComptaMatDetailPdtUtilise2.Centilisation = condiHabille.Volume;
                                        mvtComptaMatDetailPdtUtilise2.Volume = StockRules.ConvQtStockVersVolume(
                                            habillageDetail.QtUtilise,
                                            habillageDetail.UniteStockUtiliseId,
                                            condiHabille.Volume,
                                            condiHabille.Code,
                                            emballagePdtUtilise2?.QtColis ?? 0,
                                            emballagePdtUtilise2?.Code,
                                            out BusinessResult resultVolume);
                                        businessResult.Merge(resultVolume);

                                        if (businessResult.IsSuccess && !Equals(habillageDetail.UniteStockUtiliseId, StockCst.UniteStockCode.Quantite))
                                        {
                                            // on essaye de récupérer la qté
                                            mvtComptaMatDetailPdtUtilise2.Quantite = StockRules.ConvVolumeVersQtStock(
                                                mvtComptaMatDetailPdtUtilise2.Volume,
                                                StockCst.UniteStockCode.Quantite,
                                                condiHabille.Volume,
                                                condiHabille.Code,
                                                emballagePdtUtilise2?.QtColis ?? 0,
                                                emballagePdtUtilise2?.Code,
                                                out BusinessResult resultQuantite);
                                            businessResult.Merge(resultQuantite);
                                        }

                                        mvtComptaMatDetailPdtUtilise2.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiHabille);
                                    }

                                    // The degree falls back to the dressed product's degree, then
                                    // 0. The millésime always comes from the used line.
                                    mvtComptaMatDetailPdtUtilise2.Degre = habillageDetail.Degre ?? produitHabille2.Degre ?? 0;
                                    mvtComptaMatDetailPdtUtilise2.MillesimeId = habillageDetail.MillesimeUtiliseId;

                                    mvtComptaMatDetailPdtUtilise2.TypeContenantId = ParametreCst.TypeContenant.PACKAGING.GetDataValue<ParametreCst.TypeContenant>();
                                    mvtComptaMatDetailPdtUtilise2.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                                    mvtComptaMatDetailPdtUtilise2.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.SousCRD;
                                    mvtComptaMatDetailPdtUtilise2.CouleurCapsuleId = capsuleUtilise.CouleurCapsuleId;
                                    mvtComptaMatDetailPdtUtilise2.TypeCapsuleId = capsuleUtilise.TypeDeCapsule.GetDataValue<ParametreCst.TypeCapsuleEnum>();
                                    mvtComptaMatDetailPdtUtilise2.CategPdtImposableId = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsuleUtilise.CouleurCapsuleId);
                                }
                            }
                        }
                    }
                }

                // This step runs for every dressing line, CRD or not, whenever the fiscal
                // warehouse's postal country equals Spain's ISO2 code. Its lines are appended to
                // the same movement and its result merged, so AdressePostale must be present.
                if (fournisseurDonnees.EntrepotFiscal.AdressePostale.Pays == CommonCst.Pays.Pays_Espagne[CommonCst.Pays.Code_Iso2])
                {
                    // TA308500 Il faut prendre en compte les documents en espagne qui doivent être écrit dans le RC10 & RC15
                    // RC10 en entrée l'article saisi
                    // RC15 en sortie l'article saisi
                    businessResult.Merge(CreerMvtComptaMatDetailRegistreAgri(mvtComptaMat, habillage, habillageDetail, fournisseurDonnees));
                }
            }

            // on continue le traitement uniquement s'il y a des lignes dans le mouvement comptaMat à générer
            if (!mvtComptaMat.Details.IsNullOrEmpty())
            {
                // On fixe l'id du mouvement comptaMat genere
                mvtComptaMat.Id = Guid.NewGuid();
                // Header fields are set only when at least one line exists. The header gets a new
                // Guid, the dressing date, the provider's piece reference and the dressing comment
                // as observations.
                mvtComptaMat.DtReference = habillage.Dt;
                mvtComptaMat.PieceReference = fournisseurDonnees.PieceReference;
                mvtComptaMat.Observations = habillage.Commentaire;
            }
            else
            {
                // With no line at all, the method returns null, and that null is still passed to
                // MvtComptaMatRules.Controler before being returned.
                mvtComptaMat = null;
            }

            // On fait les controles sur le mvt comptaMat
            MvtComptaMatRules.Controler(
                mvtComptaMat,
                fournisseurDonnees.CampagneCorrespondante,
                fournisseurDonnees.DicoVinAlc,
                fournisseurDonnees.ListeLibelleFiscal,
                fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                fournisseurDonnees.EstConcerneRegistreDeCave,
                fournisseurDonnees.DicoStatutDeclarant,
                fournisseurDonnees.EntrepotFiscal,
                fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                businessResult);

            // On retourne le Mvt ComptaMat créé
            return mvtComptaMat;
        }

        /// <summary>
        /// Crée les MvtComptaMatDetail pour saisir les mouvements du registre AGRI exigés par la douane espagnole.
        /// </summary>
        /// <param name="mvtComptaMat">Mvt ComptaMat.</param>
        /// <param name="habillage">Habillage.</param>
        /// <param name="ligne">Ligne d'habillage.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        private static BusinessResult CreerMvtComptaMatDetailRegistreAgri(MvtComptaMat mvtComptaMat, Habillage habillage, HabillageDetail ligne, FournisseurHabillageMvtComptaMat fournisseurDonnees)
        {
            // Initialisation du résultat
            BusinessResult resultat = new BusinessResult();

            // Récupération des informations sur les produits
            Produit produitUtilise = fournisseurDonnees.ProduitUtilise(ligne.ProduitHabilleId);
            // produitUtilise here is the product looked up from ProduitHabilleId, and pdtUtilise
            // is the used product. pdtUtilise and its family are read before the null test, so
            // both must be found. Without the dressed product, the used product or the VinAlc, no
            // AGRI line is added and an empty result comes back.
            Produit pdtUtilise = fournisseurDonnees.ProduitUtilise(ligne.ProduitUtiliseId);
            FamArt famillePdtUtilise = fournisseurDonnees.FamArtUtilise(pdtUtilise.FamPdtId);
            VinAlc vinAlcUtilise = fournisseurDonnees.VinAlcUtilise(famillePdtUtilise.VinAlcId);

            // Informations sur le conditionnement de la cuve à produire
            Conditionnement conditionnementProduitUtilise = fournisseurDonnees.CondiUtilise(ligne.CondiHabilleId);

            if (produitUtilise != null && pdtUtilise != null && vinAlcUtilise != null)
            {
                // Template shared by both AGRI lines. It sets register AGRI, nature
                // HABILLAGE_AGRI, type Utilisation, the VinAlc of the used family, QtUtilise, the
                // used millésime, and suspendu with fiscal state Aucun. Each line then starts from
                // a DeepCopy of it.
                MvtComptaMatDetail baseMvtComptaDetail = new MvtComptaMatDetail
                {
                    // Info de l'entrepot fiscal
                    EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                    CampagneId = fournisseurDonnees.CampagneCorrespondante.Id, // Dans Culture, pas de contrôle de campagne effectué en amont
                    // Informations générales
                    Dt = habillage.Dt,
                    RegistreId = ParametreCst.Registre.AGRI.GetDataValue<ParametreCst.Registre>(),
                    MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.HABILLAGE_AGRI.GetDataValue<ParametreCst.MvtComptaMatNature>(),
                    TypeMvtId = ParametreCst.MvtComptaMatType.Utilisation.GetDataValue<ParametreCst.MvtComptaMatType>(),
                    // Type de vin
                    VinAlcId = vinAlcUtilise.Id,
                    Quantite = ligne.QtUtilise,
                    // Millésime
                    MillesimeId = ligne.MillesimeUtiliseId,
                    // Gestion en Cave
                    TypeContenantId = ParametreCst.TypeContenant.PACKAGING.GetDataValue<ParametreCst.TypeContenant>(),
                    DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                    EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                };

                // *************************************************
                // Création du mouvement AGRI du produit utilisé
                // *************************************************
                MvtComptaMatDetail produitUtiliseMvtComptaMat = baseMvtComptaDetail.DeepCopy();
                mvtComptaMat.Details.Add(produitUtiliseMvtComptaMat);
                // The exit line gets HABILLAGE_AGRI_MVT_SORTIE and the used product. Its degree is
                // the forced degree, then the used product's degree, then 0.
                produitUtiliseMvtComptaMat.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.HABILLAGE_AGRI_MVT_SORTIE;
                produitUtiliseMvtComptaMat.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue<ParametreCst.MvtComptaMatSens>();
                produitUtiliseMvtComptaMat.ProduitId = pdtUtilise.Id;
                produitUtiliseMvtComptaMat.Reference = pdtUtilise.Code;
                produitUtiliseMvtComptaMat.Degre = ligne.Degre ?? pdtUtilise.Degre ?? 0;
                // The lot number is filled only when the line has a used lot id and the provider
                // finds that lot.
                if (ligne.LotUtiliseId.HasValue)
                {
                    Lot lotUtilise = fournisseurDonnees.LotUtilise(ligne.LotUtiliseId);
                    if (lotUtilise != null)
                    {
                        produitUtiliseMvtComptaMat.NrLot = lotUtilise.NrLot;
                    }
                }

                // Both AGRI lines rely on the conditioning found for CondiHabilleId. Without it,
                // each keeps Quantite equal to QtUtilise and gets no centilisation or volume.
                if (conditionnementProduitUtilise != null)
                {
                    Emballage emballageUtilise = fournisseurDonnees.EmballageUtilise(pdtUtilise.EmballageId);
                    produitUtiliseMvtComptaMat.Centilisation = conditionnementProduitUtilise.Volume;
                    produitUtiliseMvtComptaMat.Volume = StockRules.ConvQtStockVersVolume(
                        ligne.QtUtilise,
                        ligne.UniteStockUtiliseId,
                        conditionnementProduitUtilise.Volume,
                        conditionnementProduitUtilise.Code,
                        emballageUtilise?.QtColis ?? 0,
                        emballageUtilise?.Code,
                        out BusinessResult result);
                    resultat.Merge(result);

                    // resultat covers only this helper's own conversions. A failure here keeps the
                    // later quantities of both AGRI lines unconverted.
                    if (resultat.IsSuccess && !Equals(ligne.UniteStockUtiliseId, StockCst.UniteStockCode.Quantite))
                    {
                        produitUtiliseMvtComptaMat.Quantite = StockRules.ConvVolumeVersQtStock(
                            produitUtiliseMvtComptaMat.Volume,
                            StockCst.UniteStockCode.Quantite,
                            conditionnementProduitUtilise.Volume,
                            conditionnementProduitUtilise.Code,
                            emballageUtilise?.QtColis ?? 0,
                            emballageUtilise?.Code,
                            out result);
                        resultat.Merge(result);
                    }
                }

                // *************************************************
                // Création du mouvement AGRI du produit créé
                // *************************************************
                MvtComptaMatDetail produitHabilleMvtComptaMat = baseMvtComptaDetail.DeepCopy();
                mvtComptaMat.Details.Add(produitHabilleMvtComptaMat);
                // The entry line gets HABILLAGE_AGRI_MVT_ENTREE and the dressed product. Its
                // degree falls back to that product's degree, then 0, and its lot comes from
                // LotHabilleId.
                produitHabilleMvtComptaMat.TypeMvtRegistreId = DeclarationCst.TypeMvtRegistreEnum.HABILLAGE_AGRI_MVT_ENTREE;
                produitHabilleMvtComptaMat.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue<ParametreCst.MvtComptaMatSens>();
                produitHabilleMvtComptaMat.ProduitId = produitUtilise.Id;
                produitHabilleMvtComptaMat.Reference = produitUtilise.Code;
                produitHabilleMvtComptaMat.Degre = ligne.Degre ?? produitUtilise.Degre ?? 0;
                if (ligne.LotHabilleId.HasValue)
                {
                    Lot lotCree = fournisseurDonnees.LotUtilise(ligne.LotHabilleId);
                    if (lotCree != null)
                    {
                        produitHabilleMvtComptaMat.NrLot = lotCree.NrLot;
                    }
                }

                if (conditionnementProduitUtilise != null)
                {
                    // The packaging comes from the dressed product, while quantity and unit are
                    // still QtUtilise and UniteStockUtiliseId, as on the exit line. The two AGRI
                    // volumes can therefore differ only through the packaging passed in.
                    Emballage emballageProduitcree = fournisseurDonnees.EmballageUtilise(produitUtilise.EmballageId);
                    produitHabilleMvtComptaMat.Centilisation = conditionnementProduitUtilise.Volume;
                    produitHabilleMvtComptaMat.Volume = StockRules.ConvQtStockVersVolume(
                        ligne.QtUtilise,
                        ligne.UniteStockUtiliseId,
                        conditionnementProduitUtilise.Volume,
                        conditionnementProduitUtilise.Code,
                        emballageProduitcree?.QtColis ?? 0,
                        emballageProduitcree?.Code,
                        out BusinessResult result);
                    resultat.Merge(result);

                    if (resultat.IsSuccess && !Equals(ligne.UniteStockUtiliseId, StockCst.UniteStockCode.Quantite))
                    {
                        produitHabilleMvtComptaMat.Quantite = StockRules.ConvVolumeVersQtStock(
                            produitHabilleMvtComptaMat.Volume,
                            StockCst.UniteStockCode.Quantite,
                            conditionnementProduitUtilise.Volume,
                            conditionnementProduitUtilise.Code,
                            emballageProduitcree?.QtColis ?? 0,
                            emballageProduitcree?.Code,
                            out result);
                        resultat.Merge(result);
                    }
                }
            }

            // Only the result is returned. The lines themselves have already been added to the
            // movement passed in by the caller.
            return resultat;
        }

        /// <summary>
        /// Transforme une <see cref="HabillageDetail" /> en <see cref="MvtStockDetail" /> pour verification des stocks.
        /// </summary>
        /// <param name="habillageDetail">L'habillage detail.</param>
        /// <param name="societeId">Id de la société.</param>
        /// <param name="depotId">Id de la dépôt.</param>
        /// <returns>
        /// <see cref="MvtStockDetail" /> mais non inséré en BDD pour des vérif de stock.
        /// </returns>
        public static MvtStockDetail HabillageDetailVersMvtStockDetailFictif(HabillageDetail habillageDetail, Guid societeId, Guid depotId)
        {
            // The argument is checked before any field of the detail is read.
            Requires.NotNull(habillageDetail, nameof(habillageDetail));

            // Describes only the used side of a dressing line, marked suspendu with fiscal state
            // Aucun. Quantite, MvtStockSensId, Dt, Id and Volume are not set, and Degre stays null
            // when the line has no forced degree.
            MvtStockDetail mvtStockDetail = new MvtStockDetail
            {
                SocieteId = societeId,
                DepotId = depotId,
                ProduitId = habillageDetail.ProduitUtiliseId,
                UniteStockId = habillageDetail.UniteStockUtiliseId,
                CondiId = habillageDetail.CondiUtiliseId,
                MillesimeId = habillageDetail.MillesimeUtiliseId,
                DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu,
                EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun,
                EmplacementId = habillageDetail.EmplacementUtiliseId,
                Degre = habillageDetail.Degre,
                LotId = habillageDetail.LotUtiliseId
            };

            // The line is returned without being added to any movement.
            return mvtStockDetail;
        }
    }
}
