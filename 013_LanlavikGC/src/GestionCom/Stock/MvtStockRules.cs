/*
 * Validates a stock movement line by line and builds the detail fields and matching lists that
 * stock and excise-accounting code use. Controler runs each MvtStockDetail through a fixed order
 * of checks: date and Id, then product lookups through the data provider, then unit, fiscal, lot,
 * location, wine or alcohol and release-for-sale rules. Most findings are warnings attached to the
 * detail in EntitiesRef, while release-for-sale and production-end problems are added as errors.
 * TrierMvtDetail orders details by product, depot, duty status, lot and location.
 * DonnerMvtComptaMatDetailCompatibles picks the accounting detail lines that match one stock
 * detail, and InitialiserMvtStockDetailDepuisStockProduit fills a new detail from a stock record.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
using Lanlavik.GC.Common.MessageServices;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.EventsArgs;
using Lanlavik.GC.GestionCom.Produits;
using IW.Data.Access;
using IW.Data.Business;
using IW.Data.Common;
using System;
using System.Collections.Generic;
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Règles métier sur le mouvement / le stock
    /// </summary>
    public static class MvtStockRules
    {
        /// <summary>
		/// Vérification d'un mvt stock général dont les métadonnées ont déjà été initialisées
		/// </summary>
		/// <param name="mvtStock">le mouvement de stock à vérifier</param>
		/// <param name="fournisseurDonnees">le fournisseur de données servant la validation</param>
		/// <param name="businessResult">le résultat recevant les erreurs et avertissements</param>
        public static void Controler(MvtStock mvtStock, FournisseurAncetreMvtBase fournisseurDonnees, BusinessResult businessResult)
        {
            // All three arguments are checked before the loop, so a null movement, provider or
            // result is rejected even when the movement has no details.
            Lanlavik.Requires.NotNull(businessResult, "businessResult");
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Lanlavik.Requires.NotNull(mvtStock, "mvtStock");

            // Details are checked in collection order, and the shared businessResult collects
            // every finding. Later checks read IsSuccess, so an error on one detail changes what
            // is checked on the details after it.
            foreach (MvtStockDetail mvtStockDetail in mvtStock.MvtStockDetail)
            {
                // A date must have no time part. For example, a detail dated at 14:30 fails, while
                // one at exactly midnight passes.
                if (mvtStockDetail.Dt.TimeOfDay != TimeSpan.Zero)
                {
                    businessResult.AddError(ErreursCommunes.DateSansTemps, GC.Common.BusinessErrorResCommon.ErreursCommunes.DateSansTemps);
                    // The return ends the whole check, not just this detail. Details after the
                    // failing one are never validated and keep an empty Id if they had none.
                    return;
                }
                // Ids are assigned during validation, so a detail leaves Controler with a
                // non-empty Id unless the loop stopped earlier at a bad date.
                if (GuidHelper.IsNullOrEmpty(mvtStockDetail.Id))
                {
                    mvtStockDetail.Id = Guid.NewGuid();
                }

                // Without a product Id, only the ProduitInexistant warning at the end of this
                // branch is raised for the detail.
                if (!GuidHelper.IsNullOrEmpty(mvtStockDetail.ProduitId))
                {
                    // The provider may return null for an Id that cannot be resolved. That case
                    // skips all product-specific rules and falls to the reduced checks of the else
                    // branch.
                    Produit produit = fournisseurDonnees.ProduitUtilise(mvtStockDetail.ProduitId);

                    if (produit != null)
                    {
                        // A missing stock unit is reported in one of two ways. An inventory of a
                        // product flagged SortirVracAuto gets the ProduitSortirVrac warning, and
                        // every other case gets UniteStockObligatoire.
                        if (string.IsNullOrEmpty(mvtStockDetail.UniteStockId))
                        {
                            // The nature code is compared without regard to case, so any casing of
                            // the inventory code selects the ProduitSortirVrac branch.
                            if (string.Compare(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) == 0 && produit.SortirVracAuto)
                            {
                                businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.ProduitSortirVrac, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.ProduitSortirVrac, produit.Code);
                            }
                            else
                            {
                                businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.UniteStockObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.UniteStockObligatoireFmt, fournisseurDonnees.PieceReference, mvtStockDetail.Quantite);
                            }
                        }

                        // The article family decides whether the product counts as wine or
                        // alcohol. If the family cannot be resolved, vinAlc stays null and the
                        // product is treated as not wine or alcohol.
                        FamArt famArt = fournisseurDonnees.FamArtUtilise(produit.FamPdtId);

                        // vinAlc stays null unless a family is found and the provider resolves its
                        // VinAlcId. Every later branch on vinAlc depends on this.
                        VinAlc vinAlc = null;

                        if (famArt != null)
                            vinAlc = fournisseurDonnees.VinAlcUtilise(famArt.VinAlcId);

                        // A fiscal state must be present. When the product is not wine or alcohol
                        // (vinAlc null), the only coherent value is the Aucun code, and any other
                        // value raises EtatFiscalIncoherent with the value found.
                        if (string.IsNullOrEmpty(mvtStockDetail.EtatFiscalLogeId))
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.EtatFiscalObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.EtatFiscalObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                        }
                        else if (vinAlc == null && StringHelperGc.CompareNullable(mvtStockDetail.EtatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.Aucun) != 0)
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.EtatFiscalIncoherentFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.EtatFiscalIncoherentFmt, fournisseurDonnees.PieceReference, produit.Code, mvtStockDetail.EtatFiscalLogeId);
                        }

                        // Duty status follows the same pattern: it is required, and for a product
                        // that is not wine or alcohol it must equal the Suspendu code.
                        if (string.IsNullOrEmpty(mvtStockDetail.DetentionDroitId))
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DetentionDroitObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DetentionDroitObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                        }
                        else if (vinAlc == null && StringHelperGc.CompareNullable(mvtStockDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu) != 0)
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DetentionDroitIncoherentFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DetentionDroitIncoherentFmt, fournisseurDonnees.PieceReference, produit.Code, mvtStockDetail.DetentionDroitId);
                        }

                        // Controle Produit specifiques
                        if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                        {
                            // Bulk wine or alcohol needs a lot only on physical stock lines that
                            // have no lot and whose article family is known. Lines of other stock
                            // quantity types are never checked here.
                            if (famArt != null && mvtStockDetail.TypeStockQteId == StockCst.TypeStockQte.Physique && GuidHelper.IsNullOrEmpty(mvtStockDetail.LotId))
                            {
                                // The packaging is looked up to tell bulk packaging (Loge false)
                                // from bottled stock. Each kind follows its own family flags for
                                // lot requirements.
                                Conditionnement condi = fournisseurDonnees.CondiUtilise(mvtStockDetail.CondiId);

                                // Because && binds tighter than ||, StockDetailLotVrac requires a
                                // lot on every nature, including inventory, while
                                // LotObligatoireVrac requires one only outside inventory. The else
                                // branch below applies the same rule with the TireBouche flags,
                                // and it also runs when the packaging cannot be resolved.
                                if (condi != null && condi.Loge == false)
                                {
                                    if (famArt.StockDetailLotVrac || famArt.LotObligatoireVrac && !string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                                    {
                                        businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                                    }
                                }
                                else if (famArt.StockDetailTireBouche || famArt.LotObligatoireTireBouche && !string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                                {
                                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                                }
                            }
                        }
                        else
                        {
                            // Products that are not bulk wine or alcohol must move in the
                            // product's own stock unit. CompareNullable is used so that a null
                            // unit on either side still compares.
                            if (StringHelperGc.CompareNullable(mvtStockDetail.UniteStockId, produit.UniteStockId) != 0)
                            {
                                // Outside inventory, any unit mismatch warns. In an inventory it
                                // warns only when the quantity is non-zero and the line is not a
                                // zero-balance regularisation, so a zeroing line in an old unit is
                                // accepted.
                                if (!string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) ||
                                    mvtStockDetail.Quantite != 0 && !mvtStockDetail.RegularisationInventaireAZero)
                                {
                                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.UniteStockDifferenteFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.UniteStockDifferenteFmt, fournisseurDonnees.PieceReference, produit.Code);
                                }
                            }

                            // The depot is looked up for the location rule below. A null result
                            // means the depot is treated as one that does not manage locations.
                            Depot depotStock = fournisseurDonnees.DepotUtilise(mvtStockDetail.DepotId);

                            // The lot requirement applies only to physical stock lines without a
                            // lot.
                            if (mvtStockDetail.TypeStockQteId == StockCst.TypeStockQte.Physique && GuidHelper.IsNullOrEmpty(mvtStockDetail.LotId))
                            {
                                // With && binding tighter than ||, GestionStockLot requires a lot
                                // on every nature. IndicationLot requires one only when the
                                // movement is not an inventory.
                                if (produit.GestionStockLot || produit.IndicationLot && !string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                                {
                                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                                }
                            }

                            // A storage place that cannot be resolved counts as not managing
                            // storage places. A
                            // storage place is required only when both the product and the storage
                            // place manage them. Otherwise a storage place that has been filled in
                            // is reported as not managed.
                            if (produit.GestionEmplacement && depotStock != null && depotStock.GestionEmplacement)
                            {
                                // Both the product and the depot manage locations, so an empty
                                // location Id is reported as a missing required location.
                                if (GuidHelper.IsNullOrEmpty(mvtStockDetail.EmplacementId))
                                {
                                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.EmplacementObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.EmplacementObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                                }
                            }
                            else if (!GuidHelper.IsNullOrEmpty(mvtStockDetail.EmplacementId))
                            {
                                // Here the location is not managed by the product or by the depot,
                                // so a filled-in location is reported as not managed.
                                businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.EmplacementNonGereFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.EmplacementNonGereFmt, fournisseurDonnees.PieceReference, produit.Code);
                            }
                        }

                        // The checks below run only for wine or alcohol products, whether bulk or
                        // not. Inventory movements skip most of them.
                        if (vinAlc != null)
                        {
                            // Wine or alcohol needs both a packaging Id and a positive
                            // centilisation. A zero or negative centilisation fails even when the
                            // packaging is set.
                            if (GuidHelper.IsNullOrEmpty(mvtStockDetail.CondiId) || mvtStockDetail.Centilisation <= 0)
                            {
                                businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.ConditionnementObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.ConditionnementObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                            }

                            if (!string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                            {
                                // Outside inventory, a line with a quantity but a zero volume is
                                // reported. A line with no quantity and zero volume raises no
                                // warning.
                                if (mvtStockDetail.Volume == 0 && !MathHelper.IsDoubleNullOrEmpty(mvtStockDetail.Quantite))
                                {
                                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.VolumeZeroFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.VolumeZeroFmt, fournisseurDonnees.PieceReference, produit.Code);
                                }
                            }

                            // A vintage is required only when the wine or alcohol record is
                            // flagged Millesime.
                            if (vinAlc.Millesime && GuidHelper.IsNullOrEmpty(mvtStockDetail.MillesimeId))
                            {
                                businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.MillesimeObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.MillesimeObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                            }

                            if (!string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                            {
                                // The degree is checked only for types that VinAlcRules says are
                                // concerned by pure alcohol, and only when the type Id is not
                                // null.
                                if (vinAlc.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
                                {
                                    // A missing degree counts as 0 through GetValueOrDefault. The
                                    // valid range is above 0 and up to 100, so 12.5 passes while
                                    // null, 0 and 105 fail.
                                    if (mvtStockDetail.Degre.GetValueOrDefault() <= 0 || mvtStockDetail.Degre.GetValueOrDefault() > 100)
                                    {
                                        // An out-of-range degree is reported only on lines that
                                        // carry a volume. A zero-volume line with no degree is
                                        // accepted.
                                        if (mvtStockDetail.Volume != 0)
                                        {
                                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DegreObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DegreObligatoireFmt, fournisseurDonnees.PieceReference, produit.Code);
                                        }
                                    }
                                }
                            }

                            // The production-end check needs fiscal warehouse links on the wine or
                            // alcohol record and applies only to movements that are not
                            // inventories.
                            if (!mvtStock.MvtStockNatureId.Equals(StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) && vinAlc.ListeVinAlcEntrFisc.Count > 0)
                            {
                                // The fiscal warehouse is resolved from the detail's depot and
                                // company. If none is found, the check is skipped.
                                var entrFisc = fournisseurDonnees.GetEntrepotFiscal(mvtStockDetail.DepotId, mvtStockDetail.SocieteId);
                                if (entrFisc != null)
                                {
                                    // Find returns the first link whose warehouse matches, or
                                    // null, and null skips the check.
                                    var vinalcentrFiscProduction = vinAlc.ListeVinAlcEntrFisc.Find((VinAlcEntrFisc va) => GuidHelper.IsEqual(va.EntrFiscId, entrFisc.Id));
                                    if (vinalcentrFiscProduction != null)
                                    {
                                        if (vinalcentrFiscProduction.DtFinProduction != null)
                                        {
                                            // The compare uses <= 0, so a movement dated on the
                                            // production end date is already rejected, as is any
                                            // later movement.
                                            if (DateTime.Compare(vinalcentrFiscProduction.DtFinProduction.Value, mvtStockDetail.Dt) <= 0)
                                            {
                                                // Unlike the warnings above, this is an error tied
                                                // to the detail's date. It makes IsSuccess false for
                                                // the RCA checks that follow on this and on later
                                                // details.
                                                businessResult.AddError(() => mvtStockDetail.Dt, GC.ComptaMat.BusinessErrorKindsComptaMat.MvtComptaMatDetail.DtFinUtilisationDepasseeFmt, GC.ComptaMat.BusinessErrorResComptaMat.MvtComptaMatDetail.DtFinUtilisationDepasseeFmt, vinAlc.Code);
                                            }
                                        }
                                    }
                                }
                            }

                            // The release-for-sale and RCA rules apply only to physical stock
                            // lines of movements that are not inventories.
                            if (!string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) && mvtStockDetail.TypeStockQteId == StockCst.TypeStockQte.Physique)
                            {
                                // LotUtilise may return null when the detail has no lot or the lot
                                // is unknown. The code below handles a null lot explicitly.
                                Produits.Lot lotMouvement = fournisseurDonnees.LotUtilise(mvtStockDetail.LotId);

                                if (lotMouvement != null)
                                {
                                    // Only a saleable lot is checked against its bottling date. A
                                    // detail dated before DtTirage is an error, and the message
                                    // shows both dates and the lot number.
                                    if (lotMouvement.TypeCommercialisation == StockCst.TypeCommercialisation.Commercialisable)
                                    {
                                        if (mvtStockDetail.Dt.CompareTo(lotMouvement.DtTirage) < 0)
                                        {
                                            businessResult.AddError(() => mvtStockDetail.ProduitId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DateSaisieAnterieurADateTirage, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DateSaisieAnterieurADateTirageFmt, mvtStockDetail.Dt.ToShortDateString(), lotMouvement.DtTirage.Value.ToShortDateString(), lotMouvement.NrLot);
                                        }
                                    }
                                }

                                // ProduitRules decides whether the product falls under the RCA
                                // context. It combines the product, the wine or alcohol record,
                                // its appellation, whether the provider is subject to the cellar
                                // register, and the packaging.
                                BusinessResult<bool> IdentifierProduitConcerneRCA = ProduitRules.EstProduitContexteChampagneRCA(produit, vinAlc, fournisseurDonnees.AppellationRCA(vinAlc.InaoAppelationId), fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.CondiUtilise(mvtStockDetail.CondiId));

                                // Merging first adds any errors from that evaluation to the shared
                                // result before IsSuccess is read.
                                businessResult.Merge(IdentifierProduitConcerneRCA);

                                // IsSuccess covers the whole shared result, so any error raised
                                // earlier, on this detail or on a previous one, skips the RCA lot
                                // rules here.
                                if (businessResult.IsSuccess)
                                {
                                    // RCA products must be managed by lot with a saleable lot.
                                    // Products outside RCA must not use a saleable lot.
                                    if (IdentifierProduitConcerneRCA.Value)
                                    {
                                        // The error is raised unless the product is managed by lot
                                        // in the form its type uses: TireBouche detail for bulk,
                                        // GestionStockLot otherwise. For example, a product that
                                        // is not bulk and has GestionStockLot false fails both
                                        // negations, so the error is raised. Because &&
                                        // short-circuits, famArt is read only for bulk products.
                                        if (!(string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) && famArt.StockDetailTireBouche)
                                            && !(string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) == false && produit.GestionStockLot))
                                        {
                                            businessResult.AddError(() => mvtStockDetail.LotId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.GestionStockLotCommercialisableObligatoire, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.GestionStockLotCommercialisableObligatoireFmt, vinAlc.Code, produit.Code);
                                        }
                                        else if (lotMouvement == null || lotMouvement.TypeCommercialisation == StockCst.TypeCommercialisation.NonCommercialisable)
                                        {
                                            // If lot management is in place, the lot itself must
                                            // exist and be saleable. A null lot is reported with
                                            // an empty lot number.
                                            businessResult.AddError(() => mvtStockDetail.LotId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotCommercialisableObligatoire, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotCommercialisableObligatoireFmt, produit.Code, lotMouvement != null ? lotMouvement.NrLot : string.Empty);
                                        }

                                        // A wine whose months-before-sale setting is below the
                                        // register's 15-month constant is reported as
                                        // incompatible. The message shows both values.
                                        if (vinAlc.NbMoisAvantCommercialisation < ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat)
                                        {
                                            businessResult.AddError(() => mvtStockDetail.ProduitId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DelaiCommercialisationIncompatible, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DelaiCommercialisationIncompatibleFmt, vinAlc.NbMoisAvantCommercialisation, produit.Code, ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
                                        }

                                        // For a saleable lot in a movement that is neither an
                                        // inventory nor a saleable transfer, the excise-accounting
                                        // rules compute the saleable type from the lot's
                                        // registration state, bottling date and movement date.
                                        if (lotMouvement != null && lotMouvement.TypeCommercialisation == StockCst.TypeCommercialisation.Commercialisable && !string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase) && !string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.TransfertCommercialisable, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Only the errors and warnings of this call are used,
                                            // since the result is merged. The computed type value
                                            // itself is not read here.
                                            BusinessResult<TypeCommercialisationEnum> donnerTypeComRCAResult = MvtComptaMatRules.DonnerTypeCommercialisationComptaMatRCA(LotRules.ConvertirTypeCommercialisationComptaMat(lotMouvement.TypeCommercialisation), lotMouvement.EstInscritComptaMatCommercialisation, lotMouvement.NrLot, lotMouvement.DtTirage, mvtStockDetail.Dt);

                                            businessResult.Merge(donnerTypeComRCAResult);
                                        }
                                    }
                                    else if (lotMouvement != null && lotMouvement.TypeCommercialisation != StockCst.TypeCommercialisation.NonCommercialisable)
                                    {
                                        // A product outside RCA may carry a lot only if that lot
                                        // is non-saleable. A missing lot passes.
                                        businessResult.AddError(() => mvtStockDetail.LotId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotCommercialisableInterdit, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotCommercialisableInterditFmt, produit.Code, lotMouvement != null ? lotMouvement.NrLot : string.Empty);
                                    }
                                }
                            }

                        }
                        else if (!string.Equals(mvtStock.MvtStockNatureId, StockCst.MvtStockNatureCode.Inventaire, StringComparison.OrdinalIgnoreCase))
                        {
                            // Products that are not wine or alcohol follow the same rule outside
                            // inventory: a lot that is not non-saleable is an error.
                            Produits.Lot lotMouvement = fournisseurDonnees.LotUtilise(mvtStockDetail.LotId);

                            if (lotMouvement != null && lotMouvement.TypeCommercialisation != StockCst.TypeCommercialisation.NonCommercialisable)
                            {
                                businessResult.AddError(() => mvtStockDetail.LotId, GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.LotCommercialisableInterdit, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.LotCommercialisableInterditFmt, produit.Code, lotMouvement != null ? lotMouvement.NrLot : string.Empty);
                            }
                        }
                    }
                    else
                    {
                        // When the product cannot be resolved, only the presence of the unit,
                        // fiscal state and duty status is checked. The messages use the
                        // non-formatted kinds that carry only the piece reference.
                        if (string.IsNullOrEmpty(mvtStockDetail.UniteStockId))
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.UniteStockObligatoireFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.UniteStockObligatoireFmt, fournisseurDonnees.PieceReference, mvtStockDetail.Quantite);
                        }
                        if (string.IsNullOrEmpty(mvtStockDetail.EtatFiscalLogeId))
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.EtatFiscalObligatoire, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.EtatFiscalObligatoire, fournisseurDonnees.PieceReference);
                        }
                        if (string.IsNullOrEmpty(mvtStockDetail.DetentionDroitId))
                        {
                            businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.DetentionDroitObligatoire, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.DetentionDroitObligatoire, fournisseurDonnees.PieceReference);
                        }
                    }
                }
                else
                {
                    // A detail with no product Id gets only this warning. None of the other checks
                    // run for it.
                    businessResult.EntitiesRef[mvtStockDetail].Violations.Add(GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, BusinessViolationLevel.Warning, GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt, fournisseurDonnees.PieceReference);
                }
            }

        }

        /// <summary>
        /// Compare deux détails de mouvement de stock : produit, dépôt, détention des droits, lot puis emplacement
        /// </summary>
        /// <param name="element1">le premier détail</param>
        /// <param name="element2">le second détail</param>
        /// <returns>le résultat de la comparaison</returns>
        public static int TrierMvtDetail(MvtStockDetail element1, MvtStockDetail element2)
        {
            // Both details must be non-null. The comparison itself never returns null and can be
            // used directly as a Comparison delegate for List.Sort.
            Lanlavik.Requires.NotNull<MvtStockDetail>(element1, "element1");
            Lanlavik.Requires.NotNull<MvtStockDetail>(element2, "element2");

            var comparisonResult = 0;

            // Each key is compared only when all earlier keys are equal, so product wins over
            // depot, depot over duty status, and so on.
            comparisonResult = element1.ProduitId.CompareTo(element2.ProduitId);
            if (comparisonResult == 0)
            {
                comparisonResult = element1.DepotId.CompareTo(element2.DepotId);
                if (comparisonResult == 0)
                {
                    // Duty status codes are compared without regard to case, so two codes
                    // differing only in case count as equal and the lot key decides.
                    comparisonResult = string.Compare(element1.DetentionDroitId, element2.DetentionDroitId, StringComparison.OrdinalIgnoreCase);
                    if (comparisonResult == 0)
                    {
                        // A missing lot becomes Guid.Empty, so a null lot and an empty lot sort as
                        // equal, ahead of any other lot Id.
                        comparisonResult = element1.LotId.GetValueOrDefault().CompareTo(element2.LotId.GetValueOrDefault());
                        if (comparisonResult == 0)
                        {
                            // Location follows the same rule: null and empty locations tie, and a
                            // full tie returns 0.
                            comparisonResult = element1.EmplacementId.GetValueOrDefault().CompareTo(element2.EmplacementId.GetValueOrDefault());
                        }
                    }
                }
            }

            // The result is the first non-zero comparison, or 0 when all five keys match.
            return comparisonResult;
        }

        /// <summary>
        /// Donne les détails de mvt compta mat compatibles avec un mvt stock détail
        /// </summary>
        /// <param name="mvtStockDetail"> détail mvt stock que l'on doit comparer</param>
        /// <param name="entrFiscId">Entrepot fiscal que l'on doit comparer</param>
        /// <param name="produit">Produit que l'on doit comparer</param>
        /// <param name="vinAlc">Vin alc ou null si non vin alc </param>
        /// <param name="capsule">capsule du produit ou null</param>
        /// <param name="listeMvtComptaMatDetail">Les détails de mvt compta mat parmi lesquels chercher</param>
        /// <param name="stockPhyBtParFisca">le stock physique bt par fisca</param>
        /// <returns>retourne la liste des détails compatibles, vide si aucun</returns>
        public static List<MvtComptaMatDetail> DonnerMvtComptaMatDetailCompatibles(MvtStockDetail mvtStockDetail, Guid entrFiscId, Produit produit, VinAlc vinAlc, Capsule capsule,
            List<MvtComptaMatDetail> listeMvtComptaMatDetail, bool stockPhyBtParFisca)
        {
            // The list starts empty and is replaced only by a FindAll result, so callers always
            // get a non-null list.
            List<MvtComptaMatDetail> listeResult = new List<MvtComptaMatDetail>();
            // A null product returns the empty list without checking the source list. The source
            // list is required only when a product is given.
            if (produit != null)
            {
                Lanlavik.Requires.NotNull<List<MvtComptaMatDetail>>(listeMvtComptaMatDetail, "listeMvtComptaMatDetail");

                // The match criteria depend on the product type. Every branch requires the same
                // fiscal warehouse and, without regard to case, the same duty status.
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase))
                {
                    // Capsules are matched on capsule type, colour and volume against the line's
                    // centilisation, not on product Id. Without a capsule the result stays empty.
                    if (capsule != null)
                        listeResult = listeMvtComptaMatDetail.FindAll(delegate (MvtComptaMatDetail mvt)
                                                                         {
                                                                             // When stockPhyBtParFisca is false, the fiscal state
                                                                             // is ignored. When it is true, it must also match,
                                                                             // without regard to case.
                                                                             return (GuidHelper.IsEqual(entrFiscId, mvt.EntrFiscId) && string.Equals(capsule.TypeDeCapsule.GetDataValue(), mvt.TypeCapsuleId, StringComparison.OrdinalIgnoreCase)
                                                                              && string.Equals(capsule.CouleurCapsuleId, mvt.CouleurCapsuleId, StringComparison.OrdinalIgnoreCase)
                                                                              && capsule.Volume == mvt.Centilisation && string.Equals(mvt.DetentionDroitId, mvtStockDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase)
                                                                              && (!stockPhyBtParFisca || string.Equals(mvt.EtatFiscalLogeId, mvtStockDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase)));
                                                                         });
                }
                else if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.OrdinalIgnoreCase))
                {
                    // Derived products match on the derived product Id and the centilisation, not
                    // on the stock detail's product Id.
                    listeResult = listeMvtComptaMatDetail.FindAll(delegate (MvtComptaMatDetail mvt)
                                                                     {
                                                                         return (GuidHelper.IsEqual(entrFiscId, mvt.EntrFiscId) && string.Equals(produit.ProduitDeriveId, mvt.ProduitDeriveId, StringComparison.OrdinalIgnoreCase)
                                                                          && mvt.Centilisation == mvtStockDetail.Centilisation && string.Equals(mvt.DetentionDroitId, mvtStockDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase)
                                                                          && (!stockPhyBtParFisca || string.Equals(mvt.EtatFiscalLogeId, mvtStockDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase)));
                                                                     });
                }
                else if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase))
                {
                    // For oenological products in vats, the stock product Id is compared with the
                    // PdtOenoId of the line's vat part. Lines without a vat part never match.
                    listeResult = listeMvtComptaMatDetail.FindAll(delegate (MvtComptaMatDetail mvt)
                                                                     {
                                                                         return (GuidHelper.IsEqual(entrFiscId, mvt.EntrFiscId) && mvt.MvtComptaMatDetailCuverie != null && GuidHelper.IsEqual(mvt.MvtComptaMatDetailCuverie.PdtOenoId, mvtStockDetail.ProduitId) 
                                                                          && string.Equals(mvt.DetentionDroitId, mvtStockDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase)
                                                                          && (!stockPhyBtParFisca || string.Equals(mvt.EtatFiscalLogeId, mvtStockDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase)));
                                                                     });
                }
                else
                {
                    // All other products match on product Id and centilisation.
                    listeResult = listeMvtComptaMatDetail.FindAll(delegate (MvtComptaMatDetail mvt)
                   {
                       // The vintage must match only when the product is a wine or alcohol flagged
                       // Millesime. In every other case any vintage, including none, is accepted.
                       return (GuidHelper.IsEqual(entrFiscId, mvt.EntrFiscId) && GuidHelper.IsEqual(mvt.ProduitId, mvtStockDetail.ProduitId)
                         && mvt.Centilisation == mvtStockDetail.Centilisation && string.Equals(mvt.DetentionDroitId, mvtStockDetail.DetentionDroitId, StringComparison.OrdinalIgnoreCase)
                         && ((vinAlc != null && vinAlc.Millesime && GuidHelper.IsEqual(mvt.MillesimeId, mvtStockDetail.MillesimeId)) || (vinAlc == null || !vinAlc.Millesime))
                         && (!stockPhyBtParFisca || string.Equals(mvt.EtatFiscalLogeId, mvtStockDetail.EtatFiscalLogeId, StringComparison.OrdinalIgnoreCase))
                         );
                   });
                }
            }
            // The list holds only references from the source list, in their original order.
            return (listeResult);
        }

        /// <summary>
        /// Erreur signalant une valeur d'énuméré non gérée
        /// </summary>
        /// <returns>le résultat contenant l'erreur</returns>
        public static BusinessResult ErreurPdtAdditionnelNonGere()
        {
            // A fresh result is returned on each call, so callers can merge it without affecting
            // other calls.
            BusinessResult businessResult = new BusinessResult();
            // The error uses the DonneeObligatoire kind with a fixed French message about an
            // unhandled enum value.
            businessResult.AddError(ErreursCommunes.DonneeObligatoire, "Nouvelle valeur d'énumérée non gérée");
            return businessResult;
        }

        /// <summary>
        /// Initialiser le mvt stock détail d'après un stockProduit
        /// </summary>
        /// <param name="produitStock">le produitStock</param>
        /// <param name="mvtStockSens">le sens du mvtstock</param>
        /// <param name="dtMvt">la dt du mvt</param>
        /// <param name="depotId">le depot du mvt </param>
        /// <param name="societeId">la société du mvt</param>
        /// <param name="emplacementId">l'emplacement</param>
        /// <returns>retourne le mvtStockDetail initialiser</returns>
        public static MvtStockDetail InitialiserMvtStockDetailDepuisStockProduit(StockProduit produitStock, string mvtStockSens, DateTime dtMvt, Guid depotId, Guid societeId, Guid? emplacementId)
        {
            // A stock record without its Produit is rejected like a null record, because the
            // packaging and the wrapping are read from Produit.
            if (produitStock == null || produitStock.Produit == null)
                throw (new ArgumentNullException("produitStock"));
            // Only identification, location and fiscal fields are set. Quantity, volume and stock
            // quantity type keep the defaults of a new MvtStockDetail, so the caller must fill
            // them in.
            MvtStockDetail mvt = new MvtStockDetail();
            mvt.Dt = dtMvt;
            mvt.MvtStockSensId = mvtStockSens;
            // The product Id is taken from the stock record's own Id, not from
            // produitStock.Produit.
            mvt.ProduitId = produitStock.Id;
            mvt.CondiId = produitStock.Produit.CondiProduitId;
            mvt.EmbalId = produitStock.Produit.EmballageId;
            mvt.MillesimeId = produitStock.MillesimeId;
            mvt.CuveeId = produitStock.CuveeId;
            mvt.LotId = produitStock.LotId;
            // The location is copied only when it is non-empty. Otherwise the detail keeps the
            // default location of a new MvtStockDetail.
            if (!GuidHelper.IsNullOrEmpty(emplacementId))
                mvt.EmplacementId = emplacementId;
            mvt.DepotId = depotId;
            mvt.SocieteId = societeId;
            mvt.UniteStockId = produitStock.UniteStockId;
            mvt.DetentionDroitId = produitStock.DetentionDroitId;
            // The stock record's EtatFiscalId feeds the detail's EtatFiscalLogeId, which Controler
            // and the matching method later compare.
            mvt.EtatFiscalLogeId = produitStock.EtatFiscalId;
            return (mvt);
        }
    }
}
