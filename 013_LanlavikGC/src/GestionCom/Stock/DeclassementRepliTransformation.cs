/*
 * Turns a DeclassementRepli into two records: a MvtStock and a MvtComptaMat. Each record holds a
 * Sortie line for the origin product (ProduitEntrantDetail) and an Entree line for the destination
 * product (ProduitSortantDetail). All reference data (products, families, conditionnements,
 * emballages, lots, VinAlc, fiscal warehouse, campaign) comes from the
 * FournisseurDeclaRepliMvtComptaMat passed in, and problems are collected in a BusinessResult
 * rather than thrown. When NbrBouteilles is zero, the entity's Volume drives every line; otherwise
 * the bottle count is read in the origin's stock unit, turned into a volume, and re-expressed in
 * the destination's unit where needed. VersMvtComptaMat gives its movement a new Guid, and
 * VersMvtStock receives a comptamat id to link to, so a caller wanting that link builds the
 * comptamat movement first.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Permet de réaliser la transformation MvtMetier vers les mouvements comptamat et stock.
    /// </summary>
    public class DeclassementRepliTransformation : MvtMetierTransformationBase
    {
        #region Méthodes privées

        /// <summary>Vérifie si les lots ont des types de commercialisation compatibles.</summary>
        private static BusinessResult VerifierTypeCommercialisation(Lot lot1, Lot lot2, DeclassementRepli entiteATransformer)
        {
            // Collects at most one error, keyed on the origin LotId. A commercialisation type
            // mismatch is reported first, and in that case the tirage dates are not compared at
            // all. An empty result means the two lots passed both LotRules checks.
            var businessResult = new BusinessResult();

            if (!LotRules.VerifierTypeCommercialisationCompatible(lot1, lot2))
            {
                businessResult.AddError(() => entiteATransformer.ProduitEntrantDetail.LotId,
                                        BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent,
                                        BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent
                                       );
            }
            else if (!LotRules.VerifierDateTirageCompatible(lot1, lot2))
            {
                businessResult.AddError(() => entiteATransformer.ProduitEntrantDetail.LotId,
                                        BusinessErrorKindsGestionCom.Lot.DateTirageLotsDifferente,
                                        BusinessErrorResGestionCom.Lot.DateTirageLotsDifferente
                                       );
            }

            return businessResult;
        }

        /// <summary>Vérifie si un délai commercialisation est identique ou si c'est un produit non concernée par la montée en charge RCA. </summary>
        /// <param name="vinAlcOrigine">Le vinAlc du Produit Origine.</param>
        /// <param name="vinAlcDestination">Le vinAlc du Produit Destination.</param>
        /// <param name="lotOrigine">Le lot de Origine.</param>
        /// <returns>True siles délai comm sont identique ou produit non concernée, False si le produit est concernée.</returns>
        private static bool EstDelaiCommercialisationIdentiqueOuNonInscritComptaMat(VinAlc vinAlcOrigine, VinAlc vinAlcDestination, Lot lotOrigine)
        {
            // True when both VinAlc need the same number of months before commercialisation, or
            // when the origin lot is not registered for comptamat commercialisation, whatever the
            // delays. Example: 15 and 15 months gives true. 15 against 36 months with
            // EstInscritComptaMatCommercialisation set gives false, which sends the caller to its
            // date-based branch.
            if (vinAlcOrigine.NbMoisAvantCommercialisation == vinAlcDestination.NbMoisAvantCommercialisation ||
                !lotOrigine.EstInscritComptaMatCommercialisation)
            {
                return true;
            }

            return false;
        }

        /// <summary>Vérifie le type de commercialisation.</summary>
        /// <param name="entiteATransformer">La declassement repli.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de donnees.</param>
        /// <returns>Le businessResult.</returns>
        private static BusinessResult VersMvtStockTypeCommercialisation(DeclassementRepli entiteATransformer, FournisseurDeclaRepliMvtComptaMat fournisseurDonnees)
        {
            var businessResult = new BusinessResult();

            // Both lots are looked up by the LotIds of the entity's two detail lines, and every
            // check below compares them.
            var lotOrigine = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitEntrantDetail.LotId);
            var lotDestination = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitSortantDetail.LotId);
            // No lot on either side, or an origin lot with no commercialisation type, leaves
            // nothing to compare, so an empty, successful result is returned.
            if (lotOrigine == null || lotDestination == null || lotOrigine.TypeCommercialisation == StockCst.TypeCommercialisation.None)
            {
                return businessResult;
            }

            // VinAlc are fetched per product id. The origin's delay is used only in the equality
            // test, while the destination's delay also feeds the reference date below.
            var vinAlcOrigine = fournisseurDonnees.VinAlcUtiliseDuProduit(entiteATransformer.ProduitEntrantDetail.Id);
            var vinAlcDestination = fournisseurDonnees.VinAlcUtiliseDuProduit(entiteATransformer.ProduitSortantDetail.Id);

            // An RCA origin lot may only go into an RCA destination lot. The error is keyed on the
            // origin LotId, and no date check runs in this branch.
            if (lotOrigine.TypeCommercialisation == StockCst.TypeCommercialisation.CommercialisationRCA)
            {
                if (lotDestination.TypeCommercialisation != StockCst.TypeCommercialisation.CommercialisationRCA)
                {
                    businessResult.AddError(() => entiteATransformer.ProduitEntrantDetail.LotId,
                                            BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent,
                                            BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent);
                }
            }
            else if (EstDelaiCommercialisationIdentiqueOuNonInscritComptaMat(vinAlcOrigine, vinAlcDestination, lotOrigine))
            {
                // Same delay, or an origin lot outside comptamat commercialisation: only the
                // generic type and tirage-date compatibility check applies.
                businessResult.Merge(VerifierTypeCommercialisation(lotOrigine, lotDestination, entiteATransformer));
            }
            else
            {
                // Delays differ for a registered origin lot. LotRules derives a reference date
                // from the origin lot's tirage date and the destination's months before
                // commercialisation. A movement dated strictly after that date needs an RCA
                // destination lot; on or before it, the generic check applies instead.
                if (entiteATransformer.Dt.CompareTo(LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lotOrigine.DtTirage.Value, vinAlcDestination.NbMoisAvantCommercialisation)) > 0)
                {
                    if (lotDestination.TypeCommercialisation != StockCst.TypeCommercialisation.CommercialisationRCA)
                    {
                        // The message receives the movement date, the destination's months, the
                        // destination lot number and the reference date. Unlike the other errors
                        // in this method, it is keyed on the destination LotId.
                        businessResult.AddError(() => entiteATransformer.ProduitSortantDetail.LotId,
                                                BusinessErrorKindsGestionCom.Lot.DateTirageAuDelaDuDelai,
                                                BusinessErrorResGestionCom.Lot.DateTirageAuDelaDuDelaiFmt,
                                                entiteATransformer.Dt.ToShortDateString(),
                                                vinAlcDestination.NbMoisAvantCommercialisation,
                                                lotDestination.NrLot,
                                                LotRules.DonnerDtReferenceCommercialisableDepuisDtTirage(lotOrigine.DtTirage.Value, vinAlcDestination.NbMoisAvantCommercialisation).ToShortDateString());
                    }
                }
                else
                {
                    businessResult.Merge(VerifierTypeCommercialisation(lotOrigine, lotDestination, entiteATransformer));
                }
            }

            return businessResult;
        }

        #endregion

        #region VersMvtStock

        /// <summary>Vers mouvement stock.</summary>
        /// <param name="mvtStockARenvoyer">Le mouvement stock à renvoyer.</param>
        /// <param name="mvtComptaMatId">Indentifiant du mouvement comptamat associé.</param>
        /// <param name="entiteATransformer">Le déclassement replie.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="businessResult">Le businessresult.</param>
        public static void VersMvtStock(out MvtStock mvtStockARenvoyer, Guid mvtComptaMatId, DeclassementRepli entiteATransformer, FournisseurDeclaRepliMvtComptaMat fournisseurDonnees, out BusinessResult businessResult)
        {
            // The provider is checked here because every helper below dereferences it;
            // entiteATransformer is not checked in this method.
            if (fournisseurDonnees == null)
            {
                throw new ArgumentNullException(nameof(fournisseurDonnees));
            }

            // The base-class overload is applied to the new movement first; the nature code and
            // the comptamat id are assigned after it.
            mvtStockARenvoyer = new MvtStock();
            VersMvtStock(mvtStockARenvoyer, entiteATransformer);
            mvtStockARenvoyer.MvtStockNatureId = StockCst.MvtStockNatureCode.DeclassementRepli;
            // Mise à jour du MvtComptaMatId qui ne peut être connu que l'orqu'il est généré
            mvtStockARenvoyer.MvtComptaMatId = mvtComptaMatId;
            // One BusinessResult is shared by both line builders, which merge their errors into it
            // instead of returning their own.
            businessResult = new BusinessResult();
            VersMvtStock_ProduitEntrant(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees, businessResult);
            // The destination line is built only if the origin line produced no error, so on
            // failure the movement carries just the origin Sortie line.
            if (businessResult.IsSuccess)
            {
                VersMvtStock_ProduitSortant(mvtStockARenvoyer, entiteATransformer, fournisseurDonnees, businessResult);
            }

            // The lot commercialisation check and the final MvtStockRules control run even when a
            // line failed, so the result can hold errors from every stage. mvtStockARenvoyer is
            // assigned whatever the errors.
            businessResult.Merge(VersMvtStockTypeCommercialisation(entiteATransformer, fournisseurDonnees));

            // Contrôle du mouvement réalisé (dans tous les cas)
            MvtStockRules.Controler(mvtStockARenvoyer, fournisseurDonnees, businessResult);
        }

        /// <summary>Vers MvtStock
        /// Saisie du produit origine.
        /// </summary>
        /// <param name="mvtStockARenvoyer">Le mouvement stock à renvoyer.</param>
        /// <param name="entiteATransformer">Le declassement repli.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de donnees.</param>
        /// <param name="businessResult">Le businessresult.</param>
        private static void VersMvtStock_ProduitEntrant(MvtStock mvtStockARenvoyer, DeclassementRepli entiteATransformer, FournisseurDeclaRepliMvtComptaMat fournisseurDonnees, BusinessResult businessResult)
        {
            // Builds the Sortie line for the origin product, copies its identifiers from
            // ProduitEntrantDetail and appends it to the movement.
            var mvtstockDetailArenvoyer = new MvtStockDetail();

            // produit is dereferenced for its family and emballage ids, so the provider must know
            // the origin product. The family, conditionnement and emballage may be null and are
            // null-checked where they are used.
            var produit = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitEntrantDetail.Id);
            var famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);
            var condi = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitEntrantDetail.CondiId);
            var emballAInt = fournisseurDonnees.EmballageUtilise(produit.EmballageId);
            mvtstockDetailArenvoyer.DepotId = entiteATransformer.DepotId;
            mvtstockDetailArenvoyer.SocieteId = entiteATransformer.SocieteId;
            mvtstockDetailArenvoyer.ProduitId = entiteATransformer.ProduitEntrantDetail.Id;
            mvtstockDetailArenvoyer.LotId = entiteATransformer.ProduitEntrantDetail.LotId;
            mvtstockDetailArenvoyer.CondiId = entiteATransformer.ProduitEntrantDetail.CondiId;
            mvtstockDetailArenvoyer.CuveeId = entiteATransformer.ProduitEntrantDetail.CuveeId;
            mvtstockDetailArenvoyer.DetentionDroitId = entiteATransformer.ProduitEntrantDetail.DetentionDroitId;
            mvtstockDetailArenvoyer.EtatFiscalLogeId = entiteATransformer.ProduitEntrantDetail.EtatFiscalId;
            mvtstockDetailArenvoyer.MillesimeId = entiteATransformer.ProduitEntrantDetail.MillesimeId;
            // Looked up with the same CondiId as condi; it feeds only the synchronisation state.
            var condiAInt = fournisseurDonnees.CondiUtilise(mvtstockDetailArenvoyer.CondiId);
            // The synchronisation state is computed only when the provider has a fiscal warehouse;
            // otherwise EtatSynchroId keeps the value MvtStockDetail starts with.
            if (fournisseurDonnees.EntrepotFiscal != null)
            {
                mvtstockDetailArenvoyer.EtatSynchroId = DeterminerEtatSynchroIdProduitEntrant(produit, famArt, condiAInt);
            }

            mvtstockDetailArenvoyer.Dt = entiteATransformer.Dt;
            mvtstockDetailArenvoyer.DtSysteme = entiteATransformer.DtSysteme;
            mvtstockDetailArenvoyer.UniteStockId = entiteATransformer.ProduitEntrantDetail.UniteStockId;
            // Centilisation falls back to 0 when the conditionnement is unknown.
            mvtstockDetailArenvoyer.Centilisation = condi?.Volume ?? 0;
            // Zero bottles marks a bulk entry: the entity's Volume is kept, and the quantity in
            // the line's stock unit is derived from it. Example: NbrBouteilles 0 and Volume 12.5
            // gives Volume 12.5 and a Quantite from ConvVolumeVersQtStock. Both branches read
            // UniteStockId, which is why it is set before this point.
            if (entiteATransformer.NbrBouteilles == 0)
            {
                mvtstockDetailArenvoyer.Volume = entiteATransformer.Volume;
                BusinessResult brConversion;
                // Missing packaging or packing falls back to zero volume, an empty code and zero
                // items per case. Any resulting conversion problem is reported through brConversion
                // rather than by an exception.
                mvtstockDetailArenvoyer.Quantite = StockRules.ConvVolumeVersQtStock(mvtstockDetailArenvoyer.Volume, mvtstockDetailArenvoyer.UniteStockId, condi?.Volume ?? 0, condi?.Code ?? "", emballAInt?.QtColis ?? 0, emballAInt?.Code, out brConversion);
                businessResult.Merge(brConversion);
            }
            else
            {
                // The bottle count becomes the quantity, and the volume is derived from it with
                // the same conditionnement and emballage. Example: NbrBouteilles 600 gives
                // Quantite 600.
                mvtstockDetailArenvoyer.Quantite = entiteATransformer.NbrBouteilles;
                BusinessResult brConversion;
                mvtstockDetailArenvoyer.Volume = StockRules.ConvQtStockVersVolume(mvtstockDetailArenvoyer.Quantite, mvtstockDetailArenvoyer.UniteStockId, condi?.Volume ?? 0, condi?.Code ?? "", emballAInt?.QtColis ?? 0, emballAInt?.Code, out brConversion);
                businessResult.Merge(brConversion);
            }

            // The origin line leaves stock; the destination line built later is the matching
            // Entree.
            mvtstockDetailArenvoyer.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
            // Degre is overwritten only when the entity supplies one; otherwise the detail keeps
            // its default.
            if (entiteATransformer.Degre.HasValue)
            {
                mvtstockDetailArenvoyer.Degre = entiteATransformer.Degre;
            }

            // The line is added even when a conversion reported an error; the caller reads the
            // result to decide whether to build the destination line.
            mvtStockARenvoyer.MvtStockDetail.Add(mvtstockDetailArenvoyer);
        }

        /// <summary> Determine l'etat synchroID du produit entrant</summary>
        /// <param name="produitOrigine">Le produit.</param>
        /// <param name="famArtOrigine">La famille article.</param>
        /// <param name="condi">Le conditionnement entrant.</param>
        /// <returns>L'etat synchro.</returns>
        private static string DeterminerEtatSynchroIdProduitEntrant(Produit produitOrigine, FamArt famArtOrigine, Conditionnement condi)
        {
            // Returns NSync only for a logé conditionnement whose product needs no lot tracking.
            // That means a non-bulk product without IndicationLot, or a PRODUIT_VIN_ALCOOL_VRAC
            // product whose known family does not set LotObligatoireTireBouche. Every other case
            // gives ASync, including a null conditionnement and a null family for a bulk product.
            var estProduitVrac = string.Equals(produitOrigine.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);
            if (condi != null && condi.Loge)
            {
                // Example: logé conditionnement and a non-bulk product with IndicationLot false
                // gives NSync; the same product with IndicationLot true gives ASync.
                if ((!estProduitVrac && !produitOrigine.IndicationLot) || (estProduitVrac && famArtOrigine != null && !famArtOrigine.LotObligatoireTireBouche))
                {
                    return StockCst.EtatSynchroMvtStock.NSync;
                }
            }

            return StockCst.EtatSynchroMvtStock.ASync;
        }

        /// <summary>Vers mvtStock
        /// Saisie du produit destination.
        /// </summary>
        /// <param name="mvtStockARenvoyer">Le mouvement stock à renvoyer.</param>
        /// <param name="entiteATransformer">Le declassement repli.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de donnees.</param>
        /// <param name="businessResult">Le businessresult.</param>
        private static void VersMvtStock_ProduitSortant(MvtStock mvtStockARenvoyer, DeclassementRepli entiteATransformer, FournisseurDeclaRepliMvtComptaMat fournisseurDonnees, BusinessResult businessResult)
        {
            // Builds the Entree line for the destination product from ProduitSortantDetail. This
            // line, unlike the origin line, also carries the unit price.
            var mvtstockDetailArenvoyer = new MvtStockDetail();

            // FamPdtId is read with .Value here, so the destination product must have a family id.
            var produitDestination = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitSortantDetail.Id);
            var famArtDestination = fournisseurDonnees.FamArtUtilise(produitDestination.FamPdtId.Value);
            var condiDestination = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitSortantDetail.CondiId);
            var embalDestination = fournisseurDonnees.EmballageUtilise(produitDestination.EmballageId);

            // The origin's conditionnement and emballage are loaded too, because a bottle count is
            // read in the origin's stock unit and converted with the origin packaging first.
            var produitOrigine = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitEntrantDetail.Id);
            var condiOrigine = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitEntrantDetail.CondiId);
            var embalOrigine = fournisseurDonnees.EmballageUtilise(produitOrigine.EmballageId);

            mvtstockDetailArenvoyer.DepotId = entiteATransformer.DepotId;
            mvtstockDetailArenvoyer.SocieteId = entiteATransformer.SocieteId;
            mvtstockDetailArenvoyer.ProduitId = entiteATransformer.ProduitSortantDetail.Id;
            mvtstockDetailArenvoyer.LotId = entiteATransformer.ProduitSortantDetail.LotId;
            mvtstockDetailArenvoyer.CondiId = entiteATransformer.ProduitSortantDetail.CondiId;
            mvtstockDetailArenvoyer.CuveeId = entiteATransformer.ProduitSortantDetail.CuveeId;
            mvtstockDetailArenvoyer.DetentionDroitId = entiteATransformer.ProduitSortantDetail.DetentionDroitId;
            mvtstockDetailArenvoyer.EtatFiscalLogeId = entiteATransformer.ProduitSortantDetail.EtatFiscalId;
            mvtstockDetailArenvoyer.MillesimeId = entiteATransformer.ProduitSortantDetail.MillesimeId;
            mvtstockDetailArenvoyer.PrixUnitaire = entiteATransformer.PrixUnitaire;
            var condiAInt = fournisseurDonnees.CondiUtilise(mvtstockDetailArenvoyer.CondiId);
            // Unlike the origin line, the synchronisation state is set whether or not the provider
            // has a fiscal warehouse.
            mvtstockDetailArenvoyer.EtatSynchroId = DeterminerEtatSynchroIdProduitSortant(produitDestination, famArtDestination, condiAInt);
            mvtstockDetailArenvoyer.Dt = entiteATransformer.Dt;
            mvtstockDetailArenvoyer.DtSysteme = entiteATransformer.DtSysteme;
            mvtstockDetailArenvoyer.UniteStockId = entiteATransformer.ProduitSortantDetail.UniteStockId;
            mvtstockDetailArenvoyer.Centilisation = condiDestination?.Volume ?? 0;
            // The bulk case is delegated only after UniteStockId is set on the detail, because
            // that helper converts into that unit.
            if (entiteATransformer.NbrBouteilles == 0)
            {
                businessResult.Merge(VersMvtStock_ProduitSortantVrac(entiteATransformer, mvtstockDetailArenvoyer, condiDestination, embalDestination));
            }
            else
            {
                mvtstockDetailArenvoyer.Quantite = entiteATransformer.NbrBouteilles;
                BusinessResult brConversion;
                // The bottle count is read in the origin's stock unit and turned into a volume
                // with the origin conditionnement. condiOrigine is dereferenced without a null
                // check, so it must exist.
                mvtstockDetailArenvoyer.Volume = StockRules.ConvQtStockVersVolume(
                    mvtstockDetailArenvoyer.Quantite,
                    entiteATransformer.ProduitEntrantDetail.UniteStockId,
                    condiOrigine.Volume,
                    condiOrigine.Code,
                    embalOrigine?.QtColis ?? 0,
                    embalOrigine?.Code,
                    out brConversion);
                businessResult.Merge(brConversion);
                // On a conversion error the method returns before setting the direction and degree
                // and before adding the line, so the movement gets no destination line.
                if (!businessResult.IsSuccess)
                {
                    return;
                }

                // With the same stock unit on both sides, the bottle count stays the quantity;
                // otherwise the volume is re-expressed in the destination unit with the
                // destination packaging. Example: equal units and NbrBouteilles 600 gives Quantite
                // 600, and only the volume is computed.
                if (!string.Equals(entiteATransformer.ProduitEntrantDetail.UniteStockId, entiteATransformer.ProduitSortantDetail.UniteStockId, StringComparison.Ordinal))
                {
                    mvtstockDetailArenvoyer.Quantite = StockRules.ConvVolumeVersQtStock(
                        mvtstockDetailArenvoyer.Volume,
                        mvtstockDetailArenvoyer.UniteStockId,
                        condiDestination?.Volume ?? 0,
                        condiDestination?.Code ?? "",
                        embalDestination?.QtColis ?? 0,
                        embalDestination?.Code,
                        out brConversion);
                    businessResult.Merge(brConversion);
                }
            }

            // Destination stock goes up, balancing the origin Sortie line.
            mvtstockDetailArenvoyer.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
            if (entiteATransformer.Degre.HasValue)
            {
                mvtstockDetailArenvoyer.Degre = entiteATransformer.Degre.Value;
            }

            mvtStockARenvoyer.MvtStockDetail.Add(mvtstockDetailArenvoyer);
        }

        /// <summary> Mvt stock produit sortant vrac. </summary>
        /// <param name="entiteATransformer">     Le delassement. </param>
        /// <param name="mvtstockDetailArenvoyer">Le mouvement Stock à renvoyer. </param>
        /// <param name="condiDestination">       Le conditionnement destination.</param>
        /// <param name="embalDestination">       L'emballage destination.</param>
        /// <returns> Le BusinessResult. </returns>
        private static BusinessResult VersMvtStock_ProduitSortantVrac(DeclassementRepli entiteATransformer, MvtStockDetail mvtstockDetailArenvoyer, Conditionnement condiDestination, Emballage embalDestination)
        {
            // Keeps the entity's Volume and derives the quantity in the detail's UniteStockId, so
            // that unit must already be set. The conversion result is returned unmerged, and the
            // caller merges it.
            mvtstockDetailArenvoyer.Volume = entiteATransformer.Volume;
            BusinessResult brConversion;
            mvtstockDetailArenvoyer.Quantite =
                StockRules.ConvVolumeVersQtStock(
                                                 mvtstockDetailArenvoyer.Volume,
                                                 mvtstockDetailArenvoyer.UniteStockId,
                                                 condiDestination?.Volume ?? 0,
                                                 condiDestination?.Code ?? "",
                                                 embalDestination?.QtColis ?? 0,
                                                 embalDestination?.Code,
                                                 out brConversion);

            return brConversion;
        }

        /// <summary> Determine l'etat synchro. </summary>
        /// <param name="produitDestination">  Le produit destination.</param>
        /// <param name="famArtDestination">   La famille article destination.</param>
        /// <param name="condi">               Le conditionnement destination.</param>
        /// <returns> Le résultat synchro. </returns>
        private static string DeterminerEtatSynchroIdProduitSortant(Produit produitDestination, FamArt famArtDestination, Conditionnement condi)
        {
            // The rules differ from the origin side. A conditionnement that is not logé gives
            // NSync straight away, while a null conditionnement falls through to the product test.
            var estProduitVrac = string.Equals(produitDestination.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);
            if (condi != null && !condi.Loge)
            {
                return StockCst.EtatSynchroMvtStock.NSync;
            }

            // Same product test as the origin side. Example: a logé conditionnement with a bulk
            // product whose family lacks LotObligatoireTireBouche gives NSync; with a null family
            // it gives ASync.
            if ((!estProduitVrac && !produitDestination.IndicationLot) || (estProduitVrac && famArtDestination != null && !famArtDestination.LotObligatoireTireBouche))
            {
                return StockCst.EtatSynchroMvtStock.NSync;
            }

            return StockCst.EtatSynchroMvtStock.ASync;
        }

        #endregion

        #region VersMvtComptaMat

        /// <summary>Vers le mouvement comptamat.</summary>
        /// <param name="entiteATransformer">Le declassement repli.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de donnees.</param>
        /// <param name="businessResult">Le businessResult.</param>
        /// <returns>Mouvement comptamat.</returns>
        public static MvtComptaMat VersMvtComptaMat(DeclassementRepli entiteATransformer, FournisseurDeclaRepliMvtComptaMat fournisseurDonnees, out BusinessResult businessResult)
        {
            // Both arguments are checked up front. The provider's EntrepotFiscal and
            // CampagneCorrespondante are dereferenced below without checks, so they must be set.
            Requires.NotNull(entiteATransformer, nameof(entiteATransformer));
            Requires.NotNull(fournisseurDonnees, nameof(fournisseurDonnees));

            var mvt = new MvtComptaMat();
            businessResult = new BusinessResult();

            // Each call creates a new Guid; this is the id a caller can pass to VersMvtStock as
            // mvtComptaMatId.
            mvt.Id = Guid.NewGuid();
            mvt.DtReference = entiteATransformer.Dt;
            mvt.PieceReference = fournisseurDonnees.PieceReference;

            MvtComptaMatDetail mvtDetail;
            // Reference data for both sides is loaded once. Products, families and
            // conditionnements are dereferenced without null checks, while VinAlc, emballages and
            // lots may be null.
            var produitOrigine = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitEntrantDetail.Id);
            var famArtOrigine = fournisseurDonnees.FamArtUtilise(produitOrigine.FamPdtId);
            var vinAlcFamArtOrigine = fournisseurDonnees.VinAlcUtilise(famArtOrigine.VinAlcId);
            var condiOrigine = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitEntrantDetail.CondiId);
            var embalOrigine = fournisseurDonnees.EmballageUtilise(produitOrigine.EmballageId);
            var lotOrigine = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitEntrantDetail.LotId);

            var produitDestination = fournisseurDonnees.ProduitUtilise(entiteATransformer.ProduitSortantDetail.Id);
            var famArtDestination = fournisseurDonnees.FamArtUtilise(produitDestination.FamPdtId);
            var vinAlcFamArtDestination = fournisseurDonnees.VinAlcUtilise(famArtDestination.VinAlcId);
            var condiDestination = fournisseurDonnees.CondiUtilise(entiteATransformer.ProduitSortantDetail.CondiId);
            var embalDestination = fournisseurDonnees.EmballageUtilise(produitDestination.EmballageId);
            var lotDestination = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitSortantDetail.LotId);

            #region Saisie du produit origine

            // Origin line: identifiers come from ProduitEntrantDetail, and it is booked in the
            // cave register of the provider's fiscal warehouse and campaign.
            mvtDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                Dt = entiteATransformer.Dt,
                RegistreId = ParametreCst.Registre.RegistreCave.GetDataValue(),
                DetentionDroitId = entiteATransformer.ProduitEntrantDetail.DetentionDroitId,
                EtatFiscalLogeId = entiteATransformer.ProduitEntrantDetail.EtatFiscalId,
                MillesimeId = entiteATransformer.ProduitEntrantDetail.MillesimeId,
                Centilisation = condiOrigine.Volume
            };
            // A PRODUIT_DERIVE product is booked as a Derive movement carrying its
            // ProduitDeriveId; any other product type is Veritable.
            if (!string.Equals(produitOrigine.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal))
            {
                mvtDetail.TypeMvtId = ParametreCst.MvtComptaMatType.Veritable.GetDataValue();
            }
            else
            {
                mvtDetail.TypeMvtId = ParametreCst.MvtComptaMatType.Derive.GetDataValue();
                mvtDetail.ProduitDeriveId = produitOrigine.ProduitDeriveId;
            }

            // The nature comes from the entity's TypeSortie, on this line and on the destination
            // line alike.
            mvtDetail.MvtComptaMatNatureId = entiteATransformer.TypeSortie.GetDataValue();
            mvtDetail.ProduitId = produitOrigine.Id;
            mvtDetail.Reference = produitOrigine.Code;
            if (vinAlcFamArtOrigine != null)
            {
                mvtDetail.VinAlcId = vinAlcFamArtOrigine.Id;
            }

            // The origin line starts with the destination product's degree, which must therefore
            // have a value. It is replaced at the end when the entity supplies a Degre.
            mvtDetail.Degre = produitDestination.Degre.Value;
            // A logé conditionnement is booked as a bottle container; anything else is booked as a
            // tank.
            if (condiOrigine.Loge)
            {
                mvtDetail.TypeContenantId = ParametreCst.TypeContenant.Bouteille.GetDataValue();
            }
            else
            {
                mvtDetail.TypeContenantId = ParametreCst.TypeContenant.Tank.GetDataValue();
            }

            mvtDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiOrigine);

            // Comptamat quantities are always in StockCst.UniteStockCode.Quantite, whatever the
            // product's stock unit. In bulk mode the volume is the entity's, and the quantity is
            // derived from it with the origin packaging.
            if (entiteATransformer.NbrBouteilles == 0)
            {
                mvtDetail.Volume = entiteATransformer.Volume;
                BusinessResult brConversion;
                mvtDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtDetail.Volume, StockCst.UniteStockCode.Quantite, condiOrigine.Volume, condiOrigine.Code, embalOrigine?.QtColis ?? 0, embalOrigine?.Code, out brConversion);
                businessResult.Merge(brConversion);
            }
            else
            {
                // With bottles, the count is read in the origin's stock unit to get the volume. If
                // that unit is not Quantite and no error has occurred, the quantity is then
                // recomputed from the volume in Quantite. Example: origin unit already Quantite
                // and NbrBouteilles 600 keeps Quantite 600.
                mvtDetail.Quantite = Convert.ToDouble(entiteATransformer.NbrBouteilles);
                BusinessResult brConversion;
                mvtDetail.Volume = StockRules.ConvQtStockVersVolume(
                                                                    mvtDetail.Quantite,
                                                                    entiteATransformer.ProduitEntrantDetail.UniteStockId,
                                                                    condiOrigine.Volume,
                                                                    condiOrigine.Code,
                                                                    embalOrigine?.QtColis ?? 0,
                                                                    embalOrigine?.Code,
                                                                    out brConversion);
                businessResult.Merge(brConversion);
                if (businessResult.IsSuccess && !string.Equals(entiteATransformer.ProduitEntrantDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.Ordinal))
                {
                    mvtDetail.Quantite = StockRules.ConvVolumeVersQtStock(
                                                                          mvtDetail.Volume,
                                                                          StockCst.UniteStockCode.Quantite,
                                                                          condiOrigine.Volume,
                                                                          condiOrigine.Code,
                                                                          embalOrigine?.QtColis ?? 0,
                                                                          embalOrigine?.Code,
                                                                          out brConversion);
                    businessResult.Merge(brConversion);
                }

                // RCA commercialisation is evaluated only for bottle entries that have an origin
                // lot; bulk entries skip it.
                if (lotOrigine != null)
                {
                    // ProduitRules decides whether the origin product falls in the Champagne RCA
                    // context. It uses the product's VinAlc, the RCA appellation found by that
                    // VinAlc's appellation id, whether the cave register applies, and the
                    // conditionnement.
                    var br = ProduitRules.EstProduitContexteChampagneRCA(produitOrigine, vinAlcFamArtOrigine, fournisseurDonnees.AppellationRCA(vinAlcFamArtOrigine?.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, condiOrigine);
                    businessResult.Merge(br);
                    // Any accumulated error, not only one from this check, ends the method with
                    // null: no movement is returned and the final controls do not run.
                    if (!businessResult.IsSuccess)
                    {
                        return null;
                    }

                    // In the RCA context, the line's TypeCommercialisation is derived from the
                    // lot's commercialisation type, comptamat registration, number and tirage
                    // date, together with the movement date.
                    if (br.Value)
                    {
                        var retour = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotOrigine.TypeCommercialisation), lotOrigine.EstInscritComptaMatCommercialisation, lotOrigine.NrLot, lotOrigine.DtTirage, entiteATransformer.Dt);
                        businessResult.Merge(retour);
                        mvtDetail.TypeCommercialisation = retour.Value;
                    }
                }
            }

            // The lot number is copied for any origin lot, in both bulk and bottle modes.
            var lotAInt = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitEntrantDetail.LotId);
            if (lotAInt != null)
            {
                mvtDetail.NrLot = lotAInt.NrLot;
            }

            mvtDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            // When the entity gives a degree, it overrides the destination product's degree set
            // earlier on this line.
            if (entiteATransformer.Degre.HasValue)
            {
                mvtDetail.Degre = entiteATransformer.Degre.Value;
            }

            mvt.Details.Add(mvtDetail);

            #endregion

            #region Saisie du produit destination

            // Destination line: always Veritable, with identifiers from ProduitSortantDetail, and
            // with the destination product's degree until the entity's Degre overrides it.
            mvtDetail = new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(),
                EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id,
                CampagneId = fournisseurDonnees.CampagneCorrespondante.Id,
                Dt = entiteATransformer.Dt,
                RegistreId = ParametreCst.Registre.RegistreCave.GetDataValue(),
                DetentionDroitId = entiteATransformer.ProduitSortantDetail.DetentionDroitId,
                EtatFiscalLogeId = entiteATransformer.ProduitSortantDetail.EtatFiscalId,
                MillesimeId = entiteATransformer.ProduitSortantDetail.MillesimeId,
                Centilisation = condiDestination.Volume,
                TypeMvtId = ParametreCst.MvtComptaMatType.Veritable.GetDataValue(),
                MvtComptaMatNatureId = entiteATransformer.TypeSortie.GetDataValue(),
                ProduitId = produitDestination.Id,
                Reference = produitDestination.Code,
                Degre = produitDestination.Degre.Value
            };

            if (vinAlcFamArtDestination != null)
            {
                mvtDetail.VinAlcId = vinAlcFamArtDestination.Id;
            }

            if (condiDestination.Loge)
            {
                mvtDetail.TypeContenantId = ParametreCst.TypeContenant.Bouteille.GetDataValue();
            }
            else
            {
                mvtDetail.TypeContenantId = ParametreCst.TypeContenant.Tank.GetDataValue();
            }

            mvtDetail.TypeConditionnementId = ProduitRules.DonnerTypeConditionnement(condiDestination);

            // Bulk mode mirrors the origin line but derives Quantite with the destination
            // packaging.
            if (entiteATransformer.NbrBouteilles == 0)
            {
                mvtDetail.Volume = entiteATransformer.Volume;
                BusinessResult brConversion;
                mvtDetail.Quantite = StockRules.ConvVolumeVersQtStock(mvtDetail.Volume, StockCst.UniteStockCode.Quantite, condiDestination.Volume, condiDestination.Code, embalDestination?.QtColis ?? 0, embalDestination?.Code, out brConversion);
                businessResult.Merge(brConversion);
            }
            else
            {
                mvtDetail.Quantite = Convert.ToDouble(entiteATransformer.NbrBouteilles);
                BusinessResult brConversion;
                // The volume is computed from the same inputs as on the origin line (origin unit
                // and packaging), so a bottle entry gives both lines the same volume.
                mvtDetail.Volume = StockRules.ConvQtStockVersVolume(
                                                                    mvtDetail.Quantite,
                                                                    entiteATransformer.ProduitEntrantDetail.UniteStockId,
                                                                    condiOrigine.Volume,
                                                                    condiOrigine.Code,
                                                                    embalOrigine?.QtColis ?? 0,
                                                                    embalOrigine?.Code,
                                                                    out brConversion);
                businessResult.Merge(brConversion);
                // && binds tighter than ||, so the quantity is re-derived in Quantite with the
                // destination packaging in two cases. One is when no error occurred and the
                // destination unit is not Quantite; the other is whenever the origin and
                // destination units differ, even after an error. Example: both units Quantite
                // makes both sides false, and Quantite stays NbrBouteilles.
                if (businessResult.IsSuccess && !string.Equals(entiteATransformer.ProduitSortantDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.Ordinal) ||
                    !string.Equals(entiteATransformer.ProduitEntrantDetail.UniteStockId, entiteATransformer.ProduitSortantDetail.UniteStockId, StringComparison.Ordinal))
                {
                    mvtDetail.Quantite = StockRules.ConvVolumeVersQtStock(
                                                                          mvtDetail.Volume,
                                                                          StockCst.UniteStockCode.Quantite,
                                                                          condiDestination.Volume,
                                                                          condiDestination.Code,
                                                                          embalDestination?.QtColis ?? 0,
                                                                          embalDestination?.Code,
                                                                          out brConversion);
                    businessResult.Merge(brConversion);
                }

                // The RCA evaluation repeats the origin logic for the destination lot, again only
                // in bottle mode, and an accumulated error returns null.
                if (lotDestination != null)
                {
                    var br = ProduitRules.EstProduitContexteChampagneRCA(produitDestination, vinAlcFamArtDestination, fournisseurDonnees.AppellationRCA(vinAlcFamArtOrigine?.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, condiDestination);
                    businessResult.Merge(br);
                    if (!businessResult.IsSuccess)
                    {
                        return null;
                    }

                    if (br.Value)
                    {
                        var retour = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotDestination.TypeCommercialisation), lotDestination.EstInscritComptaMatCommercialisation, lotDestination.NrLot, lotDestination.DtTirage, entiteATransformer.Dt);
                        businessResult.Merge(retour);
                        mvtDetail.TypeCommercialisation = retour.Value;
                    }
                }
            }

            // The lot number is copied for any destination lot, whatever the mode.
            var lotADest = fournisseurDonnees.LotUtilise(entiteATransformer.ProduitSortantDetail.LotId);
            if (lotADest != null)
            {
                mvtDetail.NrLot = lotADest.NrLot;
            }

            // The Entree line balances the origin Sortie line in the cave register.
            mvtDetail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
            if (entiteATransformer.Degre.HasValue)
            {
                mvtDetail.Degre = entiteATransformer.Degre.Value;
            }

            mvt.Details.Add(mvtDetail);

            #endregion

            // Contrôle du mouvement réalisé (dans tous les cas)
            MvtComptaMatRules.Controler(
                                        mvt,
                                        fournisseurDonnees.CampagneCorrespondante,
                                        fournisseurDonnees.DicoVinAlc,
                                        fournisseurDonnees.ListeLibelleFiscal,
                                        fournisseurDonnees.DictionnaireMoisClotureDematDRM,
                                        fournisseurDonnees.EstConcerneRegistreDeCave,
                                        fournisseurDonnees.DicoStatutDeclarant,
                                        fournisseurDonnees.EntrepotFiscal,
                                        fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id),
                                        businessResult);
            // The movement is returned even when the final control or an earlier conversion
            // recorded errors. Only the two RCA failure paths return null, so callers must check
            // businessResult.
            return mvt;
        }

        #endregion
    }
}
