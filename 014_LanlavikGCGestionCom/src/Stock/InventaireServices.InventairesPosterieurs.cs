/*
 * Writes gap entries into inventories dated after a stock movement that is being added, changed or
 * removed, for stock and for the matching compta-mat details. GererInventairesPosterieurs picks
 * the work by entry context, and a modification is replayed as a removal of the previous state
 * followed by the new state. The internal pass checks that a later inventory exists and opens one
 * data session. It then takes each stock detail through loading its product, family, VinAlc, depot
 * and packaging, deriving stock criteria, and loading the later inventory line that receives the
 * gap. Compta-mat details are copied into a working list that each step shrinks as it handles
 * matching entries, and capsule entries still left are processed last. Errors travel through
 * merged BusinessResult objects, and the session is completed only when all steps succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Csm.Session;
using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;



namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class InventaireServices : ServiceBase, IInventaireServices
    {
        /// <summary>
        /// Looks in listeEntree for the entry detail that matches mvtComptaMatDetailCourant. The
        /// fields compared depend on the entry type: wine, capsule, derived product or OE product.
        /// The match is returned unchanged. When there is no match, the current detail itself is
        /// rewritten: its Volume and Quantite are set to the inventory gap. A null result therefore
        /// means either "no match, detail updated" or "a load failed", and callers must check br to
        /// tell these apart.
        /// </summary>
        private static MvtComptaMatDetail ExtraireMvtComptaMatDetailCorrespondant(List<MvtComptaMatDetail> listeEntree, MvtComptaMatDetail mvtComptaMatDetailCourant, bool paramStockPhyBtParFisca, bool estInventaireCRD,
                                                                                  ParametreCst.ModePaieCapsEnum? modePaieCapsComptaMat, ParamStock unParamStock, double unEcart, bool estConcerneRCA, BusinessResult br)
        {
            MvtComptaMatDetail mvtComptaMatDetailEntreeCorrespondant = null;
            // Because && binds tighter than ||, this is true for any non-CRD inventory. For a CRD
            // inventory it is true only when one of three ParamStock flag and payment-mode pairs
            // holds: supply with CapsStockPhyAppo, or delivery or supply-and-delivery with
            // CapsStockPhyLivVte.
            var bModePaieEstVrac = !estInventaireCRD || (estInventaireCRD && (unParamStock.CapsStockPhyAppo && modePaieCapsComptaMat == ParametreCst.ModePaieCapsEnum.Appro || unParamStock.CapsStockPhyLivVte && modePaieCapsComptaMat == ParametreCst.ModePaieCapsEnum.ApproEtLivraison || unParamStock.CapsStockPhyLivVte && modePaieCapsComptaMat == ParametreCst.ModePaieCapsEnum.Livraison));
            // With a null list no match is possible, so execution goes straight to the gap
            // computation below.
            if (listeEntree != null)
            {
                // Wine entries must agree on vintage, VinAlc, Centilisation, entity, movement
                // type, duty status and commercialisation type. The fiscal housing state is
                // compared only when StockPhyBtParFisca is set.
                if (string.Equals(mvtComptaMatDetailCourant.TypeMvtId, ParametreCst.MvtComptaMatType.MVT_ENTREE_VIN.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // List.Find returns the first match in list order, or null. If several entries
                    // qualify, the earlier one wins.
                    mvtComptaMatDetailEntreeCorrespondant = listeEntree.Find(
                        mvt => GuidHelper.IsEqual(mvt.MillesimeId, mvtComptaMatDetailCourant.MillesimeId) &&
                            GuidHelper.IsEqual(mvt.VinAlcId, mvtComptaMatDetailCourant.VinAlcId) && 
                            mvt.Centilisation.Equals(mvtComptaMatDetailCourant.Centilisation) &&
                            GuidHelper.IsEqual(mvt.EntrFiscId, mvtComptaMatDetailCourant.EntrFiscId) &&
                            string.Equals(mvt.TypeMvtId, mvtComptaMatDetailCourant.TypeMvtId, StringComparison.OrdinalIgnoreCase) && 
                            string.Equals(mvt.DetentionDroitId, mvtComptaMatDetailCourant.DetentionDroitId, StringComparison.OrdinalIgnoreCase) &&
                            (!paramStockPhyBtParFisca || string.Equals(mvt.EtatFiscalLogeId, mvtComptaMatDetailCourant.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase)) &&
                            mvt.TypeCommercialisation == mvtComptaMatDetailCourant.TypeCommercialisation);
                }
                else if (string.Equals(mvtComptaMatDetailCourant.TypeMvtId, ParametreCst.MvtComptaMatType.MVT_ENTREE_CAPSULE.GetDataValue(), StringComparison.OrdinalIgnoreCase) && bModePaieEstVrac)
                {
                    // exemple de prise en compte modepaiecaps = Livraison
                    // les mvt entrées sont issues des livraisons(vente) et inventaire caps vrac => le calcul suivant associe "sortie caps livraison" a l'entrée d'inventaire caps en decrementant ainsi le stock réel du montant théorique calculé au lieu de le laisser intacte
                    mvtComptaMatDetailEntreeCorrespondant = listeEntree.Find(
                        mvt => GuidHelper.IsEqual(mvt.EntrFiscId, mvtComptaMatDetailCourant.EntrFiscId) && 
                        string.Equals(mvt.TypeCapsuleId, mvtComptaMatDetailCourant.TypeCapsuleId, StringComparison.OrdinalIgnoreCase) && 
                        string.Equals(mvt.CouleurCapsuleId, mvtComptaMatDetailCourant.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase) && 
                        string.Equals(mvt.CategPdtImposableId, mvtComptaMatDetailCourant.CategPdtImposableId, StringComparison.OrdinalIgnoreCase) && 
                        mvt.Centilisation.Equals(mvtComptaMatDetailCourant.Centilisation) && 
                        mvt.TypeConditionnementId == mvtComptaMatDetailCourant.TypeConditionnementId && 
                        string.Equals(mvt.TypeMvtId, mvtComptaMatDetailCourant.TypeMvtId, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(mvt.DetentionDroitId, mvtComptaMatDetailCourant.DetentionDroitId, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(mvt.EtatFiscalLogeId, mvtComptaMatDetailCourant.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase));
                }
                else if (string.Equals(mvtComptaMatDetailCourant.TypeMvtId, ParametreCst.MvtComptaMatType.MVT_ENTREE_P_DERIVEE.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // Derived-product entries are matched on entity, derived product,
                    // Centilisation, movement type, duty status and fiscal housing state. The
                    // vintage and VinAlc are not compared.
                    mvtComptaMatDetailEntreeCorrespondant = listeEntree.Find(
                        mvt => GuidHelper.IsEqual(mvt.EntrFiscId, mvtComptaMatDetailCourant.EntrFiscId) && 
                        string.Equals(mvt.ProduitDeriveId, mvtComptaMatDetailCourant.ProduitDeriveId, StringComparison.OrdinalIgnoreCase) && 
                        mvt.Centilisation.Equals(mvtComptaMatDetailCourant.Centilisation) && 
                        string.Equals(mvt.TypeMvtId, mvtComptaMatDetailCourant.TypeMvtId, StringComparison.OrdinalIgnoreCase) && 
                        string.Equals(mvt.DetentionDroitId, mvtComptaMatDetailCourant.DetentionDroitId, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(mvt.EtatFiscalLogeId, mvtComptaMatDetailCourant.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase));
                }
                else if (string.Equals(mvtComptaMatDetailCourant.TypeMvtId, ParametreCst.MvtComptaMatType.MVT_ENTREE_PRODUIT_OE.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // OE product entries are matched on entity, product id, movement type, duty
                    // status and housing state only. Centilisation is not compared.
                    mvtComptaMatDetailEntreeCorrespondant = listeEntree.Find(
                        mvt => GuidHelper.IsEqual(mvt.EntrFiscId, mvtComptaMatDetailCourant.EntrFiscId) && 
                        GuidHelper.IsEqual(mvt.ProduitId, mvtComptaMatDetailCourant.ProduitId) && 
                        string.Equals(mvt.TypeMvtId, mvtComptaMatDetailCourant.TypeMvtId, StringComparison.OrdinalIgnoreCase) && 
                        string.Equals(mvt.DetentionDroitId, mvtComptaMatDetailCourant.DetentionDroitId, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(mvt.EtatFiscalLogeId, mvtComptaMatDetailCourant.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase));
                }
            }

            // Any movement type not listed above also lands here, because no lookup ran and the
            // variable is still null. A capsule entry under a non-bulk CRD payment mode lands here
            // for the same reason.
            if (mvtComptaMatDetailEntreeCorrespondant == null)
            {
                // Si l'écart est supérieur à 0 alors volume > 0 sinon volume < 0
                var unTypeCommercialisation = (TypeCommercialisationEnum?)mvtComptaMatDetailCourant.TypeCommercialisation;
                // RCA claim volumes are only separated out when estConcerneRCA is set. Otherwise
                // the type filter is dropped, and both end-stock lookups count every
                // commercialisation type together.
                if (unTypeCommercialisation == TypeCommercialisationEnum.RevendicationRCA && !estConcerneRCA)
                {
                    unTypeCommercialisation = null;
                }

                // Reads the physical end-of-period volume for this detail's criteria. It is used
                // below as the inventory side of the gap.
                var rdVolPhyFin = CalculStockDAL.DonnerVolStockFin(mvtComptaMatDetailCourant, paramStockPhyBtParFisca, unTypeCommercialisation);
                br.Merge(rdVolPhyFin);

                // A failed load leaves Volume and Quantite untouched. The null return then carries
                // no match.
                if (!br.IsSuccess)
                {
                    return mvtComptaMatDetailEntreeCorrespondant;
                }

                // Reads the compta-mat end volume up to the detail's FinCampagne date. This is the
                // theoretical side that the physical volume is compared with.
                var rdVolFisFin = CalculStockDAL.DonnerVolStockFinComptaMat(mvtComptaMatDetailCourant, mvtComptaMatDetailCourant.FinCampagne, paramStockPhyBtParFisca, unTypeCommercialisation);
                br.Merge(rdVolFisFin);

                if (!br.IsSuccess)
                {
                    return mvtComptaMatDetailEntreeCorrespondant;
                }

                // Calcul de l'écart entre l'inventaire RD et le stock (théorique + delta si modif)
                var ecart = Convert.ToDecimal(unEcart) * mvtComptaMatDetailCourant.Centilisation;

                if (br.IsSuccess)
                {
                    // For a CRD inventory that is not paid in bulk, the caller's gap is used as
                    // given, scaled by Centilisation. For example, unEcart 2 with Centilisation
                    // 0.75 gives a Volume of 1.5. Every other case recomputes the gap from the two
                    // loaded volumes, so a physical 120 against a fiscal 100 gives a Volume of 20.
                    if (estInventaireCRD && !bModePaieEstVrac)
                    {
                        mvtComptaMatDetailCourant.Volume = ecart;
                    }
                    else
                    {
                        // on recalcul l'écart entre l'inventaire RD et le stock théorique
                        mvtComptaMatDetailCourant.Volume = rdVolPhyFin.Value - rdVolFisFin.Value;
                    }
                    // Converts the new Volume into a stock quantity using the detail's
                    // Centilisation. Conversion errors are merged into br, but Volume stays set
                    // either way.
                    BusinessResult unBrConv;
                    mvtComptaMatDetailCourant.Quantite = StockRules.ConvVolumeVersQtStock(mvtComptaMatDetailCourant.Volume, StockCst.UniteStockCode.Quantite, mvtComptaMatDetailCourant.Centilisation,null, 0, null, out unBrConv);

                    br.Merge(unBrConv);
                }
            }
            return mvtComptaMatDetailEntreeCorrespondant;
        }

        /// <summary>
        /// The caller must have stored the state before the change in _ancienMvtStock and
        /// _ancienMvtComptaMat before a Modification or Suppression. An Ajout uses only the
        /// arguments.
        /// </summary>
        internal void GererInventairesPosterieurs(MvtStock mvtStock, MvtComptaMat mvtComptaMat, ContexteSaisieEnum contexte, BusinessResult br, FournisseurAncetreMvtBase fournisseurDonnees = null)
        {
            try
            {
                // Context values other than these three fall through and write nothing. The
                // finally block still clears the stored previous state.
                switch (contexte)
                {
                    case ContexteSaisieEnum.Ajout:
                        GererInventairesPosterieursStockInternal(mvtStock, mvtComptaMat, contexte, br, fournisseurDonnees);
                        break;
                    case ContexteSaisieEnum.Modification:
                        // Order matters here. The old movement's gaps are first reversed by
                        // running it as a Suppression, and only then are the new movement's gaps
                        // written. Swapping these calls would compute the new gaps against
                        // inventories that still hold the old ones.
                        GererInventairesPosterieursStockInternal(_ancienMvtStock, _ancienMvtComptaMat, ContexteSaisieEnum.Suppression, br, fournisseurDonnees);
                        GererInventairesPosterieursStockInternal(mvtStock, mvtComptaMat, contexte, br, fournisseurDonnees);
                        break;
                    case ContexteSaisieEnum.Suppression:
                        GererInventairesPosterieursStockInternal(_ancienMvtStock, _ancienMvtComptaMat, contexte, br, fournisseurDonnees);
                        break;
                }
            }
            finally
            {
                // Clearing these fields in finally, even after an exception, means a later call
                // cannot reuse a previous state that belongs to a different movement.
                _ancienMvtStock = null;
                _ancienMvtComptaMat = null;
            }
        }

        /// <summary>
        /// Decides whether a compta-mat detail filed under registreId may receive a later-inventory
        /// gap for this product. Class A always qualifies, even when produit is null. Derived
        /// products also qualify on the Expedition and Sortie registers. OE cuve products also
        /// qualify on Expedition, ExpeditionAppro and ExpeditionRhum. Every other combination
        /// returns false. registreId must not be null, because Equals is called on it.
        /// </summary>
        private static bool EstRegistreCompatibleInventairePosterieur(Produit produit, string registreId)
        {
            // Un mouvement d'inventaire quel que soit le statut du produit doit apparaître en classe A
            if (registreId.Equals(ParametreCst.Registre.Classe_A.GetDataValue(), StringComparison.Ordinal))
            {
                return true;
            }

            // Without a product, only the class A test above can succeed.
            if (produit != null)
            {
                // On doit pouvoir filtrer jusqu'au bon registre pour un produit dérivé
                if (string.Equals(produit.TypeProduitId, ParametreCst.TypeProduit.ProduitDerive, StringComparison.OrdinalIgnoreCase))
                {
                    if (registreId.Equals(ParametreCst.Registre.Expedition.GetDataValue(), StringComparison.Ordinal)
                        || registreId.Equals(ParametreCst.Registre.Sortie.GetDataValue(), StringComparison.Ordinal)
                        )
                    {
                        return true;
                    }
                }
                // On doit pouvoir filtrer jusqu'au bon registre pour un produit OE
                else if (string.Equals(produit.TypeProduitId, ParametreCst.TypeProduit.CuveProduitOenologique, StringComparison.OrdinalIgnoreCase))
                {
                    if (registreId.Equals(ParametreCst.Registre.Expedition.GetDataValue(), StringComparison.Ordinal)
                        || registreId.Equals(ParametreCst.Registre.ExpeditionAppro.GetDataValue(), StringComparison.Ordinal)
                        || registreId.Equals(ParametreCst.Registre.ExpeditionRhum.GetDataValue(), StringComparison.Ordinal)
                        )
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the whole later-inventory pass for one movement and its optional compta-mat
        /// movement. A null mvtStock does nothing. Results are merged into businessResult.
        /// </summary>
        private void GererInventairesPosterieursStockInternal(MvtStock mvtStock, MvtComptaMat mvtComptaMat, ContexteSaisieEnum contexte, BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            if (mvtStock == null)
            {
                return;
            }

            // This is a working copy. The detail-level steps remove each compta-mat detail they
            // handle, and whatever is left goes to the capsule pass. Removing from this copy
            // leaves mvtComptaMat.Details unchanged.
            List<MvtComptaMatDetail> listeMvtComptaMatDetail = new List<MvtComptaMatDetail>();

            if (mvtComptaMat != null)
            {
                listeMvtComptaMatDetail.AddRange(mvtComptaMat.Details);
            }

            // Récupère le site présent dans la collection
            Guid mvtSocieteId = Guid.Empty;

            // The SocieteId is read from the first detail in collection order. A movement without
            // details, or whose first detail has an empty SocieteId, is skipped.
            if (mvtStock.MvtStockDetail.Count > 0)
            {
                mvtSocieteId = mvtStock.MvtStockDetail[0].SocieteId;
            }

            if (GuidHelper.IsNullOrEmpty(mvtSocieteId))
            {
                return;
            }

            DateTime mvtStockDate = mvtStock.Dt;
            // The earliest detail date is used rather than the header date Dt. This way, a later
            // inventory that follows any one of the details is detected. Dt is kept only when
            // there are no details.
            MvtStockDetail premierDetail = mvtStock.MvtStockDetail.OrderBy(mvt => mvt.Dt).FirstOrDefault();

            if (premierDetail != null)
            {
                mvtStockDate = premierDetail.Dt;
            }

            ParamStock unParamStock = null;

            // A data provider supplied by the caller avoids reloading the stock settings. Without
            // one, they are read from the database.
            if (fournisseurDonnees == null)
            {
                unParamStock = ParamStockDAL.ChargerParamStock(businessResult);
            }
            else
            {
                unParamStock = fournisseurDonnees.ParamStock;
            }

            // The out parameter receives its own result, which is merged into the caller's
            // businessResult so that every error reaches the object the caller passed in.
            BusinessResult brExiste;
            // The movement's own id is passed, so its own inventory does not count as a later one.
            // When none exists, the method returns before the error check below. Errors from
            // loading the settings are still merged in that case.
            var existeInventairePosterieur = ExisteInventairePosterieur(mvtStockDate, mvtSocieteId, mvtStock.MvtStockId, out brExiste);
            businessResult.Merge(brExiste);
            if (!existeInventairePosterieur)
            {
                return;
            }

            if (!businessResult.IsSuccess)
                return;

            // All writes for every detail and for the capsule pass share this one session. Only
            // the Complete call further down commits them.
            using (var session = new GCDataAccessSession(businessResult, typeof(InventaireServices)))
            {
                foreach (var detail in mvtStock.MvtStockDetail)
                {
                    // The first failed detail stops the loop and returns without calling Complete.
                    // Details after it, and the capsule pass, are never run.
                    if (!businessResult.IsSuccess)
                    {
                        return;
                    }
                    businessResult.Merge(GererInventairesPosterieursStockInternalParMvtStockDetail(mvtStock, contexte, fournisseurDonnees, listeMvtComptaMatDetail, unParamStock, detail));
                }

                // The capsule pass only sees details that no stock detail consumed above.
                if (listeMvtComptaMatDetail.Count > 0)
                {
                    businessResult.Merge(GererInventairePosterieursStockInternalCapsule(contexte, listeMvtComptaMatDetail));
                }

                // Failures merged during the capsule pass also block Complete.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Handles one stock detail. The method loads everything needed to find its later inventory
        /// line, writes the stock and compta-mat gaps into that line, and removes the compta-mat
        /// details it handled from the shared list. It returns its own result, and the caller
        /// merges it.
        /// </summary>
        private static BusinessResult GererInventairesPosterieursStockInternalParMvtStockDetail(MvtStock mvtStock, ContexteSaisieEnum contexte, FournisseurAncetreMvtBase fournisseurDonnees, List<MvtComptaMatDetail> listeMvtComptaMatDetail, ParamStock unParamStock, MvtStockDetail detail)
        {
            BusinessResult businessResult = new BusinessResult();

            #region Chargements de tous les objets nécessaires à la détermination du stock

            // Each loader below takes its object from fournisseurDonnees when that already holds
            // the right id, and falls back to the database otherwise. Any failure returns at once.
            var brPdt = DonnerProduitMvtStockDetail(fournisseurDonnees, detail);
            businessResult.Merge(brPdt);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var unPdt = brPdt.Value;

            var brFam = DonnerFamArtProduit(fournisseurDonnees, unPdt);
            businessResult.Merge(brFam);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var unFam = brFam.Value;

            var brVin = DonnerVinAlcFamArt(fournisseurDonnees, unFam);
            businessResult.Merge(brVin);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var unVinAlc = brVin.Value;

            var brDepot = DonnerDepotMvtStockDetail(fournisseurDonnees, detail);
            businessResult.Merge(brDepot);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var unDepot = brDepot.Value;

            var brConditionnement = DonnerConditionnementMvtStockDetail(fournisseurDonnees, detail);
            businessResult.Merge(brConditionnement);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            var conditionnement = brConditionnement.Value;
            #endregion

            // Builds the stock key for this detail. That key is what identifies the matching
            // inventory line. Packaging counts as housed only when it exists and has Loge set, and
            // VinAlc handling applies only when a VinAlc was found.
            var unStock = StockRules.DetermineCritereStock(detail, unParamStock, unPdt, unFam, unVinAlc, conditionnement != null && conditionnement.Loge, unVinAlc != null, unDepot.GestionEmplacement);

            Capsule unCaps = null;
            DepotSociete unDepSoc = null;

            // Depot and capsule data are only needed to match compta-mat details, so they are
            // loaded only when some remain. A failure here is merged but only checked after the
            // inventory line is loaded.
            if (listeMvtComptaMatDetail.Count > 0)
            {
                BusinessResult brDepSoc = new BusinessResult();
                unDepSoc = DepotDAL.ChargerDepotSociete(detail.DepotId, detail.SocieteId, brDepSoc);

                businessResult.Merge(brDepSoc);

                // A capsule object is loaded only for products whose type is CAPSULE (compared
                // case-sensitively). For other products unCaps stays null.
                if (unPdt != null && unPdt.TypeProduitId.Equals(ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal))
                {
                    BusinessResult brCaps = new BusinessResult();
                    unCaps = ProduitDAL.ChargerCapsuleParId(unPdt.Id, brCaps);
                    businessResult.Merge(brCaps);
                }
            }

            // Looks up the later inventory line for this detail's date and stock key, excluding
            // this movement. A null value means no later inventory covers this stock.
            var ligne = InventaireDAL.ChargerLigneInventairePosterieur(detail.Dt, unStock, mvtStock.MvtStockId, false, unPdt, unFam, unVinAlc, conditionnement, unParamStock);
            businessResult.Merge(ligne);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // A line was found, so gaps are written into it. The compta-mat details it matches are
            // removed from the list there.
            if (ligne.Value != null)
            {
                var brInventairesPosterieurs = GenererInventaireEcartPosterieurStockEtComptaMat(contexte, fournisseurDonnees, listeMvtComptaMatDetail, unParamStock, detail, unPdt, unVinAlc, unCaps, unDepSoc,
                                                                                                ligne.Value);
                businessResult.Merge(brInventairesPosterieurs);
            }
            // S'il n'y a pas d'inventaires en aval, on nettoie quand même
            else if (listeMvtComptaMatDetail.Count > 0 && unDepSoc != null)
            {
                // Compatibility is tested against the depot-company's entity, or an empty Guid
                // when it has none. Removing these details keeps them out of the capsule pass even
                // though no gap was written.
                foreach (var unComptaMatDetail in MvtStockRules.DonnerMvtComptaMatDetailCompatibles(detail, unDepSoc.EntrFiscId.HasValue ? unDepSoc.EntrFiscId.Value : Guid.Empty,
                    unPdt, unVinAlc, unCaps, listeMvtComptaMatDetail, unParamStock.StockPhyBtParFisca))
                {
                    listeMvtComptaMatDetail.Remove(unComptaMatDetail);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Writes one detail's gap into the later inventory ligne. A stock gap is added to the
        /// inventory's own stock movement and the stock is then recomputed. Each compatible
        /// compta-mat detail on an allowed register gets a gap entry. Every compatible detail is
        /// then removed from listeMvtComptaMatDetail.
        /// </summary>
        private static BusinessResult GenererInventaireEcartPosterieurStockEtComptaMat(ContexteSaisieEnum contexte, FournisseurAncetreMvtBase fournisseurDonnees, List<MvtComptaMatDetail> listeMvtComptaMatDetail,
                                                                                       ParamStock unParamStock, MvtStockDetail detail, Produit produit, VinAlc vinAlc, Capsule caps, DepotSociete depotSociete, InventaireDetail ligne)
        {
            BusinessResult businessResult = new BusinessResult();

            // A null return means no stock gap needs writing for this context.
            var mvtStockDetailInv = DonnerEcritureEcartMvtStockDetail(detail, ligne, contexte, businessResult);

            if (businessResult.IsSuccess)
            {
                if (mvtStockDetailInv != null)
                {
                    BusinessResult brIdMvtStock = new BusinessResult();
                    // The gap is attached to the stock movement that the inventory already owns.
                    // If that id is empty, nothing is written and no error is raised.
                    var invMvtStockId = InventaireDAL.RenvoyerIdMvtStock(ligne.InventaireId, brIdMvtStock);
                    businessResult.Merge(brIdMvtStock);

                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(invMvtStockId))
                    {
                        // on l'ajoute à l'inventaire
                        MvtStockDAL.AjouterMvtStockDetail(mvtStockDetailInv, businessResult, invMvtStockId.Value);

                        // The stock is recomputed only after the detail was added. The final true
                        // argument is passed to StockDAL.AjouterExterne as is.
                        if (businessResult.IsSuccess)
                        {
                            // on calcule le stock
                            StockDAL.AjouterExterne(mvtStockDetailInv, businessResult, fournisseurDonnees, true);
                        }
                    }
                }
            }

            // cas ou le stocks a déjà des mouvements en aval alors il ne faut pas écraser les valeurs entrées en comptamat !!
            if (listeMvtComptaMatDetail.Any() && ligne.MvtComptaMatDetailId.HasValue)
            {
                // correction N°39739 : 
                // Rajout d'une ligne'inventaire en ComptaMat si ligne de comptaMat != None
                // par exemple, si EM : remonté mais non stocké alors il faut remonter l'inventaire bien que le stock soit à zéro
                // si EM : non remonté mais stocké alors faire un écart de stock sans remonté comptaMat


                foreach (var unComptaMatDetail in MvtStockRules.DonnerMvtComptaMatDetailCompatibles(detail, depotSociete.EntrFiscId.HasValue ? depotSociete.EntrFiscId.Value : Guid.Empty,
                    produit, vinAlc, caps, listeMvtComptaMatDetail, unParamStock.StockPhyBtParFisca))
                {
                    // Unlike the stock part, the compta-mat part runs even after an earlier
                    // failure, because it is guarded only by the list and the line's
                    // MvtComptaMatDetailId. Any failure already in businessResult still blocks
                    // each AjouterDetail call below.
                    if (EstRegistreCompatibleInventairePosterieur(produit, unComptaMatDetail.RegistreId))
                    {
                        var unMvtComptaMatInv = DonnerEcritureEcartMvtComptaMatDetail(
                            unComptaMatDetail, // Correspond au détail correspondant du mvtComptaMat
                            ligne, // correspond à l'inventaire qui vient juste d'être détecté comme a poster
                            contexte, // correspond au type de mode de saisie (ajout/modif/suppression)
                            businessResult); // correspond au résultat de la procédure (par exemple si une erreur).

                        // An error merged while building this gap, or earlier, prevents the write.
                        // The detail is still removed after this block.
                        if (businessResult.IsSuccess)
                        {
                            if (unMvtComptaMatInv != null)
                            {
                                MvtComptaMatDAL.AjouterDetail(unMvtComptaMatInv, businessResult);
                            }
                        }
                    }

                    // on le supprime dans tous les cas pour eviter de le recreer->pas de double => Permet aussi de pouvoir créer des lignes inventaires comptaMat de type "None"
                    listeMvtComptaMatDetail.Remove(unComptaMatDetail);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Handles the compta-mat details that no stock detail matched. For each capsule entry, it
        /// looks up a later capsule inventory line and writes a gap entry, but only for class A
        /// lines that carry a compta-mat detail. Other movement types left in the list are ignored.
        /// Nothing is removed from the list here.
        /// </summary>
        private static BusinessResult GererInventairePosterieursStockInternalCapsule(ContexteSaisieEnum contexte, List<MvtComptaMatDetail> listeMvtComptaMatDetail)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (MvtComptaMatDetail det in listeMvtComptaMatDetail)
            {
                // The type is compared case-sensitively here, whereas the matching helper above
                // ignores case.
                if (det.TypeMvtId.Equals(ParametreCst.MvtComptaMatType.MVT_ENTREE_CAPSULE.GetDataValue(), StringComparison.Ordinal))
                {
                    BusinessResult brm;
                    // The lookup uses the detail's own date and excludes its own compta-mat
                    // movement, so the movement being saved is not mistaken for a later inventory.
                    var ldInv = ChargerLigneCapsuleInventairePosterieure(det.Dt, det, det.MvtComptaMatId, out brm);
                    businessResult.Merge(brm);

                    // Only this lookup's own result is checked here. A failed lookup skips this
                    // detail, and the loop still moves on to the next one.
                    if (brm.IsSuccess && ldInv != null)
                    {
                        // A line without MvtComptaMatDetailId, or a detail on any register other
                        // than class A, gets no capsule gap.
                        if (ldInv.MvtComptaMatDetailId.HasValue && det.RegistreId.Equals(ParametreCst.Registre.Classe_A.GetDataValue(), StringComparison.Ordinal))
                        {
                            var invMvtComptaMatDetail = DonnerEcritureEcartMvtComptaMatDetail(det, ldInv, contexte, businessResult);

                            // Errors from this lookup and the gap build are merged into the
                            // returned result, so a failure here fails the whole pass.
                            if (businessResult.IsSuccess)
                            {
                                if (invMvtComptaMatDetail != null)
                                {
                                    MvtComptaMatDAL.AjouterDetail(invMvtComptaMatDetail, businessResult);
                                }
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Returns the product of detail. The provider's copy is used only when its Id equals
        /// detail.ProduitId. Otherwise the product is loaded from the database.
        /// </summary>
        private static BusinessResult<Produit> DonnerProduitMvtStockDetail(FournisseurAncetreMvtBase fournisseurDonnees, MvtStockDetail detail)
        {
            BusinessResult<Produit> brProduit = new BusinessResult<Produit>();

            if (fournisseurDonnees != null)
            {
                brProduit.Value = fournisseurDonnees.ProduitUtilise(detail.ProduitId);
            }

            // A null product from the provider, or one with a different id, is treated the same as
            // having no provider.
            if (brProduit.Value == null || !GuidHelper.IsEqual(detail.ProduitId, brProduit.Value.Id))
            {
                BusinessResult br = new BusinessResult();
                var unPdt = ProduitDAL.ChargerProduitParId(detail.ProduitId, br);
                brProduit.Merge(br);

                // On a failed load, Value keeps whatever the provider returned. Callers stop on
                // the failure and never use that value.
                if (brProduit.IsSuccess)
                {
                    brProduit.Value = unPdt;
                }
            }
            return brProduit;
        }

        /// <summary>
        /// Returns the article family of produit. A null product gives a successful result with a
        /// null Value, and the callers below pass that null on.
        /// </summary>
        private static BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> DonnerFamArtProduit(FournisseurAncetreMvtBase fournisseurDonnees, Produit produit)
        {
            BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt> br = new BusinessResult<Lanlavik.GC.GestionCom.Produits.FamArt>();

            // The provider is asked even when FamPdtId is empty. In that case its answer is
            // returned as is, with no database fallback.
            if (produit == null)
            {
                return br;
            }

            if (fournisseurDonnees != null)
            {
                br.Value = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
            }

            // The family is loaded only for a non-empty FamPdtId whose cached family is missing or
            // has another id.
            if (!GuidHelper.IsNullOrEmpty(produit.FamPdtId))
            {
                if (br.Value == null || !GuidHelper.IsEqual(br.Value.Id, produit.FamPdtId))
                {
                    BusinessResult brLoc = new BusinessResult();
                    var unFam = Lanlavik.GC.GestionCom.Produits.DAL.FamArtDAL.ChargerParId(produit.FamPdtId.Value, brLoc);
                    br.Merge(brLoc);

                    if (br.IsSuccess)
                    {
                        br.Value = unFam;
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Returns the VinAlc of famArt using the same provider-then-database order. A null family
        /// gives a successful result with a null Value, and callers read that as "no VinAlc".
        /// </summary>
        private static BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> DonnerVinAlcFamArt(FournisseurAncetreMvtBase fournisseurDonnees, Lanlavik.GC.GestionCom.Produits.FamArt famArt)
        {
            BusinessResult<VinAlc> br = new BusinessResult<VinAlc>();

            if (famArt == null)
            {
                return br;
            }

            if (fournisseurDonnees != null)
            {
                br.Value = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);
            }

            // With an empty VinAlcId, any value from the provider is kept and nothing is loaded.
            if (!GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
            {
                if (br.Value == null || !GuidHelper.IsEqual(br.Value.Id, famArt.VinAlcId))
                {
                    BusinessResult brLoc = new BusinessResult();
                    // Loads with VinAlcChargementEnum.Aucun. Value is replaced only when the load
                    // succeeded.
                    var unVinAlc = VinAlcDAL.ChargerVinAlcParId(famArt.VinAlcId, VinAlcChargementEnum.Aucun, brLoc);
                    br.Merge(brLoc);

                    if (br.IsSuccess)
                    {
                        br.Value = unVinAlc;
                    }
                }
            }
            return br;
        }
    }
}
