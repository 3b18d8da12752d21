/*
 * Builds two parts of a Beaujolais declaration exchange from balance iterations: the
 * suspended-duty exit entries and the duty-paid product section. Each AjouterSortie* method gets
 * the iteration's accompanying document, finds or creates an entry in one list of
 * sortiesVinSuspendus keyed on that document, and adds the iteration's quantity to it.
 * AjouterVinAlcAcquittes finds or creates a duty-paid product by label. It passes movement lines
 * to AjouterMouvementVinAlcAcquittes, which groups them by packaging and sends entries to
 * AjouterMouvementEntreesVinAlcAcquittes and exits to AjouterMouvementSortiesVinAlcAcquittes.
 * Every method changes caller-owned exchange objects in place and sums quantities with +=, so
 * calling again with the same key adds to the existing entry.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using System.Globalization;
    using System.Linq;

    public static partial class DematerialisationBeaujolaisRules
    {
        /// <summary>
        /// Adds the iteration's quantity to the DAA exit entry for CRD. The key is the accompanying
        /// document's number, type and recipient excise number plus the CRD fiscality. For example,
        /// two iterations whose justificatif numbers differ only in case, with the same type,
        /// recipient and fiscality, end up in one entry holding the sum of both quantities. The
        /// returned result holds only what DonnerDocAccompagnement reported. The quantity
        /// computation gets rapportErreur directly.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieDAACRD(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            // Computed before the lookup because the fiscality is part of the match key and is
            // also stored on a newly created entry.
            string fiscaliteCRD = DematerialisationFranceLinkRules.DonnerFiscaliteCRD(iteration);
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            // Merging passes the document lookup's messages on to the caller through the returned
            // result.
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            // The number, recipient excise number and fiscality are compared ordinally and ignore
            // case. TypeJustificatif is compared with ==.
            EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd echangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd = sortiesVinSuspendus.SortieDAAEntrepositaireAgreeCRD.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase) && string.Equals(x.FiscaliteCRD, fiscaliteCRD, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd == null)
            {
                // The Specified flag is set once, when the entry is created, so it stays set even
                // if the summed quantity ends at zero.
                echangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd = new EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd
                {
                    QuantiteDAAEntrepositaireAgreeCRDSpecified = true,
                    DocumentAccompagnement = value,
                    FiscaliteCRD = fiscaliteCRD
                };
                // The entry goes into the list before its quantity is added. The += below changes
                // that same object, so the list sees the total.
                sortiesVinSuspendus.SortieDAAEntrepositaireAgreeCRD.Add(echangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd);
            }
            // Accumulates rather than assigns. A new entry starts at its default quantity, and
            // each matching iteration adds its own amount.
            echangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd.QuantiteDAAEntrepositaireAgreeCRD +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Same find-or-create-then-add pattern as the CRD variant, but writes to
        /// SortieDAAFranceSansCRD. The key has no fiscality term, so only the document's number,
        /// type and recipient decide which entry is matched.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieDAAFrance(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            // Three-field key: justificatif number and recipient excise number (case-insensitive)
            // and justificatif type (exact).
            EchangeBeaujolaisSuspSortieDaaFranceSansCrd echangeBeaujolaisSuspSortieDaaFranceSansCrd = sortiesVinSuspendus.SortieDAAFranceSansCRD.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortieDaaFranceSansCrd == null)
            {
                echangeBeaujolaisSuspSortieDaaFranceSansCrd = new EchangeBeaujolaisSuspSortieDaaFranceSansCrd
                {
                    QuantiteDAAFranceSansCRDSpecified = true,
                    DocumentAccompagnement = value
                };
                // The new entry is added before the quantity so that the accumulation below
                // updates the listed object.
                sortiesVinSuspendus.SortieDAAFranceSansCRD.Add(echangeBeaujolaisSuspSortieDaaFranceSansCrd);
            }
            // Sums the quantities of every iteration that shares this document key.
            echangeBeaujolaisSuspSortieDaaFranceSansCrd.QuantiteDAAFranceSansCRD +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Collects bottling exits in SortieEmbouteillage, one entry per accompanying-document key,
        /// and sums the quantities of the iterations that share it.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieEmbouteillage(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            // Lookup on the same three document fields as the other exit kinds, with ordinal
            // case-insensitive string comparisons.
            EchangeBeaujolaisSuspSortiesEmbouteillage echangeBeaujolaisSuspSortiesEmbouteillage = sortiesVinSuspendus.SortieEmbouteillage.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortiesEmbouteillage == null)
            {
                echangeBeaujolaisSuspSortiesEmbouteillage = new EchangeBeaujolaisSuspSortiesEmbouteillage
                {
                    QuantiteEmbouteillageSpecified = true,
                    DocumentAccompagnement = value
                };
                // Registered before accumulation, so the list holds the running total.
                sortiesVinSuspendus.SortieEmbouteillage.Add(echangeBeaujolaisSuspSortiesEmbouteillage);
            }
            echangeBeaujolaisSuspSortiesEmbouteillage.QuantiteEmbouteillage +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Collects exits into SortieTAF, whose entries are
        /// EchangeBeaujolaisSuspSortiesTravailFacon, keyed and summed the same way as the other
        /// suspended exits.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieAutreTAF(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            // Matches an existing entry by document number, type and recipient excise number.
            EchangeBeaujolaisSuspSortiesTravailFacon echangeBeaujolaisSuspSortiesTravailFacon = sortiesVinSuspendus.SortieTAF.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortiesTravailFacon == null)
            {
                echangeBeaujolaisSuspSortiesTravailFacon = new EchangeBeaujolaisSuspSortiesTravailFacon
                {
                    QuantiteTravailFaconSpecified = true,
                    DocumentAccompagnement = value
                };
                sortiesVinSuspendus.SortieTAF.Add(echangeBeaujolaisSuspSortiesTravailFacon);
            }
            // Sums into QuantiteTravailFacon. The first matching iteration starts from the new
            // entry's default.
            echangeBeaujolaisSuspSortiesTravailFacon.QuantiteTravailFacon +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Collects distillation exits into SortieDistillation, one entry per accompanying-document
        /// key, with their quantities summed.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieDistillation(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            // Same document key as the other exit kinds. A different recipient or justificatif
            // type produces a separate entry.
            EchangeBeaujolaisSuspSortiesDistillation echangeBeaujolaisSuspSortiesDistillation = sortiesVinSuspendus.SortieDistillation.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortiesDistillation == null)
            {
                echangeBeaujolaisSuspSortiesDistillation = new EchangeBeaujolaisSuspSortiesDistillation
                {
                    QuantiteDistillationSpecified = true,
                    DocumentAccompagnement = value
                };
                sortiesVinSuspendus.SortieDistillation.Add(echangeBeaujolaisSuspSortiesDistillation);
            }
            // Sums the quantities of every iteration for this document.
            echangeBeaujolaisSuspSortiesDistillation.QuantiteDistillation +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Collects exits into SortieDSAExonere with the same document key and summing as the other
        /// exits.
        /// </summary>
        private static Lanlavik.Data.BusinessResult AjouterSortieDSAEx(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            IDematerialisationManagerDataProvider fournisseurDonnees,
            bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<DocAccompagnement> docAccompagnement = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            result.Merge(docAccompagnement);
            DocAccompagnement value = docAccompagnement.Value;
            EchangeBeaujolaisSuspSortiesDsaExonere echangeBeaujolaisSuspSortiesDsaExonere = sortiesVinSuspendus.SortieDSAExonere.FirstOrDefault(x => string.Equals(x.DocumentAccompagnement.NumeroJustificatif, value.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) && x.DocumentAccompagnement.TypeJustificatif == value.TypeJustificatif && string.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, value.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisSuspSortiesDsaExonere == null)
            {
                // Unlike the other exit kinds, no Specified flag is set when this entry is
                // created. Only the document is assigned.
                echangeBeaujolaisSuspSortiesDsaExonere = new EchangeBeaujolaisSuspSortiesDsaExonere
                {
                    DocumentAccompagnement = value
                };
                sortiesVinSuspendus.SortieDSAExonere.Add(echangeBeaujolaisSuspSortiesDsaExonere);
            }
            // Accumulates into QuantiteDSAExonere for each iteration sharing the document key.
            echangeBeaujolaisSuspSortiesDsaExonere.QuantiteDSAExonere +=
                DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return result;
        }

        /// <summary>
        /// Feeds one iteration into the duty-paid section. The product is found by
        /// LibellePersonnalise equal to iteration.LibelleCIEL, ignoring case, and is created on
        /// first sight. Movement lines go to the per-packaging handling. Opening-stock lines add to
        /// StockDebutPeriode. Every iteration, whatever its nature, then updates StockFinPeriode.
        /// </summary>
        private static void AjouterVinAlcAcquittes(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolais echangeBeaujolais,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            int nbDecimalesTAV,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // Case-insensitive ordinal match, so labels differing only in case share one product.
            EchangeBeaujolaisAcqProduit echangeBeaujolaisAcqProduit = echangeBeaujolais.DroitsAcquittes.FirstOrDefault(x => string.Equals(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase));
            if (echangeBeaujolaisAcqProduit == null)
            {
                // The INAO code comes from vinAlc when vinAlc is present. Otherwise it falls back
                // to the iteration's CIEL label.
                echangeBeaujolaisAcqProduit = new EchangeBeaujolaisAcqProduit
                {
                    LibellePersonnalise = iteration.LibelleCIEL,
                    CodeINAO = vinAlc != null ? vinAlc.DematCodeINAO : iteration.LibelleCIEL,
                    VinAlc = vinAlc
                };
                // Blank is tested after trimming, so an INAO code made only of spaces counts as
                // missing and triggers the fiscal label path.
                if (StringHelperGc.IsNullOrEmptyWithTrim(echangeBeaujolaisAcqProduit.CodeINAO))
                {
                    echangeBeaujolaisAcqProduit.LibelleFiscal = vinAlc.DematLibelleFiscal;
                    // string.Contains is ordinal and case-sensitive here, so only the upper-case
                    // PREMIX sets the flag.
                    if (iteration.LibFiscal.Contains("PREMIX"))
                    {
                        echangeBeaujolaisAcqProduit.Premix = true;
                    }
                }
                // TAV is set only when the product is created, from the first iteration with a
                // degree. Later iterations with another DegreDemat do not change it.
                if (iteration.DegreDemat.HasValue)
                {
                    // The degree is formatted with nbDecimalesTAV and the result is converted to
                    // decimal. TAVSpecified marks it as present.
                    echangeBeaujolaisAcqProduit.TAV = Convert.ToDecimal(DematerialisationRules.FormaterTAV(iteration.DegreDemat.Value, nbDecimalesTAV));
                    echangeBeaujolaisAcqProduit.TAVSpecified = true;
                }
                echangeBeaujolais.DroitsAcquittes.Add(echangeBeaujolaisAcqProduit);
            }
            // object.Equals compares the boxed values and tolerates a null NatureLigne.
            if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.LigneMvt))
            {
                // Passes false for estMvtEcartArrondi, so a bulk (Vrac) movement from here is
                // reported as forbidden instead of recorded.
                AjouterMouvementVinAlcAcquittes(iteration, echangeBeaujolaisAcqProduit, vinAlc, rapportErreur, estControleParametres, false);
            }
            else if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.LigneStockDepart))
            {
                // += lets several opening-stock lines with the same label add up. E21 records that
                // this iteration fed the stock figure.
                echangeBeaujolaisAcqProduit.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                iteration.CodeBalise = CodeBaliseEnum.E21_Stock_tenu_au_cours_de_la_période;
            }
            // Runs for every iteration, including movement lines and lines of other natures, so
            // the closing stock reflects all of them.
            echangeBeaujolaisAcqProduit.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, echangeBeaujolaisAcqProduit.StockFinPeriode, vinAlc);
        }

        /// <summary>
        /// Maps the iteration's centilisation and container type to a Beaujolais packaging. If the
        /// packaging is not bulk, or the line is a rounding-gap movement, it finds or creates the
        /// packaging group and records the line as an entry or an exit. A bulk line without that
        /// flag, or a packaging that does not map, is reported in rapportErreur, and nothing is
        /// recorded.
        /// </summary>
        private static void AjouterMouvementVinAlcAcquittes(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisAcqProduit echangeBeaujolaisAcqProduit,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres,
            bool estMvtEcartArrondi)
        {
            // The type pattern matches only a non-null result, so an unmapped
            // centilisation/container pair skips this block and ends at the last error.
            if (
                DematerialisationBeaujolaisRules.DonnerCentilisationBeaujolais(iteration.Centilisation, iteration.TypeContenant) is
                Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation)
            {
                // Bulk is accepted only when estMvtEcartArrondi is true. Every other packaging is
                // accepted.
                if (centilisation != Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation.Vrac || estMvtEcartArrondi)
                {
                    // One group per packaging value within the product, found by
                    // ConditionnementProduit.
                    EchangeBeaujolaisAcqProduitCentilisation echangeBeaujolaisAcqProduitCentilisation = echangeBeaujolaisAcqProduit.CentilisationProduitAcquittes.FirstOrDefault(x => x.ConditionnementProduit == centilisation);
                    if (echangeBeaujolaisAcqProduitCentilisation == null)
                    {
                        echangeBeaujolaisAcqProduitCentilisation = new EchangeBeaujolaisAcqProduitCentilisation
                        {
                            ConditionnementProduit = centilisation
                        };
                        echangeBeaujolaisAcqProduit.CentilisationProduitAcquittes.Add(echangeBeaujolaisAcqProduitCentilisation);
                    }
                    // If the iteration is neither an entry nor an exit, the group is still created
                    // and post-processing still runs, but nothing is added.
                    if (DematerialisationRules.EstEntree(iteration))
                    {
                        // Entries and exits containers are created lazily, the first time the
                        // group needs them.
                        if (echangeBeaujolaisAcqProduitCentilisation.EntreesVinAcquittes == null)
                        {
                            echangeBeaujolaisAcqProduitCentilisation.EntreesVinAcquittes = new EchangeBeaujolaisAcqEntrees();
                        }
                        AjouterMouvementEntreesVinAlcAcquittes(iteration, echangeBeaujolaisAcqProduitCentilisation.EntreesVinAcquittes, centilisation, vinAlc, rapportErreur, estControleParametres);
                    }
                    else if (DematerialisationRules.EstSortie(iteration))
                    {
                        if (echangeBeaujolaisAcqProduitCentilisation.SortiesVinAcquittes == null)
                        {
                            echangeBeaujolaisAcqProduitCentilisation.SortiesVinAcquittes = new EchangeBeaujolaisAcqSorties();
                        }
                        AjouterMouvementSortiesVinAlcAcquittes(iteration, echangeBeaujolaisAcqProduitCentilisation.SortiesVinAcquittes, centilisation, vinAlc, rapportErreur, estControleParametres);
                    }
                    // Runs after the entry or exit handler, which may have set
                    // iteration.CodeBalise, and works on this group's DicBalisesIterationsBALAN.
                    DematerialisationRules.TraitementsPostAjoutsMouvements(echangeBeaujolaisAcqProduitCentilisation.DicBalisesIterationsBALAN, iteration, rapportErreur, estControleParametres);
                    // Returning here keeps a recorded movement from also reaching the error report
                    // below.
                    return;
                }
                // Reaching this point means bulk without the rounding-gap flag, so the movement is
                // rejected with a dedicated message.
                if (centilisation == Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation.Vrac)
                {
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementAcquitteVracInterdit"), true);
                    return;
                }
            }
            // Reached only when no Beaujolais packaging matched. The centilisation is printed in
            // the current UI culture with at most three decimals: 0.7500 becomes 0.75 and 0.12345
            // becomes 0.123.
            DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.CondtionnementNonReferencee", string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation), iteration.TypeConditionnement), true);
        }

        /// <summary>
        /// Files a duty-paid entry under the first nature that matches, in this order: customs
        /// inventory, purchase, then reintegration, return from work on commission, or apposition.
        /// An iteration matching several is handled only by the first. Each branch adds the
        /// quantity and sets CodeBalise. An unmatched nature adds nothing.
        /// </summary>
        private static void AjouterMouvementEntreesVinAlcAcquittes(
            Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN iteration,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.EchangeBeaujolaisAcqEntrees entreesVinAcquittes,
            Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais.Centilisation centilisation,
            Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc,
            RapportErreurDematerialisation rapportErreur,
            bool estControleParametres)
        {
            // Inventory corrections come first, so an inventory line that also satisfies a later
            // test is still filed as a correction.
            if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                // Created once per entries container, with its Specified flag, and reused for
                // later inventory lines.
                if (entreesVinAcquittes.CorrectionInventaireAcquittes == null)
                {
                    entreesVinAcquittes.CorrectionInventaireAcquittes = new CorrectionInventaire
                    {
                        QuantiteCorrectionSpecified = true
                    };
                }
                entreesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection += DematerialisationBeaujolaisRules.DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                // Observations are combined through CompleterObservations rather than replaced by
                // the latest iteration's text.
                entreesVinAcquittes.CorrectionInventaireAcquittes.Observations = DematerialisationRules.CompleterObservations(entreesVinAcquittes.CorrectionInventaireAcquittes.Observations, iteration.Observations);
                iteration.CodeBalise = CodeBaliseEnum.E24_Correction_d_inventaire;
            }
            else if (MvtComptaMatNatureRules.EstAchat(iteration))
            {
                // Purchase quantities accumulate. The Specified flag is set on each purchase,
                // which has the same effect as setting it once.
                entreesVinAcquittes.AchatVinCRDAcquittes += DematerialisationBeaujolaisRules.DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                entreesVinAcquittes.AchatVinCRDAcquittesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.E16_Achat_de_vin_avec_CRD;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration) || MvtComptaMatRules.EstRetourTravailAFacon(iteration.NatureMvt) || MvtComptaMatNatureRules.EstApposition(iteration))
            {
                // Only the first return entry is ever used, so reintegrations, returns from work
                // on commission and appositions all add to a single entry.
                EchangeBeaujolaisAcqEntreesRetour echangeBeaujolaisAcqEntreesRetour = entreesVinAcquittes.EntreesRetourVinAcquittes.FirstOrDefault();
                if (echangeBeaujolaisAcqEntreesRetour == null)
                {
                    echangeBeaujolaisAcqEntreesRetour = new EchangeBeaujolaisAcqEntreesRetour
                    {
                        QuantiteRetourAcquitteSpecified = true
                    };
                    entreesVinAcquittes.EntreesRetourVinAcquittes.Add(echangeBeaujolaisAcqEntreesRetour);
                }
                // Adds this iteration's quantity to the shared return entry, then combines its
                // observations the same way as for inventory corrections.
                echangeBeaujolaisAcqEntreesRetour.QuantiteRetourAcquitte += DematerialisationBeaujolaisRules.DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                echangeBeaujolaisAcqEntreesRetour.Observations = DematerialisationRules.CompleterObservations(echangeBeaujolaisAcqEntreesRetour.Observations, iteration.Observations);
                iteration.CodeBalise = CodeBaliseEnum.E22_Entrées_de_produits_en_retour_d_opération_hors_production;
            }
            else
            {
                // Resets the tag to the enum's default value so that an unhandled nature does not
                // keep a tag from earlier processing.
                iteration.CodeBalise = default(CodeBaliseEnum);
            }
        }
    }
}
