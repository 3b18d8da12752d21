/*
 * Validates contract-work records and their CRD shipment lines, and fills in defaults on new
 * records and lines; every check adds to a BusinessResult instead of throwing, so one call reports
 * every problem found. Controler checks the header fields, then hands off to ControlerDetails.
 * ControlerDetails walks each line and looks up its capsule, product, family and VinAlc in lists
 * the caller passes in. It merges the distillation, third-party-service and capsule results for
 * each line. It also reports whether any line is reserve wine held under suspended duty, and that
 * flag, or a third-party service, makes the DRM observations field required. The class keeps no
 * state of its own, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class TravailAFaconRules
    {
        /// <summary>
        /// Only paramEntrFisc and entrFisc are checked for null; travailAFacon and the lists are
        /// used directly. No check returns early, so a record can collect errors from the header,
        /// from each line and from the observations field all in one result.
        /// </summary>
        public static BusinessResult Controler(TravailAFacon travailAFacon, EntrFisc entrFisc, ParamEntrFisc paramEntrFisc, List<Produit> listeProduit, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc, List<Capsule> listeCapsule)
        {
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");
            Requires.NotNull(entrFisc, "entrFisc");
            BusinessResult rs = new BusinessResult();

            if (string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
            {
                // A third-party service is allowed only when all three hold: DRM dematerialisation
                // is on, the portal passes EstPortailHelix, and the declarant is a Vinificateur.
                // If any one is missing, a single error is added.
                if (!(paramEntrFisc.EstDematDRM && DematerialisationRules.EstPortailHelix(paramEntrFisc.PortailDematDRM) && entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Vinificateur))
                {
                    rs.AddError(() => travailAFacon.Prestation, BusinessErrorKindsGestionCom.TravailAFacon.PrestationPourUnTiersInterdite, BusinessErrorResGestionCom.TravailAFacon.PrestationPourUnTiersInterdite);
                }

                // Runs only for a third-party service. It reads EnvoiDetail.CapsuleId, so such a
                // record is expected to carry an EnvoiDetail, and that detail must not name a
                // capsule.
                if (!travailAFacon.EnvoiDetail.CapsuleId.IsNullOrEmpty())
                {
                    rs.AddError(() => travailAFacon.Prestation, BusinessErrorKindsGestionCom.TravailAFacon.PrestationPourUnTiersEnvoiCRDInterdite, BusinessErrorResGestionCom.TravailAFacon.PrestationPourUnTiersEnvoiCRDInterdite);
                }
            }

            if (travailAFacon.DepotId.IsNullOrEmpty())
            {
                rs.AddError(() => travailAFacon.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }
            if (travailAFacon.SocieteId.IsNullOrEmpty())
            {
                rs.AddError(() => travailAFacon.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }
            // A date left at DateTime.MinValue counts as missing.
            if (travailAFacon.Dt.IsEqualTo(DateTime.MinValue) || travailAFacon.Dt.Equals(0))
            {
                rs.AddError(() => travailAFacon.Dt, BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            // These rules apply to entries only. An entry with no lines gets the VolumePositif
            // error, even though the test is on the line count and not on a volume. A third-party
            // entry must also name a PrestataireId.
            if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Entree)
            {
                if (travailAFacon.Details.Count == 0)
                {
                    rs.AddError(() => travailAFacon.Details, BusinessErrorKindsGestionCom.TravailAFacon.VolumePositif, BusinessErrorResGestionCom.TravailAFacon.VolumePositif);
                }
                if (string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase) && travailAFacon.PrestataireId.IsNullOrEmpty())
                {
                    rs.AddError(() => travailAFacon.PrestataireId, BusinessErrorKindsGestionCom.TravailAFacon.PrestationTiersRetourSansClient, BusinessErrorResGestionCom.TravailAFacon.PrestationTiersRetourSansClient);
                }
            }

            // Details are checked even when the header already failed. The out flag comes from the
            // same pass and drives the observation rule below.
            var result = ControlerDetails(travailAFacon, entrFisc, listeProduit, listeFamArt, listeVinAlc, listeCapsule, out var existeVinDeReserve);
            rs.Merge(result);

            // IsNullOrWhiteSpace is used, so observations made only of spaces count as missing.
            if (EstObservationDRMDematObligatoire(travailAFacon.Prestation, existeVinDeReserve) && string.IsNullOrWhiteSpace(travailAFacon.ObservationsDRMDemat))
            {
                rs.AddError(() => travailAFacon.ObservationsDRMDemat, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.TravailAFacon.ObservationObligatoire);
            }

            return rs;
        }

        /// <summary>
        /// Runs only for a third-party service recorded as an entry. If a movement title type is
        /// set and the line names a capsule, an id not found in the list gives CapsuleInexistante,
        /// and a CRD capsule gives a separate error. Apart from that, any product whose type is
        /// Capsule is refused on the return.
        /// </summary>
        private static BusinessResult ControlerDetailsPrestationTiers(TravailAFaconDetail detail, TravailAFacon travailAFacon, Produit produitUtilise, Capsule capsuleUtilisee)
        {
            BusinessResult rs = new BusinessResult();
            if ((string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase) &&
                 travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Entree))
            {
                if (!string.IsNullOrEmpty(travailAFacon.TypeTitreMvtId) && !detail.CapsuleId.IsNullOrEmpty())
                {
                    if (capsuleUtilisee == null)
                    {
                        rs.AddError(() => detail.CapsuleId, BusinessErrorKindsGestionCom.Capsule.CapsuleInexistante,
                            BusinessErrorResGestionCom.Capsule.CapsuleInexistante);
                    }
                    else if (CapsuleRules.EstCapsuleCRD(capsuleUtilisee.TypeDeCapsule))
                    {
                        rs.AddError(() => detail.CapsuleId, BusinessErrorKindsGestionCom.TravailAFacon.PrestationTiersAvecCRDEtTitreMvtInterdite,
                            BusinessErrorResGestionCom.TravailAFacon.PrestationTiersAvecCRDEtTitreMvtInterdite);
                    }
                }

                if (produitUtilise != null && string.Equals(produitUtilise.TypeProduitId, ParametreCst.TypeProduit.Capsule,
                    StringComparison.OrdinalIgnoreCase))
                {
                    rs.AddError(() => detail.ProduitDetail.Id, BusinessErrorKindsGestionCom.TravailAFacon.PrestationTiersRetourCRDInterdite,
                        BusinessErrorResGestionCom.TravailAFacon.PrestationTiersRetourCRDInterdite);
                }
            }

            return rs;
        }
        /// <summary>
        /// Runs only for distillation entries. The line must resolve through product, then family,
        /// then VinAlc, or ProduitObligatoire is raised on the product. A VinAlc whose type is set
        /// but is not concerned by pure alcohol is refused; a VinAlc with no type passes.
        /// </summary>
        private static BusinessResult ControlerDetailsDistillation(TravailAFaconDetail detail, TravailAFacon travailAFacon, VinAlc vinAlcUtilise)
        {
            BusinessResult rs = new BusinessResult();

            if ((string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.Distillation, StringComparison.OrdinalIgnoreCase) &&
                 travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Entree))
            {
                if (vinAlcUtilise == null)
                {
                    rs.AddError(() => detail.ProduitDetail.IdTech, BusinessErrorKindsGestionCom.TravailAFacon.ProduitObligatoire,
                        BusinessErrorResGestionCom.TravailAFacon.ProduitObligatoire);
                }
                else
                {
                    // rs was created empty in this method, so IsSuccess holds here and the test
                    // comes down to the VinAlc conditions.
                    if (rs.IsSuccess && vinAlcUtilise.TypeVinAlcId.HasValue && !VinAlcRules.EstConcerneParAlcoolPur(vinAlcUtilise.TypeVinAlcId.Value, vinAlcUtilise.QualiteAlcId, vinAlcUtilise.DematLibelleFiscal))
                    {
                        rs.AddError(() => detail.ProduitDetail.IdTech, BusinessErrorKindsGestionCom.TravailAFacon.ArticleRetourDoitEtreAlcool,
                            BusinessErrorResGestionCom.TravailAFacon.ArticleRetourDoitEtreAlcool);
                    }
                }
            }

            return rs;
        }

        /// <summary>
        /// Follows the chain product, then family through FamPdtId, then VinAlc through VinAlcId. A
        /// missing link leaves every later out value null. All outs are reset first, so the caller
        /// always gets defined values, even when produitUtilise is null.
        /// </summary>
        private static void ControlerDetailRecupInfoBase(Produit produitUtilise, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc, string detentionDroitId, out FamArt famArtUtilise, out VinAlc vinAlcUtilise, out bool estLigneVinDeReserveEnSuspension)
        {
            vinAlcUtilise = null;
            famArtUtilise = null;
            estLigneVinDeReserveEnSuspension = false;

            if (produitUtilise != null)
            {
                famArtUtilise = listeFamArt.Find(f => f.Id.IsEqual(produitUtilise.FamPdtId));
            }
            if (famArtUtilise != null)
            {
                var vinAlcId = famArtUtilise.VinAlcId;
                vinAlcUtilise = listeVinAlc.Find(va => va.Id.IsEqual(vinAlcId));

                // The flag is true only when a VinAlc was found, the duty status is Suspendu
                // (compared without regard to case), and EstVinDeReserve holds for it.
                estLigneVinDeReserveEnSuspension = vinAlcUtilise != null &&
                                                  string.Equals(detentionDroitId, ParametreCst.DetentionDroitCode.Suspendu,
                                                      StringComparison.OrdinalIgnoreCase) &&
                                                  DematerialisationBourgogneRules.EstVinDeReserve(vinAlcUtilise);
            }
        }
        /// <summary>
        /// With no lines the result is a success and existeVinDeReserve stays false. The lookups
        /// search the lists with Find, which returns the first match or null, and each check below
        /// handles the null case its own way.
        /// </summary>
        private static BusinessResult ControlerDetails(TravailAFacon travailAFacon, EntrFisc entrFisc, List<Produit> listeProduit, List<FamArt> listeFamArt, List<VinAlc> listeVinAlc, List<Capsule> listeCapsule, out bool existeVinDeReserve)
        {
            BusinessResult rs = new BusinessResult();
            existeVinDeReserve = false;
            foreach (var detail in travailAFacon.Details)
            {
                var capsuleUtilisee = listeCapsule.Find(ca => ca.Id.IsEqual(detail.CapsuleId));
                var produitUtilise = listeProduit.Find(p => p.Id.IsEqual(detail.ProduitDetail.Id));
                ControlerDetailRecupInfoBase(produitUtilise, listeFamArt, listeVinAlc, detail.ProduitDetail.DetentionDroitId, out var famArtUtilise, out var vinAlcUtilise, out var estLigneVinDeReserveEnSuspension);

                // The flag is ORed across lines, so one reserve line in suspension is enough.
                // Later lines cannot reset it.
                existeVinDeReserve = existeVinDeReserve || estLigneVinDeReserveEnSuspension;
                rs.Merge(ControlerDetailsDistillation(detail, travailAFacon, vinAlcUtilise));
                rs.Merge(ControlerDetailsPrestationTiers(detail, travailAFacon, produitUtilise, capsuleUtilisee));
                // The four CRD-tiers rules are independent, so one line can collect several
                // errors. The declarant must be a Vinificateur, the service must be third-party,
                // the line must name no capsule of its own, and its product must not be a capsule.
                if (detail.EstCRDTiers)
                {
                    if (entrFisc.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Vinificateur)
                    {
                        rs.AddError(() => detail.EstCRDTiers, BusinessErrorKindsGestionCom.TravailAFacon.CRDTiersNonVinificateurInterdite, BusinessErrorResGestionCom.TravailAFacon.CRDTiersNonVinificateurInterdite);
                    }

                    if (!(string.Equals(travailAFacon.Prestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase)))
                    {
                        rs.AddError(() => detail.EstCRDTiers, BusinessErrorKindsGestionCom.TravailAFacon.CRDTiersSansPrestationTiers, BusinessErrorResGestionCom.TravailAFacon.CRDTiersSansPrestationTiers);
                    }

                    if (!detail.CapsuleId.IsNullOrEmpty())
                    {
                        rs.AddError(() => detail.EstCRDTiers, BusinessErrorKindsGestionCom.TravailAFacon.CRDTiersEtCapsule, BusinessErrorResGestionCom.TravailAFacon.CRDTiersEtCapsule);
                    }

                    if (produitUtilise != null && string.Equals(produitUtilise.TypeProduitId, ParametreCst.TypeProduit.Capsule,
                        StringComparison.OrdinalIgnoreCase))
                    {
                        rs.AddError(() => detail.EstCRDTiers, BusinessErrorKindsGestionCom.TravailAFacon.ProduitCapsuleEtCRDTiers, BusinessErrorResGestionCom.TravailAFacon.ProduitCapsuleEtCRDTiers);
                    }
                }

                // Runs for every line, whether or not it is flagged CRD tiers.
                rs.Merge(ControlerCapsule(capsuleUtilisee, detail));
            }

            return rs;
        }

        /// <summary>
        /// Only lines under suspended duty are checked. The &amp;&amp; binds before the ||, so a
        /// line counts as capsuled when it is flagged CRD tiers, or when its resolved capsule is a
        /// CRD type. A SousCRD line must be capsuled and any other fiscal state must not be. For
        /// example, a suspended line whose state is not SousCRD and which has EstCRDTiers set gets
        /// EnSuspensionNonCRDAvecCapsule.
        /// </summary>
        private static BusinessResult ControlerCapsule(Capsule capsule, TravailAFaconDetail detail)
        {
            BusinessResult rs = new BusinessResult();

            if (string.Equals(detail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                var estCapsule = detail.EstCRDTiers || capsule != null && CapsuleRules.EstCapsuleCRD(capsule.TypeDeCapsule);
                if (String.Equals(detail.ProduitDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                {
                    if (!estCapsule)
                    {
                        rs.AddError(() => detail.CapsuleId, BusinessErrorKindsGestionCom.TravailAFacon.EnSuspensionSousCRDSansCapsule,
                            BusinessErrorResGestionCom.TravailAFacon.EnSuspensionSousCRDSansCapsule);
                    }
                }
                else if (estCapsule)
                {
                    rs.AddError(() => detail.CapsuleId, BusinessErrorKindsGestionCom.TravailAFacon.EnSuspensionNonCRDAvecCapsule,
                        BusinessErrorResGestionCom.TravailAFacon.EnSuspensionNonCRDAvecCapsule);
                }
            }

            return rs;
        }

        /// <summary>
        /// Checks a CRD shipment on its own and is not called from Controler. Both a capsule and a
        /// quantity above zero are required.
        /// </summary>
        public static BusinessResult ControlerEnvoiCRD(TravailAFaconEnvoiDetail travailAFaconEnvoiDetail)
        {
            BusinessResult rs = new BusinessResult();

            if (travailAFaconEnvoiDetail.CapsuleId.IsNullOrEmpty())
            {
                rs.AddError(() => travailAFaconEnvoiDetail.CapsuleId, BusinessErrorKindsGestionCom.Capsule.CapsuleObligatoire,
                    BusinessErrorResGestionCom.Capsule.CapsuleObligatoire);
            }

            if (travailAFaconEnvoiDetail.QuantiteCRD == null)
            {
                rs.AddError(() => travailAFaconEnvoiDetail.QuantiteCRD, BusinessErrorKindsGestionCom.TravailAFacon.CapsuleQuantiteObligatoire,
                    BusinessErrorResGestionCom.TravailAFacon.CapsuleQuantiteObligatoire);
            }

            // When QuantiteCRD is null, the lifted < and == comparisons are false, so only the
            // "required" error is raised. A value of 0 or less gives only the "positive" error.
            if (travailAFaconEnvoiDetail.QuantiteCRD < 0 || travailAFaconEnvoiDetail.QuantiteCRD == 0)
            {
                rs.AddError(() => travailAFaconEnvoiDetail.QuantiteCRD, BusinessErrorKindsGestionCom.TravailAFacon.CapsuleQuantitePositive,
                    BusinessErrorResGestionCom.TravailAFacon.CapsuleQuantitePositive);
            }

            return rs;
        }

        /// <summary>
        /// Public, so the same rule Controler applies can be used elsewhere. A third-party service
        /// always requires observations, whatever the wine.
        /// </summary>
        public static bool EstObservationDRMDematObligatoire(string typePrestation, bool existeVinReserveEnSuspension)
        {
            return string.Equals(typePrestation, StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase) ||
               existeVinReserveEnSuspension;
        }
        /// <summary>
        /// A new Guid is assigned only when the Id is empty, so calling this again keeps an
        /// existing identity.
        /// </summary>
        public static void InitialiserTravailAFaconDetail(TravailAFaconDetail travailAFaconDetail)
        {
            Requires.NotNull(travailAFaconDetail, "travailAFaconDetail");

            if (travailAFaconDetail.Id.IsNullOrEmpty())
            {
                travailAFaconDetail.Id = Guid.NewGuid();
            }
        }
        /// <summary>
        /// The date is always overwritten. The depot and company are copied only when depotSociete
        /// is not null and has an EntrFiscId; otherwise the current values stay, and Controler
        /// reports them if they are empty. Prestation, movement type and nature are reset on every
        /// call according to modeSaisie.
        /// </summary>
        public static void InitialiserTravailAFacon(TravailAFacon travailAFacon, DateTime dateTravail, DepotSociete depotSociete, ModeSaisieTravailFaconEnum modeSaisie)
        {
            Requires.NotNull(travailAFacon, "travailAFacon");
            if (travailAFacon.Id.IsNullOrEmpty())
            {
                travailAFacon.Id = Guid.NewGuid();
            }
            travailAFacon.Dt = dateTravail;
            if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
            {
                travailAFacon.DepotId = depotSociete.DepotId;
                travailAFacon.SocieteId = depotSociete.SocieteId;
            }
            // Reintegration gives a cooperative-reintegration entry with no shipment detail. Every
            // other mode gives an elaboration exit.
            if (modeSaisie == ModeSaisieTravailFaconEnum.Reintegration)
            {
                travailAFacon.Prestation = StockCst.TypePrestation.ReintegrationCooperative;
                travailAFacon.TypeMvt = StockCst.TravailAFaconTypeMvtEnum.Entree;
                travailAFacon.MvtStockNatureId = StockCst.MvtStockNatureCode.ReintégrationCooperative;
                travailAFacon.EnvoiDetail = null;
            }
            else
            {
                travailAFacon.Prestation = StockCst.TypePrestation.Elaboration;
                travailAFacon.TypeMvt = StockCst.TravailAFaconTypeMvtEnum.Sortie;
                travailAFacon.MvtStockNatureId = StockCst.MvtStockNatureCode.TravailAFacon;
            }
        }

        /// <summary>
        /// Checks one line apart from Controler, using context the caller resolves: whether the
        /// line is stored under the "loge" mode, its packaging, its VinAlc, and a capsule loader.
        /// Lines in loge mode need a bottle count above zero. All other lines need a volume above
        /// zero; zero or less fails, for example a volume of 0.
        /// </summary>
        public static BusinessResult ControlerTravailAFaconDetail(TravailAFaconDetail travailAFaconDetail, Func<Guid, BusinessResult<Capsule>> donnerCapsule, Conditionnement conditionnement, bool estLoge, VinAlc vinAlc)
        {
            Requires.NotNull(travailAFaconDetail, "travailAFaconDetail");
            BusinessResult rs = new BusinessResult();

            if (estLoge)
            {
                if (!travailAFaconDetail.NbBouteilles.HasValue || travailAFaconDetail.NbBouteilles.Value <= 0)
                {
                    rs.AddError(() => travailAFaconDetail.NbBouteilles, BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
                }
            }
            else
            {
                if (travailAFaconDetail.Volume <= decimal.Zero)
                {
                    rs.AddError(() => travailAFaconDetail.Volume, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
                }
            }

            // A pure-alcohol VinAlc needs a degree. A missing degree and a degree of 0 are both
            // rejected.
            if (vinAlc != null)
            {
                // Lines whose type is unset are skipped, as in the distillation check.
                if (vinAlc.TypeVinAlcId.HasValue && VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.Value, vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal) && travailAFaconDetail.ProduitDetail != null && (!(travailAFaconDetail.ProduitDetail.Degre.HasValue)
                    || travailAFaconDetail.ProduitDetail.Degre == 0))
                {
                    var stockProduit = travailAFaconDetail.ProduitDetail;
                    rs.AddError(() => stockProduit.Degre, BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                }
            }

            if (travailAFaconDetail.CapsuleId.HasValue)
            {
                // The loader is called once. A failed result or a null capsule skips only the
                // packaging check, and wooden capsules are never checked against the packaging.
                var resCapsule = donnerCapsule(travailAFaconDetail.CapsuleId.Value);
                if (resCapsule.IsSuccess && resCapsule.Value != null && conditionnement != null && resCapsule.Value.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Bois)
                {
                    rs.Merge(CapsuleRules.ControlerTypeConditionnementCapsule(resCapsule.Value, conditionnement));
                }

                // Under acquitted duty, any capsule id is refused, whether or not the loader found
                // the capsule.
                if (string.Equals(travailAFaconDetail.ProduitDetail.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    rs.AddError(() => travailAFaconDetail.CapsuleId, BusinessErrorKindsGestionCom.TravailAFacon.CapsuleInterditeDroitAcquitte, BusinessErrorResGestionCom.TravailAFacon.CapsuleInterditeDroitAcquitte);
                }
            }

            return rs;
        }
    }
}
