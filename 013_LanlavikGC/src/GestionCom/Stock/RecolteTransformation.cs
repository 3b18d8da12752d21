/*
 * Turns a harvest declaration (Recolte) into the records that book it: a stock movement built from
 * MvtStockDetail lines, a material-accounting movement built from MvtComptaMatDetail lines, and,
 * on request, a blocked-wine record for one harvest detail. The two main converters walk the
 * harvest's details and emit lines for the volume in cellar and for each VCI use (replacement,
 * complement, qualitative substitution, destruction, regularisation). They then add the
 * harvest-wide DRA, lees and rebêche by-products and pass the result to a rules Controler together
 * with the caller's BusinessResult. Every product, VinAlc, lot, millesime, fiscal warehouse and
 * campaign lookup goes through the FournisseurRecolteMvt passed in, so that provider must be
 * filled before any call. Volumes pass through RenseignerVolumeRecolte, so a harvest entered in HL
 * yields quantities one hundred times the entered figures. The class keeps no state: every method
 * is static and builds new objects on each call.
 */
using System;
using System.Linq;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Entities.Recoltes;
using Lanlavik.GC.GestionCom.Entities.Produits;
using Lanlavik.GC.Common.Rules;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.GestionCom.Entities.Stock;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stateless converter; all members are static, so it is used through its type and never needs
    /// an instance.
    /// </summary>
    public class RecolteTransformation
    {
        /// <summary>
        /// Builds the stock movement for a harvest: per detail, lines for cellar volume, VCI
        /// volume, claimed VCI, the VCI outflow, replacement and regularisation; then DRA, lees and
        /// rebêche lines for the whole harvest. The movement is returned even when errors were
        /// recorded, so callers must check businessResult before saving it.
        /// </summary>
        public static MvtStock VersMvtStock(Recolte recolteATransformer, FournisseurRecolteMvt fournisseurDonnees, BusinessResult businessResult)
        {
            Requires.NotNull(recolteATransformer, "recolteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(businessResult, "businessResult");

            // The movement reuses the harvest's stock movement id, so rebuilding from the same
            // harvest gives a movement with the same identity rather than a new one.
            MvtStock mouvementStockARetourner = new MvtStock();
            mouvementStockARetourner.MvtStockId = recolteATransformer.MouvementStockId;
            mouvementStockARetourner.Commentaire = recolteATransformer.Commentaire;
            // The nature is fixed to harvest here; the sense (entry or exit) is carried by each
            // detail line instead of by the movement header.
            mouvementStockARetourner.MvtStockNatureId = StockCst.MvtStockNatureCode.Recolte;
            mouvementStockARetourner.Dt = recolteATransformer.Dt;
            mouvementStockARetourner.NrPiece = recolteATransformer.NrPiece;
            // Shared by several branches of the loop; each branch assigns a fresh detail before
            // using it, so no value leaks from one line to the next.
            MvtStockDetail detail;
            //Génération des mvts de stock
            foreach (RecolteDetail recolteDetail in recolteATransformer.Details)
            {
                // Volume en cave : pour chaque détail de récolte, on génère un MvtStockDetail.
                if (recolteDetail.VolEnCave != decimal.Zero)
                {
                    // Cellar volume line for the harvested product itself, created only when
                    // VolEnCave is non-zero; empty string means no derived-product code, so the
                    // unit becomes volume.
                    detail = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteDetail.VolEnCave, fournisseurDonnees, recolteDetail.ProduitId, string.Empty);
                    // Price and lot are copied only onto this line and onto the claimed-VCI line;
                    // the other VCI lines carry a lot but no unit price.
                    detail.PrixUnitaire = recolteDetail.PrixUnitaire;
                    detail.LotId = recolteDetail.LotId;
                    mouvementStockARetourner.MvtStockDetail.Add(detail);
                }

                // VCI volume goes to the VCI product; reading VCIProduitId.Value here means a
                // detail with a non-zero VolVCI must carry a VCI product id, otherwise
                // InvalidOperationException is thrown.
                if (recolteDetail.VolVCI != decimal.Zero)
                {
                    // The millesime rule in RenseignerParamRecolteMvtStockDetail is evaluated
                    // against the VCI product's VinAlc, not the harvested product's.
                    MvtStockDetail detailRme = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteDetail.VolVCI, fournisseurDonnees, recolteDetail.VCIProduitId.Value, string.Empty);
                    detailRme.LotId = recolteDetail.LotId;
                    mouvementStockARetourner.MvtStockDetail.Add(detailRme);
                }

                // The decision whether a claimed-VCI entry exists is delegated to RecolteRules;
                // the line itself is built and checked by
                // RenseignerVCIRevendiqueRecolteMvtStockDetail.
                if (RecolteRules.PossedeSaisieVCIRevendique(recolteDetail))
                {
                    BusinessResult<MvtStockDetail> detailRevendique = RenseignerVCIRevendiqueRecolteMvtStockDetail(recolteATransformer, recolteDetail, fournisseurDonnees);
                    businessResult.Merge(detailRevendique);
                    // IsSuccess is tested on the merged caller result, so an error merged from any
                    // earlier detail also stops this line from being added for every later detail.
                    if (businessResult.IsSuccess)
                    {
                        detail = detailRevendique.Value;
                        detail.PrixUnitaire = recolteDetail.PrixUnitaire;
                        // The claimed VCI line is booked against the lot holding the VCI to
                        // distribute, not the harvest lot, which is what ties it to the outflow
                        // line below.
                        detail.LotId = recolteDetail.LotVCIARepartir;
                        mouvementStockARetourner.MvtStockDetail.Add(detail);
                    }
                }

                // Total VCI leaving its stock this year. Example: complement 2, destruction 1,
                // substitution 0.5, replacement 3 gives an exit of 6.5, while the claimed-VCI
                // entry above excludes destruction and gets 5.5.
                decimal volumeRevendiqueTotal = recolteDetail.VolVCIComplementRecolte + recolteDetail.VolVCIDestruction + recolteDetail.VolVCISubstitutionQual + recolteDetail.VolVCIRemplacement;

                if (volumeRevendiqueTotal != decimal.Zero)
                {                    
                    // Built as an entry by the helper, then turned into an exit; the helper's
                    // millesime choice is also replaced by the revendication millesime on the next
                    // lines.
                    MvtStockDetail revendication = RenseignerParamRecolteMvtStockDetail(recolteATransformer, volumeRevendiqueTotal, fournisseurDonnees, recolteDetail.VCIProduitId.Value, string.Empty);
                    revendication.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    // .Value requires the provider to hold a revendication millesime whenever any
                    // VCI is used; a null value throws here.
                    revendication.MillesimeId = new Nullable<Guid>(fournisseurDonnees.RevendicationVCIMillesimeId.Value);
                    revendication.LotId = recolteDetail.LotVCIARepartir;
                    mouvementStockARetourner.MvtStockDetail.Add(revendication);
                }

                // Remplacement
                if (recolteDetail.VolVCIRemplacement != decimal.Zero)
                {
                    // Entered only when replacement is non-zero, yet its volume also adds
                    // qualitative substitution. Example: replacement 3 and substitution 0.5 give
                    // 3.5; replacement 0 and substitution 0.5 give no line at all.
                    MvtStockDetail detailRms = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteDetail.VolVCIRemplacement + recolteDetail.VolVCISubstitutionQual, fournisseurDonnees, recolteDetail.VCIProduitId.Value, string.Empty);
                    detailRms.LotId = recolteDetail.LotId;
                    mouvementStockARetourner.MvtStockDetail.Add(detailRms);
                }

                //Régurlarisation VCI
                if (recolteDetail.EstRegularisationVCI && recolteDetail.VolVCIARepartir != decimal.Zero)
                {
                    // Regularisation needs both the flag and a non-zero volume to distribute; it
                    // is an entry on the VCI product at the revendication millesime.
                    MvtStockDetail regularisation = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteDetail.VolVCIARepartir, fournisseurDonnees, recolteDetail.VCIProduitId.Value, string.Empty);
                    regularisation.MillesimeId = new Nullable<Guid>(fournisseurDonnees.RevendicationVCIMillesimeId.Value);
                    regularisation.LotId = recolteDetail.LotVCIARepartir;
                    mouvementStockARetourner.MvtStockDetail.Add(regularisation);
                }
            }

            // On récupère les produits dérivés.
            Produit dra_r = fournisseurDonnees.ProduitDeriveUtilise(ParametreCst.ProduitDerive.DRAR);
            // ProduitDeriveUtilise may return null for a derived product that is not used; a null
            // DRA product simply gives a zero quantity below.
            Produit dra_b = fournisseurDonnees.ProduitDeriveUtilise(ParametreCst.ProduitDerive.DRAB);
            Produit produitDeriveLies = fournisseurDonnees.ProduitDeriveUtilise(ParametreCst.ProduitDerive.Lies);
            // Rebêches are looked up under the MARC derived-product code.
            Produit produitDeriveRebeches = fournisseurDonnees.ProduitDeriveUtilise(ParametreCst.ProduitDerive.MARC);

            // On calcule les quantités de DRA basé sur les totaux des produits de la récolte.
            decimal quantiteDraR = dra_r == null ? decimal.Zero : recolteATransformer.Details.FindAll(x => GuidHelper.IsEqual(x.DRAProduitId, dra_r.Id)).Sum(ligne => ligne.VolDPLC - ligne.VolVCI + ligne.VolVCISubstitutionQual + ligne.VolVCIDestruction);
            // DRA volume is summed over all details whose DRAProduitId matches, not per detail.
            // Example: VolDPLC 10, VolVCI 3, substitution 1, destruction 0.5 gives 10 − 3 + 1 +
            // 0.5 = 8.5.
            decimal quantiteDraB = dra_b == null ? decimal.Zero : recolteATransformer.Details.FindAll(x => GuidHelper.IsEqual(x.DRAProduitId, dra_b.Id)).Sum(ligne => ligne.VolDPLC - ligne.VolVCI + ligne.VolVCISubstitutionQual + ligne.VolVCIDestruction);

            // Only a strictly positive total produces a line; a zero or negative sum is dropped
            // silently. The DRAB line is added before the DRAR line.
            if (quantiteDraB > decimal.Zero)
            {
                MvtStockDetail detailDra = RenseignerParamRecolteMvtStockDetail(recolteATransformer, quantiteDraB, fournisseurDonnees, dra_b.Id, ProduitCst.CodeProduitCst.DRAB);
                mouvementStockARetourner.MvtStockDetail.Add(detailDra);
            }

            // dra_r is non-null here, because a null product leaves quantiteDraR at zero and the
            // test fails.
            if (quantiteDraR > decimal.Zero)
            {
                MvtStockDetail detailDra = RenseignerParamRecolteMvtStockDetail(recolteATransformer, quantiteDraR, fournisseurDonnees, dra_r.Id, ProduitCst.CodeProduitCst.DRAR);
                mouvementStockARetourner.MvtStockDetail.Add(detailDra);
            }

            // Unlike DRA, lees use the harvest total directly, so the Lies derived product must be
            // configured whenever TotalLies is positive, or produitDeriveLies.Id throws.
            if (recolteATransformer.TotalLies > decimal.Zero)
            {
                MvtStockDetail detailLies = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteATransformer.TotalLies, fournisseurDonnees, produitDeriveLies.Id, ProduitCst.CodeProduitCst.LIES);
                mouvementStockARetourner.MvtStockDetail.Add(detailLies);
            }

            if (recolteATransformer.VolumeRebeches > decimal.Zero)
            {
                // The rebêche volume is booked on the MARC derived product with the REBECHES code,
                // which selects its stock unit and forces the harvest millesime in the helper.
                MvtStockDetail detailLies = RenseignerParamRecolteMvtStockDetail(recolteATransformer, recolteATransformer.VolumeRebeches, fournisseurDonnees, produitDeriveRebeches.Id, ProduitCst.CodeProduitCst.REBECHES);
                mouvementStockARetourner.MvtStockDetail.Add(detailLies);
            }

            // on vérifie qu'il n'y a pas de données non renseignées.
            MvtStockRules.Controler(mouvementStockARetourner, fournisseurDonnees, businessResult);

            // Returned whatever the outcome of the checks; the errors live only in businessResult.
            return mouvementStockARetourner;
        }

        /// <summary>
        /// Builds one MvtStockDetail with the fields shared by all harvest stock lines: depot,
        /// company, date, optional millesime, product, quantity, bulk packaging, duty-suspended
        /// status, entry sense, stock unit and no fiscal state. Callers adjust the sense, millesime
        /// or lot afterwards when a line differs.
        /// </summary>
        private static MvtStockDetail RenseignerParamRecolteMvtStockDetail(Recolte recolteATransformer, decimal volumeARenseigner, FournisseurRecolteMvt fournisseurDonnees, Guid produitId, string produitDeriveCode)
        {
            MvtStockDetail detailMouvementStock = new MvtStockDetail();

            detailMouvementStock.DepotId = recolteATransformer.DepotId;
            detailMouvementStock.SocieteId = recolteATransformer.SocieteId;
            detailMouvementStock.Dt = recolteATransformer.Dt;

            // A harvest without a millesime never gives its lines one here, whatever the product.
            if (recolteATransformer.MillesimeId.HasValue)
            {
                // Derived products (lees, both DRAs, rebêches) always take the harvest millesime;
                // any other product takes it only when its VinAlc exists and has its Millesime
                // flag set. The codes are compared case-insensitively, and an empty code matches
                // none of them.
                if (string.Equals(ProduitCst.CodeProduitCst.LIES, produitDeriveCode, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(ProduitCst.CodeProduitCst.DRAR, produitDeriveCode, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(ProduitCst.CodeProduitCst.DRAB, produitDeriveCode, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(ProduitCst.CodeProduitCst.REBECHES, produitDeriveCode, StringComparison.OrdinalIgnoreCase) ||
                    (fournisseurDonnees.VinAlcUtiliseDuProduit(produitId) != null && fournisseurDonnees.VinAlcUtiliseDuProduit(produitId).Millesime))
                {
                    detailMouvementStock.MillesimeId = new Nullable<Guid>(recolteATransformer.MillesimeId.Value);
                }
            }

            detailMouvementStock.ProduitId = produitId;
            // Quantity is stored as double after unit conversion; e.g. 12.5 in HL becomes 1250.0.
            detailMouvementStock.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, volumeARenseigner));
            detailMouvementStock.Centilisation = decimal.One;
            // With a centilisation of one, Volume equals the converted quantity turned back into a
            // decimal, so it also carries the HL-to-litre factor.
            detailMouvementStock.Volume = Convert.ToDecimal(detailMouvementStock.Quantite) * detailMouvementStock.Centilisation;
            detailMouvementStock.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            // CondiVrac() must return a packaging; its Id is read without a null check.
            detailMouvementStock.CondiId = new Nullable<Guid>(fournisseurDonnees.CondiVrac().Id);
            detailMouvementStock.MvtStockSensId = StockCst.MvtStockSensCode.Entree;

            // A derived-product code selects its own stock unit through ProduitRules; every other
            // line is counted in volume.
            if (!string.IsNullOrEmpty(produitDeriveCode))
            {
                detailMouvementStock.UniteStockId = ProduitRules.RenvoyerUniteStockProduitDerive(produitDeriveCode);
            }
            else
            {
                detailMouvementStock.UniteStockId = StockCst.UniteStockCode.Volume;
            }
            // Etat fiscal loge
            detailMouvementStock.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;

            return detailMouvementStock;
        }

        private static BusinessResult<MvtStockDetail> RenseignerVCIRevendiqueRecolteMvtStockDetail(Recolte recolteATransformer, RecolteDetail recolteDetail, FournisseurRecolteMvt fournisseurDonnees)
        {
            // The detail is returned inside a BusinessResult so a missing millesime can be
            // reported without throwing; the caller merges it.
            BusinessResult<MvtStockDetail> resultatMvt = new BusinessResult<MvtStockDetail>();

            // Destruction is left out: only replacement, complement and qualitative substitution
            // are re-entered on the harvested product.
            decimal volTotalVciARevendiquer = recolteDetail.VolVCIRemplacement + recolteDetail.VolVCIComplementRecolte + recolteDetail.VolVCISubstitutionQual;

            resultatMvt.Value = RenseignerParamRecolteMvtStockDetail(recolteATransformer, volTotalVciARevendiquer, fournisseurDonnees, recolteDetail.ProduitId, string.Empty);
            // Replaces any millesime the helper set from the harvest; this line always carries the
            // revendication millesime.
            resultatMvt.Value.MillesimeId = new Nullable<Guid>(fournisseurDonnees.RevendicationVCIMillesimeId.Value);

            // The test runs on the value just assigned. On failure the detail is still returned in
            // Value, and only the merged error stops the caller from using it.
            if (GuidHelper.IsNullOrEmpty(resultatMvt.Value.MillesimeId))
            {
                Produit produit = fournisseurDonnees.ProduitUtilise(recolteDetail.ProduitId);
                // The message names the harvest piece number and the product's short label;
                // ProduitUtilise must find the product, since LibCourt is read without a null
                // check.
                resultatMvt.AddError(BusinessErrorKindsGestionCom.MvtStockDetail.MillesimeObligatoireFmt, BusinessErrorResGestionCom.MvtStockDetail.MillesimeObligatoireFmt, recolteATransformer.NrPiece, produit.LibCourt);
            }

            return resultatMvt;
        }

        /// <summary>
        /// Converts an entered volume to the stored unit: HL is multiplied by 100, and any other
        /// unit passes through unchanged. Example: 3.2 HL gives 320.
        /// </summary>
        private static decimal RenseignerVolumeRecolte(Recolte recolteATransformer, decimal volumeARenseigner)
        {
            if (recolteATransformer.UniteVol == StockCst.UnitesVolEnum.HL)
            {
                return (volumeARenseigner * 100);
            }
            return volumeARenseigner;
        }

        /// <summary>
        /// Fills a VinBloque for one harvest detail through the out parameter. With a blocking type
        /// of Aucun, the caller gets a new, empty VinBloque.
        /// </summary>
        public static void RecolteVersVinBloque(Recolte recolteATransformer, RecolteDetail recolteDetailATransformer, ParametreCst.TypeDeBlocageEnum typeDeBlocage, DateTime? dtEcheance, string commentaire, FournisseurRecolteMvt fournisseurDonnees, out VinBloque vinBloqueARetourner)
        {
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(recolteATransformer, "recolteATransformer");
            Requires.NotNull(recolteDetailATransformer, "recolteDetailATransformer");

            // The out value is always assigned first, so the caller receives an object even when
            // no blocking applies.
            vinBloqueARetourner = new VinBloque();

            // Every field below is set only for a real blocking type.
            if (typeDeBlocage != ParametreCst.TypeDeBlocageEnum.Aucun)
            {
                vinBloqueARetourner.TypeDeBlocageId = typeDeBlocage;
                vinBloqueARetourner.Dt = recolteATransformer.Dt;
                vinBloqueARetourner.DtEcheance = dtEcheance;
                vinBloqueARetourner.Commentaire = commentaire;
                vinBloqueARetourner.ProduitId = recolteDetailATransformer.ProduitId;
                vinBloqueARetourner.DepotId = recolteATransformer.DepotId;
                vinBloqueARetourner.SocieteId = recolteATransformer.SocieteId;

                // VinAlcUtiliseDuProduit must return a VinAlc for this product, since Millesime is
                // read without a null check. When the flag is set, the harvest millesime is
                // copied, which may itself be null.
                if (fournisseurDonnees.VinAlcUtiliseDuProduit(recolteDetailATransformer.ProduitId).Millesime)
                {
                    vinBloqueARetourner.MillesimeId = recolteATransformer.MillesimeId;
                }

                // Analysis blocks what is in cellar beyond the reserve; other types block the
                // reserve itself. Example: VolEnCave 100 and VolReserve 20 give 80 for Analyse and
                // 20 otherwise, times 100 if entered in HL.
                if (typeDeBlocage == ParametreCst.TypeDeBlocageEnum.Analyse)
                {
                    vinBloqueARetourner.Volume = RenseignerVolumeRecolte(recolteATransformer, (recolteDetailATransformer.VolEnCave - recolteDetailATransformer.VolReserve));
                }
                else
                {
                    vinBloqueARetourner.Volume = RenseignerVolumeRecolte(recolteATransformer, recolteDetailATransformer.VolReserve);
                }

                // Reference is left empty rather than null.
                vinBloqueARetourner.Reference = string.Empty;
            }
        }

        /// <summary>
        /// Builds the accounting line for the DRA derived product of one harvest detail: fiscal
        /// type exit, nature harvest DA production, sense entry, cellar register. It is used for
        /// the destruction part of the VCI.
        /// </summary>
        private static MvtComptaMatDetail InitialiserMvtComptaMatProduitDeriveDRA(Recolte recolte, RecolteDetail detailRecolte, decimal volume, FournisseurRecolteMvt fournisseurDonnees)
        {
            MvtComptaMatDetail detail = new MvtComptaMatDetail();

            // Each accounting line gets its own new Guid, so two calls never share an id.
            detail.Id = Guid.NewGuid();
            detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
            detail.Dt = recolte.Dt;
            detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            // Unlike the VCI helpers, this line uses the Sortie movement type, and it has no
            // product, VinAlc, millesime or lot, only a derived-product id.
            detail.TypeMvtId = ParametreCst.MvtComptaMatType.Sortie.GetDataValue();
            // The derived product id comes from the detail's DRA product; if that product is
            // unknown, ProduitDeriveId stays unset.
            Produit produit = fournisseurDonnees.ProduitUtilise(detailRecolte.DRAProduitId);

            if (produit != null)
            {
                detail.ProduitDeriveId = produit.ProduitDeriveId;
            }

            // Volume equals the converted quantity; centilisation is one and is not multiplied in.
            detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolte, volume));
            detail.Centilisation = decimal.One;
            detail.Volume = Convert.ToDecimal(detail.Quantite);
            detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
            detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
            detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_DA_PROD_RECOL.GetDataValue();
            detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

            return detail;
        }

        /// <summary>
        /// Initialiser le détail du mvt compta mat pour familles VCI.
        /// </summary>
        /// <param name="recolte">Récolte.</param>
        /// <param name="detail">Détail à l'origine du mouvement.</param>
        /// <param name="volume">Volume de mouvement.</param>
        /// <param name="millesimeId">Millsesime correspondant au détail.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données de mouvement.</param>
        /// <returns>Le mouvement du détail.</returns>
        private static MvtComptaMatDetail InitialiserMvtComptaMatFamilleVCI(Recolte recolte, RecolteDetail detail, decimal volume, Guid millesimeId, FournisseurRecolteMvt fournisseurDonnees)
        {
            // Lines built here are keyed on the detail's VCI product and its VinAlc, use the
            // cellar register and take the lot from LotVCIARepartir. Callers change the nature or
            // sense after the call when a line is an exit or a different nature.
            MvtComptaMatDetail detailMvtComptaMat = new MvtComptaMatDetail();
            detailMvtComptaMat.Id = Guid.NewGuid();
            detailMvtComptaMat.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            detailMvtComptaMat.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
            detailMvtComptaMat.Dt = recolte.Dt;
            detailMvtComptaMat.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            detailMvtComptaMat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            detailMvtComptaMat.TypeMvtId = ParametreCst.MvtComptaMatType.VINIFICATION.GetDataValue();
            // VinAlcUtiliseDuProduit must know the VCI product, since Id is read without a null
            // check.
            detailMvtComptaMat.VinAlcId = new Nullable<Guid>(fournisseurDonnees.VinAlcUtiliseDuProduit(detail.VCIProduitId).Id);
            detailMvtComptaMat.ProduitId = detail.VCIProduitId;
            detailMvtComptaMat.Reference = (fournisseurDonnees.ProduitUtilise(detail.VCIProduitId) != null ? fournisseurDonnees.ProduitUtilise(detail.VCIProduitId).Code : string.Empty);
            detailMvtComptaMat.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolte, volume));
            detailMvtComptaMat.Centilisation = decimal.One;
            detailMvtComptaMat.Volume = Convert.ToDecimal(detailMvtComptaMat.Quantite);
            detailMvtComptaMat.MillesimeId = new Nullable<Guid>(millesimeId);
            detailMvtComptaMat.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
            detailMvtComptaMat.TypeConditionnementId = TypeConditionnementEnum.Vrac;
            // The lot number is copied only when the lot is found; otherwise NrLot keeps its
            // default.
            Lot lot = fournisseurDonnees.LotUtilise(detail.LotVCIARepartir);

            if (lot != null)
            {
                detailMvtComptaMat.NrLot = lot.NrLot;
            }

            detailMvtComptaMat.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
            detailMvtComptaMat.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRU_CEP_INTRA_CIRC_FISC.GetDataValue();
            detailMvtComptaMat.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

            return detailMvtComptaMat;
        }

        /// <summary>
        /// Initialiser le détail du mvt compta mat pour appellations VCI.
        /// </summary>
        /// <param name="recolte">Récolte.</param>
        /// <param name="detail">Détail à l'origine du mouvement.</param>
        /// <param name="volume">Volume de mouvement.</param>
        /// <param name="millesimeId">Millsesime correspondant au détail.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données de mouvement.</param>
        /// <returns>Le mouvement du détail.</returns>
        private static MvtComptaMatDetail InitialiserMvtComptaMatAppellationVCI(Recolte recolte, RecolteDetail detail, decimal volume, Guid millesimeId, FournisseurRecolteMvt fournisseurDonnees)
        {
            // Same template as the famille helper, but keyed on the harvested product (ProduitId)
            // and its VinAlc, and booked in the ITEMS_V register. The lot still comes from
            // LotVCIARepartir, not from the harvest lot.
            MvtComptaMatDetail detailMvtComptaMat = new MvtComptaMatDetail();
            detailMvtComptaMat.Id = Guid.NewGuid();
            detailMvtComptaMat.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
            detailMvtComptaMat.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
            detailMvtComptaMat.Dt = recolte.Dt;
            detailMvtComptaMat.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            detailMvtComptaMat.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            detailMvtComptaMat.TypeMvtId = ParametreCst.MvtComptaMatType.VINIFICATION.GetDataValue();
            // The VinAlc of the harvested product must exist, since its Id is read without a null
            // check.
            detailMvtComptaMat.VinAlcId = new Nullable<Guid>(fournisseurDonnees.VinAlcUtiliseDuProduit(detail.ProduitId).Id);
            detailMvtComptaMat.ProduitId = new Nullable<Guid>(detail.ProduitId);
            detailMvtComptaMat.Reference = (fournisseurDonnees.ProduitUtilise(detail.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(detail.ProduitId).Code : string.Empty);
            detailMvtComptaMat.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolte, volume));
            detailMvtComptaMat.Centilisation = decimal.One;
            detailMvtComptaMat.Volume = Convert.ToDecimal(detailMvtComptaMat.Quantite);
            detailMvtComptaMat.MillesimeId = new Nullable<Guid>(millesimeId);
            detailMvtComptaMat.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
            detailMvtComptaMat.TypeConditionnementId = TypeConditionnementEnum.Vrac;
            Lot lot = fournisseurDonnees.LotUtilise(detail.LotVCIARepartir);

            if (lot != null)
            {
                detailMvtComptaMat.NrLot = lot.NrLot;
            }

            // Every caller sets RegistreId again after the call, so this default mostly fixes the
            // register when a caller does not override it.
            detailMvtComptaMat.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
            detailMvtComptaMat.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRU_CEP_INTRA_CIRC_FISC.GetDataValue();
            detailMvtComptaMat.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

            return detailMvtComptaMat;
        }

        /// <summary>
        /// Appends to mvtComptaMat the VCI accounting lines for one harvest detail. Each non-zero
        /// VCI use adds a fixed set of appellation and famille lines, and the pairs balance an exit
        /// at one millesime against an entry at another. Lines are added before their fields are
        /// finished; this works because the collection holds the same detail instance that is then
        /// modified.
        /// </summary>
        private static void CompleterMvtComptaMatDetailVCI(RecolteDetail detailRecolte, Recolte recolte, MvtComptaMat mvtComptaMat, FournisseurRecolteMvt fournisseurDonnees)
        {
            MvtComptaMatDetail detail;
            // Volume en cave : gestion des VCI.
            //
            // EntrFisc     Campagne    Dt           Registre    DetDrt      EtatFiscaloge           TypeMvt       MvtComptaMatNat             MvtComptaMatSens    Produit     Ref      Qté     Cenitisation     Vol         Millesimd   TypeContenant   Lot  

            if (detailRecolte.VolVCI > decimal.Zero)
            {
                // Appellation
                //                 EntrFisc        Campagne         time.Now     ITEMS_V      suspendu  Aucun                   0 - VINIFICATION CSPRU_CEP_INTRA_CIRC_FISC      0 - ENTREE          Produit     Ref         Qte                   1            Vol               Millesime (recolte)   G             Lot  
                detail = new MvtComptaMatDetail();
                // The appellation entry for VolVCI is built inline rather than with
                // InitialiserMvtComptaMatAppellationVCI, because it needs the harvest millesime
                // and the harvest lot (LotId) instead of the VCI lot.
                mvtComptaMat.Details.Add(detail);

                detail.Id = Guid.NewGuid();
                detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                detail.Dt = recolte.Dt;
                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                detail.TypeMvtId = ParametreCst.MvtComptaMatType.VINIFICATION.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRU_CEP_INTRA_CIRC_FISC.GetDataValue();
                detail.VinAlcId = new Nullable<Guid>(fournisseurDonnees.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).Id);
                detail.ProduitId = new Nullable<Guid>(detailRecolte.ProduitId);
                detail.Reference = (fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId).Code : string.Empty);
                detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolte, detailRecolte.VolVCI));
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                detail.Centilisation = decimal.One;
                detail.Volume = Convert.ToDecimal(detail.Quantite);
                // Copies the harvest millesime as is, including null.
                detail.MillesimeId = recolte.MillesimeId;
                detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                detail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                // This lot is reused below for the famille line.
                Lot lot = fournisseurDonnees.LotUtilise(detailRecolte.LotId);

                if (lot != null)
                {
                    detail.NrLot = lot.NrLot;
                }

                // Famille VCI
                MvtComptaMatDetail detailVCIFamille = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCI, recolte.MillesimeId.Value, fournisseurDonnees);
                // The famille helper reads recolte.MillesimeId.Value, so a harvest with VCI volume
                // must have a millesime.
                mvtComptaMat.Details.Add(detailVCIFamille);

                // Overwrites the famille line's lot from LotVCIARepartir with the harvest lot when
                // that lot exists; when it does not, the VCI lot number set by the helper remains.
                if (lot != null)
                {
                    detailVCIFamille.NrLot = lot.NrLot;
                }
            }

            // Replacement adds five lines: an appellation exit of VCI at the revendication
            // millesime, an appellation entry at the harvest millesime, an appellation VCI entry
            // in the cellar, and then the famille entry and the famille exit.
            if (detailRecolte.VolVCIRemplacement != decimal.Zero)
            {
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Appellation VCI 
                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun       0 - VINIFICATION   CSPRO_VCI                        1 - SORTIE			VCI                     Qte       1            Vol           Millesime (revendication)   G              Lot  
                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIRemplacement, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // .Value on the revendication millesime throws when it is null, so replacement
                // requires that millesime.
                mvtComptaMat.Details.Add(detail);
                // Re-sets the register already chosen by the appellation helper.
                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun        0 - VINIFICATION     CSPRO_RECL_APPEL_REMPL           0 - ENTREE            VCI           Qte       1            Vol              Millesime (recolte) G              Lot  
                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIRemplacement, recolte.MillesimeId.Value, fournisseurDonnees);
                // Same volume, but at the harvest millesime and as an entry under the replacement
                // nature; this is the counterpart of the exit just added.
                mvtComptaMat.Details.Add(detail);
                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_REMPL.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI         0 - ENTREE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  
                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIRemplacement, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // The third line moves the VCI into the cellar register at the revendication
                // millesime.
                mvtComptaMat.Details.Add(detail);
                detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Famille VCI : l'entrée est produite avant la sortie.
                //
                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_RECL_APPEL_REMPL         0 - ENTREE              VCI           Qte       1            Vol              Millesime (recolte) G              Lot  
                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCIRemplacement, recolte.MillesimeId.Value, fournisseurDonnees);
                // Nature is set before Add here and after Add elsewhere; both orders give the same
                // stored line.
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_REMPL.GetDataValue();
                mvtComptaMat.Details.Add(detail);

                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI         1 - SORTIE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  
                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCIRemplacement, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // The famille exit balances the famille entry above: same volume, revendication
                // millesime instead of harvest millesime.
                mvtComptaMat.Details.Add(detail);
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            }

            // Complement uses three lines: an appellation exit under the complement nature, an
            // appellation VCI entry in the cellar, and a famille VCI exit. All three use the
            // revendication millesime.
            if (detailRecolte.VolVCIComplementRecolte != decimal.Zero)
            {
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Appellation VCI 
                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun       0 - VINIFICATION   CSPRO_COMP                       SORTIE              VCI           Qte       1            Vol           Millesime (revendication)   G             Lot  

                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIComplementRecolte, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // Starts from the appellation template and is then switched to the ITEMS_V exit
                // under CSPRO_COMP.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_COMP.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI            ENTREE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  
                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIComplementRecolte, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // A second line from the same template for the same volume, moved to the cellar
                // register as an entry.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                // Famille VCI
                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI            SORTIE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  
                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCIComplementRecolte, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // The famille exit keeps the cellar register and the VCI lot chosen by the famille
                // helper.
                mvtComptaMat.Details.Add(detail);

                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            }

            // Qualitative substitution mirrors the complement block, with the
            // CSPRO_RECL_APPEL_SUB_QUAL nature on the appellation exit.
            if (detailRecolte.VolVCISubstitutionQual != decimal.Zero)
            {
                // C8040 - DEMANDE/RESULTAT SUB QUALITATIVES
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat             MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Appellation VCI 
                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun       0 - VINIFICATION   CSPRO_RECL_APPEL_SUB_QUAL     SORTIE              VCI           Qte       1            Vol           Millesime (revendication)   G             Lot  

                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCISubstitutionQual, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // Appellation exit at the revendication millesime, ITEMS_V register.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_SUB_QUAL.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI            ENTREE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  

                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCISubstitutionQual, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                // Famille VCI
                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun        0 - VINIFICATION     CSPRO_VCI            SORTIE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  

                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCISubstitutionQual, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // Famille exit under the plain CSPRO_VCI nature, like the complement block.
                mvtComptaMat.Details.Add(detail);

                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_VCI.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
            }

            // Destruction books the VCI out of both the appellation and famille lines under the
            // destruction nature, then books the same volume into the DRA derived product.
            if (detailRecolte.VolVCIDestruction != decimal.Zero)
            {
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt         MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Appellation VCI 
                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun       0 - VINIFICATION   CSPRO_RECL_APPEL_DESTR        SORTIE              VCI           Qte       1            Vol           Millesime (revendication)   G             Lot  

                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIDestruction, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // Appellation exit at the revendication millesime, destruction nature.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_DESTR.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                // Famille VCI
                //                EntrFisc         Campagne       time.Now      Cave  suspendu  Aucun       0 - VINIFICATION     CSPRO_RECL_APPEL_DESTR        SORTIE              VCI           Qte       1            Vol            Millesime (revendication) G              Lot  

                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCIDestruction, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // Famille exit for the same volume and nature.
                mvtComptaMat.Details.Add(detail);

                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_DESTR.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();

                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Produit dérivé DRA initial
                //
                //                EntrFisc         Campagne       time.Now      Cave  suspendu Aucun        1 - SORTIE     CSPRO_RECL_APPEL_DESTR            ENTREE              produit       Qte       1            Vol              G  
                detail = InitialiserMvtComptaMatProduitDeriveDRA(recolte, detailRecolte, detailRecolte.VolVCIDestruction, fournisseurDonnees);
                // The DRA line takes the same destruction volume; this is the part of the DRA that
                // the per-detail DRA line in VersMvtComptaMat leaves out.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_RECL_APPEL_DESTR.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
            }

            // Regularisation needs both the flag and a non-zero volume to distribute, matching the
            // condition used for the stock line.
            if (detailRecolte.EstRegularisationVCI && detailRecolte.VolVCIARepartir != decimal.Zero)
            {
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat            MvtComptaMatSens Ref  Qté   Cenitisation     Vol         Millesimd                TypeContenant    Lot  
                // Appellation VCI 
                //                EntrFisc         Campagne       time.Now      Items (Vinif)  suspendu  Aucun       0 - VINIFICATION   CSPRU_CEP_INTRA_CIRC_FISC                ENTREE              VCI           Qte       1            Vol           Millesime (revendication) G             Lot  

                detail = InitialiserMvtComptaMatAppellationVCI(recolte, detailRecolte, detailRecolte.VolVCIARepartir, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);

                // Appellation entry at the revendication millesime; the next lines confirm the
                // helper's intra-circulation nature and entry sense.
                mvtComptaMat.Details.Add(detail);

                detail.RegistreId = ParametreCst.Registre.ITEMS_V.GetDataValue();
                detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRU_CEP_INTRA_CIRC_FISC.GetDataValue();
                detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();

                // Famille VCI
                //                EntrFisc         Campagne       time.Now      Cave  suspendu Aucun        0 - VINIFICATION     CSPRU_CEP_INTRA_CIRC_FISC               ENTREE              VCI           Qte       1            Vol              Millesime (revendication) G              Lot  
                detail = InitialiserMvtComptaMatFamilleVCI(recolte, detailRecolte, detailRecolte.VolVCIARepartir, fournisseurDonnees.RevendicationVCIMillesimeId.Value, fournisseurDonnees);
                // The famille line keeps every helper default: cellar register, intra-circulation
                // nature, entry sense, revendication millesime.
                mvtComptaMat.Details.Add(detail);
            }
        }

        /// <summary>
        /// Builds the material-accounting movement for a harvest. If any of the product, famille or
        /// VinAlc dictionaries in the provider is empty, no line is built, yet the empty movement
        /// is still checked and returned.
        /// </summary>
        public static MvtComptaMat VersMvtComptaMat(Recolte recolteATransformer, FournisseurRecolteMvt fournisseurDonnees, BusinessResult businessResult)
        {
            Requires.NotNull(recolteATransformer, "recolteATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // The accounting movement gets a new id on each call, unlike the stock movement, which
            // reuses the harvest's id.
            MvtComptaMat mouvementComptaMatARetourner = new MvtComptaMat();

            mouvementComptaMatARetourner.Id = Guid.NewGuid();
            mouvementComptaMatARetourner.DtReference = recolteATransformer.Dt;
            // The provider's piece reference becomes the movement reference and is also copied
            // onto the lees and rebêche lines.
            mouvementComptaMatARetourner.PieceReference = fournisseurDonnees.PieceReference;

            //on teste si le dictionnaire a bien été défini
            if (fournisseurDonnees.DicoProduit.Count != 0 && fournisseurDonnees.DicoFamArt.Count != 0 && fournisseurDonnees.DicoVinAlc.Count != 0)
            {
                // Shared by each line built below; each use assigns a new detail first.
                MvtComptaMatDetail detail;
                // - Création des détails
                foreach (RecolteDetail detailRecolte in recolteATransformer.Details)
                {
                    // Volume en cave : pour chaque détail de récolte, on génère un MvtComptaMatDetail.
                    //      EntrFisc     Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat             MvtComptaMatSens    Produit     Ref      Qté     Cenitisation     Vol         Millesimd   TypeContenant   Lot  
                    //                EntrFisc         Campagne    time.Now       Cave       suspendu  Aucun               0 - VINIFICATION     CSPRO_DA_PROD_RECOL                ENTREE        ProduitId   Ref      Qté   1            Vol            Millesime    G                 Lot  
                    detail = new MvtComptaMatDetail();
                    // Unlike VersMvtStock, the cellar-volume line is created for every detail,
                    // including a detail whose VolEnCave is zero.
                    mouvementComptaMatARetourner.Details.Add(detail);

                    detail.Id = Guid.NewGuid();
                    detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                    detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                    detail.Dt = recolteATransformer.Dt;
                    detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                    detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    detail.TypeMvtId = ParametreCst.MvtComptaMatType.VINIFICATION.GetDataValue();
                    detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_DA_PROD_RECOL.GetDataValue();
                    // The VinAlc of the harvested product must exist; its Id is read without a
                    // null check.
                    detail.VinAlcId = new Nullable<Guid>(fournisseurDonnees.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).Id);
                    detail.ProduitId = new Nullable<Guid>(detailRecolte.ProduitId);
                    detail.Reference = (fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId).Code : string.Empty);
                    // The quantity is converted from HL when needed, e.g. 40 HL gives 4000.
                    detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, detailRecolte.VolEnCave));
                    detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    detail.Centilisation = decimal.One;
                    detail.Volume = Convert.ToDecimal(detail.Quantite);
                    // Millesime is set only when the harvest has one and the product's VinAlc has
                    // its Millesime flag; otherwise the line has none.
                    if (recolteATransformer.MillesimeId.HasValue &&
                        fournisseurDonnees.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).Millesime)
                    {
                        detail.MillesimeId = new Nullable<Guid>(recolteATransformer.MillesimeId.Value);
                    }
                    detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                    detail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                    // The harvest lot number is copied only when LotUtilise finds the lot.
                    Lot lot2 = fournisseurDonnees.LotUtilise(detailRecolte.LotId);

                    if (lot2 != null)
                    {
                        detail.NrLot = lot2.NrLot;
                    }

                    //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat                  
                    //                EntrFisc         Campagne    time.Now        Cave            suspendu      Aucun        1 - SORTIE     CSPRO_DA_PROD_RECOL
                    //      MvtComptaMatSens    Produit dérivé     Ref      Qté     Cenitisation     Vol         Millesimd   TypeContenant                
                    //   0 - ENTREE             DRA                Ref      Qté     1                Vol         Millesime   G    
                    if (detailRecolte.VolDPLC - detailRecolte.VolVCI + detailRecolte.VolVCISubstitutionQual > decimal.Zero)
                    {
                        // DRA line for this detail. Its volume leaves out destruction, which
                        // CompleterMvtComptaMatDetailVCI books as a separate DRA line. Example:
                        // VolDPLC 10, VolVCI 3, substitution 1 gives 8 here plus 0.5 of
                        // destruction there, matching the 8.5 of the stock DRA line.
                        detail = new MvtComptaMatDetail();
                        mouvementComptaMatARetourner.Details.Add(detail);

                        detail.Id = Guid.NewGuid();
                        detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                        detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                        detail.Dt = recolteATransformer.Dt;
                        detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                        detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        detail.TypeMvtId = ParametreCst.MvtComptaMatType.Sortie.GetDataValue();
                        detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_DA_PROD_RECOL.GetDataValue();
                        Produit produit2 = fournisseurDonnees.ProduitUtilise(detailRecolte.DRAProduitId);

                        if (produit2 != null)
                        {
                            detail.ProduitDeriveId = produit2.ProduitDeriveId;
                        }
                        detail.Reference = (fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId).Code : string.Empty);
                        // The same expression as the condition, converted from HL when needed.
                        detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, (detailRecolte.VolDPLC - detailRecolte.VolVCI + detailRecolte.VolVCISubstitutionQual)));
                        detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                        detail.Centilisation = decimal.One;
                        detail.Volume = Convert.ToDecimal(detail.Quantite);
                        // Harvest millesime copied as is, including null.
                        detail.MillesimeId = recolteATransformer.MillesimeId;
                        detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                    }

                    //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat           MvtComptaMatSens   Produit     Ref  Qté   Cenitisation     Vol         Millesimd   TypeContenant    Lot  
                    // C8021 : Produit destiné à être envoyé en substitution qualitative (VSI)
                    //                EntrFisc         Campagne    time.Now        VSI    suspendu        Aucun      0 - VINIFICATION  CSPRO_SUB_QUAL          0 - ENTREE                                     G      Bulk 
                    if (detailRecolte.VolVSI > decimal.Zero)
                    {
                        // VSI line: volume set aside for qualitative substitution, booked in the
                        // VSI register on the harvested product.
                        detail = new MvtComptaMatDetail();
                        mouvementComptaMatARetourner.Details.Add(detail);

                        detail.Id = Guid.NewGuid();
                        detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                        detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                        detail.Dt = recolteATransformer.Dt;
                        // The VSI register is the only field that separates this line's placement
                        // from the cellar-volume line; its nature is CSPRO_SUB_QUAL.
                        detail.RegistreId = ParametreCst.Registre.VSI.GetDataValue();
                        detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                        detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                        detail.TypeMvtId = ParametreCst.MvtComptaMatType.VINIFICATION.GetDataValue();
                        detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_SUB_QUAL.GetDataValue();
                        detail.VinAlcId = new Nullable<Guid>(fournisseurDonnees.VinAlcUtiliseDuProduit(detailRecolte.ProduitId).Id);
                        detail.ProduitId = new Nullable<Guid>(detailRecolte.ProduitId);
                        detail.Reference = (fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId) != null ? fournisseurDonnees.ProduitUtilise(detailRecolte.ProduitId).Code : string.Empty);
                        detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, detailRecolte.VolVSI));
                        detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                        detail.Centilisation = decimal.One;
                        detail.Volume = Convert.ToDecimal(detail.Quantite);
                        detail.MillesimeId = recolteATransformer.MillesimeId;
                        detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                        detail.TypeConditionnementId = TypeConditionnementEnum.Vrac;
                        // Same harvest lot as the cellar-volume line; copied only when found.
                        Lot lot = fournisseurDonnees.LotUtilise(detailRecolte.LotId);

                        if (lot != null)
                        {
                            detail.NrLot = lot.NrLot;
                        }
                    }

                    // Appends this detail's VCI lines after its cellar, DRA and VSI lines, so each
                    // detail's lines stay grouped in the list.
                    CompleterMvtComptaMatDetailVCI(detailRecolte, recolteATransformer, mouvementComptaMatARetourner, fournisseurDonnees);
                }

                // Produits dérivés.
                // L (L29) : LIES
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat           MvtComptaMatSens Cd.Produit dérivé     Vol  
                //                EntrFisc         Campagne    time.Now      Cave            suspendu      Aucun        1 - SORTIE     CSPRO_DESTRUCTION           0 - ENTREE        LIES           Ref pièce          Qte         1               Vol                Millesime (recolte)  G                            
                if (recolteATransformer.TotalLies > decimal.Zero)
                {
                    // One lees line for the whole harvest, built outside the detail loop and only
                    // for a positive TotalLies.
                    detail = new MvtComptaMatDetail();
                    mouvementComptaMatARetourner.Details.Add(detail);

                    detail.Id = Guid.NewGuid();
                    detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                    detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                    detail.Dt = recolteATransformer.Dt;
                    detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                    detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    detail.TypeMvtId = ParametreCst.MvtComptaMatType.Sortie.GetDataValue();
                    detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_DESTRUCTION.GetDataValue();
                    // The derived-product id comes from a parameter constant, not from the
                    // provider, so it does not depend on the Lies product being configured, unlike
                    // the stock line.
                    detail.ProduitDeriveId = ParametreCst.ProduitDerive.Lies.GetDataValue();
                    // Derived-product lines carry the piece reference instead of a product code.
                    detail.Reference = fournisseurDonnees.PieceReference;
                    detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, recolteATransformer.TotalLies));
                    detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    detail.Centilisation = decimal.One;
                    detail.Volume = Convert.ToDecimal(detail.Quantite);
                    detail.MillesimeId = recolteATransformer.MillesimeId;
                    detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                }

                // Rebêches.
                // O (L39) : MARC
                //      EntrFisc      Campagne    Dt           Registre        DetDrt      EtatFiscaloge        TypeMvt          MvtComptaMatNat           MvtComptaMatSens Cd.Produit dérivé     Vol  
                //                EntrFisc         Campagne    time.Now      Cave            suspendu      Aucun        1 - SORTIE   CSPRO_DA_PROD_RECOL           0 - ENTREE        MARC           Ref pièce          Qte         1               Vol                Millesime (recolte)  G                            
                if (recolteATransformer.VolumeRebeches > decimal.Zero)
                {
                    // One rebêche line for the whole harvest under the MARC derived product, under
                    // the harvest DA-production nature rather than the destruction nature used for
                    // lees.
                    detail = new MvtComptaMatDetail();
                    mouvementComptaMatARetourner.Details.Add(detail);

                    detail.Id = Guid.NewGuid();
                    detail.EntrFiscId = fournisseurDonnees.EntrepotFiscal.Id;
                    detail.CampagneId = new Nullable<Guid>(fournisseurDonnees.CampagneCorrespondante.Id);
                    detail.Dt = recolteATransformer.Dt;
                    detail.RegistreId = ParametreCst.Registre.Cave.GetDataValue();
                    detail.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
                    detail.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                    detail.TypeMvtId = ParametreCst.MvtComptaMatType.Sortie.GetDataValue();
                    detail.MvtComptaMatNatureId = ParametreCst.MvtComptaMatNature.CSPRO_DA_PROD_RECOL.GetDataValue();
                    // Like lees, the id comes from a parameter constant rather than from the
                    // provider lookup.
                    detail.ProduitDeriveId = ParametreCst.ProduitDerive.MARC.GetDataValue();
                    detail.Reference = fournisseurDonnees.PieceReference;
                    detail.Quantite = Convert.ToDouble(RenseignerVolumeRecolte(recolteATransformer, recolteATransformer.VolumeRebeches));
                    detail.MvtComptaMatSensId = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    detail.Centilisation = decimal.One;
                    detail.Volume = Convert.ToDecimal(detail.Quantite);
                    detail.MillesimeId = recolteATransformer.MillesimeId;
                    detail.TypeContenantId = ParametreCst.TypeContenant.G.GetDataValue();
                }
            }

            // - Contrôle de création du mouvement.
            MvtComptaMatRules.Controler(mouvementComptaMatARetourner, fournisseurDonnees.CampagneCorrespondante, fournisseurDonnees.DicoVinAlc, fournisseurDonnees.ListeLibelleFiscal, fournisseurDonnees.DictionnaireMoisClotureDematDRM, fournisseurDonnees.EstConcerneRegistreDeCave, fournisseurDonnees.DicoStatutDeclarant, fournisseurDonnees.EntrepotFiscal, fournisseurDonnees.GetParamEntrFisc(fournisseurDonnees.EntrepotFiscal.Id), businessResult);

            // Returned whether or not the checks recorded errors; the caller must inspect
            // businessResult before using the movement.
            return mouvementComptaMatARetourner;
        }
    }
}
