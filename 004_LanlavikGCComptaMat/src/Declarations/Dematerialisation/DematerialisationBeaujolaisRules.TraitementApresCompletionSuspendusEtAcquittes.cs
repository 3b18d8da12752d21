/*
 * For each product of a Beaujolais declaration exchange, this computes the end stock implied by
 * its start stock and its entry and exit movements, with one branch for suspended-duty products
 * and a parallel one for duty-paid products. Each branch rewrites every movement quantity and both
 * stocks in place through FormaterVolumes with the volume decimal count. It passes the
 * movement-derived balance and the declared end stock to GenererMvtEcartArrondis and collects the
 * balance iterations that come back. It then consolidates inventory movements and checks the
 * stocks through ControlerStock. The entry and exit helpers each return a positive total that the
 * caller adds or subtracts, and the empty-declaration and negative-stock flags come back through
 * out parameters.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.CommonEntities.AbstractEntities;
using Lanlavik.GC.ComptaMat.Declarations.Balance;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
using Lanlavik.GC.ComptaMat.Entities.License.DAA;
using Lanlavik.GC.ComptaMat.Entities.License.Declarations;
using Lanlavik.GC.ComptaMat.Entities.Life;
using Lanlavik.GC.ComptaMat.Entities.Parametre;
using Lanlavik.GC.ComptaMat.Entities.Parametre.EntreesSortiesBalises;
using Lanlavik.GC.ComptaMat.Entities.Users;
using Lanlavik.GC.ComptaMat.Entities.WebServices;
using Lanlavik.GC.ComptaMat.Exploitations;
using Lanlavik.GC.ComptaMat.LifeResources;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Stocks;
using Lanlavik.GC.ComptaMat.Stocks.Inventaire;
using Lanlavik.GC.ComptaMat.Stocks.Reintegre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBeaujolaisRules
    {
        #region Suspendus

        #region TraitementApresCompletionSuspendus

        /// <summary>
        /// Effectue les différents traitement après la complétions des objets spécifiques au suspendus.
        /// -> détécte et controle la présence des balises D, E, A, C et V
        /// -> calcul le volume centilisé via les balises E S A C
        /// -> génére l'écart arrondis
        /// -> consolide les mouvements d'inventaire
        /// -> arrondie les stocks de début et de fin au nombre de décimales du volume
        /// -> controle que le stock final est positif ou nul
        /// -> verifie si la DRM est un neant ou pas
        /// </summary>
        private static BusinessResult<List<DRMBalanceIterationBALAN>> TraitementApresCompletionSuspendus(List<EchangeBeaujolaisSuspProduit> listeEchangeBeaujolaisSuspProduit,
                                                                                                         int nbDecimalesVolume, DateTime dtFinDeclaration,
                                                                                                         RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                                                         bool estControleParametres,
                                                                                                         ParametreCst.StatutDeclarantEnum statutDeclarant,
                                                                                                         out bool declarationNeant,
                                                                                                         out bool existeStockNegatif)
        {
            // The result starts as a wrapper around an empty list, so Merge and Add below always
            // have a target. With an empty product list the method returns it unchanged, with
            // declarationNeant true and existeStockNegatif false.
            BusinessResult<List<DRMBalanceIterationBALAN>> listeMvtIterations = new BusinessResult<List<DRMBalanceIterationBALAN>>
            {
                Value = new List<DRMBalanceIterationBALAN>()
            };
            // Starts at true and is only ever cleared, never set back. Any centilisation that
            // carries an entries or exits object, even one whose quantities are all zero, makes
            // the declaration non-empty. So does any product with a non-zero start or end stock
            // after formatting.
            declarationNeant = true;
            // Accumulates across all products: one failing ControlerStock call is enough to leave
            // it true for the whole list, even if later products pass.
            existeStockNegatif = false;
            // Running balance for the current product. It starts from the formatted start stock,
            // then every entry total is added and every exit total subtracted, giving the end
            // stock that the movements imply.
            decimal volumeStockDebut;
            // Holds the declared end stock of the current product, reassigned for each product
            // before any of its movements are applied.
            decimal volumeReel;
            // Products are processed independently: each one resets both locals, and only the two
            // out flags and the result list carry over from one product to the next.
            foreach (EchangeBeaujolaisSuspProduit echangeBeaujolaisSuspProduit in listeEchangeBeaujolaisSuspProduit)
            {
                // Captured before the product's end stock is formatted further down, so
                // GenererMvtEcartArrondis receives the declared value as it arrived on the
                // exchange object.
                volumeReel = echangeBeaujolaisSuspProduit.StockFinPeriode;
                // The formatted value goes only into the local here; the product's own
                // StockDebutPeriode keeps its original value until it is formatted again after
                // consolidation.
                volumeStockDebut = DematerialisationRules.FormaterVolumes(echangeBeaujolaisSuspProduit.StockDebutPeriode, nbDecimalesVolume);
                // Each packaging line (centilisation) of the product contributes its own entries
                // and exits to the same balance. The collection must be non-null; an empty one
                // leaves the balance equal to the start stock.
                foreach (EchangeBeaujolaisSuspProduitCentilisation echangeBeaujolaisSuspProduitCentilisation in echangeBeaujolaisSuspProduit.CentilisationProduitSuspendus)
                {
                    // Entries and exits are optional on each centilisation. The helpers
                    // dereference these objects without checking, so this null test is their
                    // precondition.
                    if (echangeBeaujolaisSuspProduitCentilisation.EntreesVinSuspendus != null)
                    {
                        // The helper returns the summed volume of every entry tag and, as a side
                        // effect, writes the formatted quantities back into the entries object.
                        volumeStockDebut += CalculerVolumeEntreesSuspendusViaBalises(echangeBeaujolaisSuspProduitCentilisation, nbDecimalesVolume);
                        // Cleared as soon as the object exists, before and regardless of whether
                        // its quantities sum to zero.
                        declarationNeant = false;
                    }
                    if (echangeBeaujolaisSuspProduitCentilisation.SortiesVinSuspendus != null)
                    {
                        // The exits helper returns a positive total, so the sign is applied here.
                        // An inventory correction declared on the exits side therefore lowers the
                        // balance, while the same correction on the entries side raises it.
                        volumeStockDebut -= CalculerVolumeSortiesSuspendusViaBalises(echangeBeaujolaisSuspProduitCentilisation, nbDecimalesVolume);
                        declarationNeant = false;
                    }
                    // Runs for every centilisation whether or not it has movements. Any problems
                    // go into rapportErreur, and estControleParametres is passed straight through.
                    DematerialisationRules.ControlerDictionnaireBalisesIterations(echangeBeaujolaisSuspProduitCentilisation.DicBalisesIterationsBALAN, rapportErreur, estControleParametres);
                }
                // The acquitted-product argument is null, which selects the suspended product.
                // Example: a start stock of 100, entries of 20 and exits of 30 leave 90 in
                // volumeStockDebut, while volumeReel holds a declared 89.5. Those two values are
                // the pair handed over.
                BusinessResult<DRMBalanceIterationBALAN> retourEcartArrondis = GenererMvtEcartArrondis(nbDecimalesVolume, echangeBeaujolaisSuspProduit, null, volumeReel,
                                                                                                       volumeStockDebut, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant);
                // Merge is called even when the call failed, so its status and messages carry into
                // the returned result. Processing still continues with the next product.
                listeMvtIterations.Merge(retourEcartArrondis);
                // A failed call, or one with no value, adds no iteration. The list can therefore
                // hold fewer entries than there are products.
                if (retourEcartArrondis.IsSuccess && retourEcartArrondis.Value != null)
                {
                    listeMvtIterations.Value.Add(retourEcartArrondis.Value);
                }
                // Runs after the rounding-gap movement has been generated from the balance, so
                // nothing it changes on the product feeds back into that computation.
                ConsoliderMouvementInventaireSuspendus(echangeBeaujolaisSuspProduit);
                // Both stocks are now formatted on the product itself. The end stock was left raw
                // until this point, and the start stock had so far been formatted only into the
                // local.
                echangeBeaujolaisSuspProduit.StockDebutPeriode = DematerialisationRules.FormaterVolumes(echangeBeaujolaisSuspProduit.StockDebutPeriode, nbDecimalesVolume);
                echangeBeaujolaisSuspProduit.StockFinPeriode = DematerialisationRules.FormaterVolumes(echangeBeaujolaisSuspProduit.StockFinPeriode, nbDecimalesVolume);
                // The final argument inverts estControleParametres. A false return marks a
                // negative stock but neither stops the loop nor changes the returned result.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, echangeBeaujolaisSuspProduit.StockDebutPeriode, echangeBeaujolaisSuspProduit.StockFinPeriode,
                                                           echangeBeaujolaisSuspProduit.LibellePersonnalise, !estControleParametres))
                {
                    // Only ever set to true; a later product that passes the check does not undo
                    // it.
                    existeStockNegatif = true;
                }
                // A product with no movements but a non-zero stock still makes the declaration
                // non-empty. The test uses the values just formatted above.
                if (echangeBeaujolaisSuspProduit.StockDebutPeriode != 0 || echangeBeaujolaisSuspProduit.StockFinPeriode != 0)
                {
                    declarationNeant = false;
                }
            }
            // Returned even when some GenererMvtEcartArrondis calls failed, so callers must read
            // the merged status as well as the list.
            return listeMvtIterations;
        }

        #region Calcul du volume via les balises

        /// <summary>
        /// Calcul du volume des entrées sous susdendu via les balise C, E, V et A
        /// </summary>
        private static decimal CalculerVolumeEntreesSuspendusViaBalises(EchangeBeaujolaisSuspProduitCentilisation produitCentilisation, int nbDecimalesVolume)
        {
            // Running total of entry volumes for this one centilisation, starting at zero and
            // always returned as a sum of added terms.
            decimal retour = default(decimal);

            #region Formatage des volumes

            // Every scalar entry field is rewritten in place through FormaterVolumes with
            // nbDecimalesVolume before any of them is summed. The total and the values left on the
            // exchange object therefore come from the same formatted quantities.
            produitCentilisation.EntreesVinSuspendus.ChangementAppellation =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.ChangementAppellation, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.DeclarationRecolte =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.DeclarationRecolte, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.DeclarationStock =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.DeclarationStock, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.Declassement =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.Declassement, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.EntreesDRA =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.EntreesDRA, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.EntreesLies =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.EntreesLies, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.Reintegration =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.Reintegration, nbDecimalesVolume);
            // The object must be non-null here; the caller's null check guarantees it, and every
            // field is formatted whether or not the tag was present.
            produitCentilisation.EntreesVinSuspendus.Achat = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.Achat, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.Renoncement = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.Renoncement, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.Repli = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.Repli, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.TransfertProduit =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.TransfertProduit, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.TransformationEffervescent =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.TransformationEffervescent, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.EntreeManipulation =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.EntreeManipulation, nbDecimalesVolume);
            produitCentilisation.EntreesVinSuspendus.EntreeSV12 = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.EntreeSV12, nbDecimalesVolume);

            #endregion

            #region Eléments non multiples

            // Each quantity is converted by DonnerVolume using the packaging of this
            // centilisation, and the results are summed. All fourteen single-valued fields are
            // included, zeros as well.
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.ChangementAppellation, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.DeclarationRecolte, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.DeclarationStock, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.Declassement, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.EntreesDRA, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.EntreesLies, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.Reintegration, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.Achat, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.Renoncement, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.Repli, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.TransfertProduit, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.TransformationEffervescent, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.EntreeManipulation, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.EntreeSV12, produitCentilisation.ConditionnementProduit);
            // The inventory correction and the activity resumption are optional objects. When
            // absent they add nothing; when present their quantity is formatted in place and
            // counted like the other fields.
            if (produitCentilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus != null)
            {
                // Formatted before being summed so the correction that stays on the object matches
                // the one counted in the balance.
                produitCentilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, produitCentilisation.ConditionnementProduit);
            }
            if (produitCentilisation.EntreesVinSuspendus.RepriseActivite != null)
            {
                produitCentilisation.EntreesVinSuspendus.RepriseActivite.QuantiteRepriseActivite = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinSuspendus.RepriseActivite.QuantiteRepriseActivite, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.EntreesVinSuspendus.RepriseActivite.QuantiteRepriseActivite, produitCentilisation.ConditionnementProduit);
            }

            #endregion

            #region Elements multiples

            // Repeatable tags follow, one loop per kind of return: replacement, distillation,
            // bottling, relogement and contract-work. Each collection is iterated without a null
            // check, so it must exist; an empty one adds nothing.
            foreach (EchangeBeaujolaisSuspEntreesReplacementSuspension elem in produitCentilisation.EntreesVinSuspendus.EntreeReplacementSuspension)
            {
                // Each element's quantity is formatted in place, then converted with the same
                // packaging and added.
                elem.QuantiteEntreeReplacement = DematerialisationRules.FormaterVolumes(elem.QuantiteEntreeReplacement, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteEntreeReplacement, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspEntreesDistillation elem in produitCentilisation.EntreesVinSuspendus.RetourDistillation)
            {
                elem.QuantiteDistillation = DematerialisationRules.FormaterVolumes(elem.QuantiteDistillation, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDistillation, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspEntreesEmbouteillage elem in produitCentilisation.EntreesVinSuspendus.RetourEmbouteillage)
            {
                elem.QuantiteEmbouteillage = DematerialisationRules.FormaterVolumes(elem.QuantiteEmbouteillage, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteEmbouteillage, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspEntreesRelogement elem in produitCentilisation.EntreesVinSuspendus.RetourRelogement)
            {
                elem.QuantiteRelogement = DematerialisationRules.FormaterVolumes(elem.QuantiteRelogement, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteRelogement, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspEntreesTravailFacon elem in produitCentilisation.EntreesVinSuspendus.RetourTAF)
            {
                elem.QuantiteTravailFacon = DematerialisationRules.FormaterVolumes(elem.QuantiteTravailFacon, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteTravailFacon, produitCentilisation.ConditionnementProduit);
            }

            #endregion

            // Returned as a positive total that the caller adds to the product's running balance.
            return retour;
        }

        /// <summary>
        /// Calcul du volume des sorties sous suspendu via les balise C, E, V et S
        /// </summary>
        private static decimal CalculerVolumeSortiesSuspendusViaBalises(EchangeBeaujolaisSuspProduitCentilisation produitCentilisation, int nbDecimalesVolume)
        {
            // Running total of exit volumes for the centilisation. It is returned positive and
            // subtracted by the caller.
            decimal retour = default(decimal);

            #region Formatage des volumes

            // As for entries, all twelve scalar exit fields are formatted in place before any
            // summing, so the returned total reflects the formatted values.
            produitCentilisation.SortiesVinSuspendus.ChangementAppellation =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.ChangementAppellation, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.Declassement = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.Declassement, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.Renoncement = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.Renoncement, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.Repli = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.Repli, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.SortieConsommationDegustation =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieConsommationDegustation, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.SortieDRA = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieDRA, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.SortieFinActivite =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieFinActivite, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.TransfertProduit =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.TransfertProduit, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.TransformationEffervescent =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.TransformationEffervescent, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.PertesLies = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.PertesLies, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.SortieManipulation =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieManipulation, nbDecimalesVolume);
            produitCentilisation.SortiesVinSuspendus.SortieOuillage =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieOuillage, nbDecimalesVolume);

            #endregion

            #region Eléments non multiples

            // Each exit quantity is converted through DonnerVolume with the centilisation's
            // packaging. Zero-valued fields are summed too, adding nothing.
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.ChangementAppellation, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.Declassement, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.Renoncement, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.Repli, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieConsommationDegustation, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieDRA, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieFinActivite, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.TransfertProduit, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.TransformationEffervescent, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.PertesLies, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieManipulation, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieOuillage, produitCentilisation.ConditionnementProduit);
            // The inventory correction and the taxable shortfall are optional single objects. Each
            // adds its formatted quantity only when the object exists.
            if (produitCentilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus != null)
            {
                produitCentilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection =
                        DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, produitCentilisation.ConditionnementProduit);
            }
            if (produitCentilisation.SortiesVinSuspendus.SortieManquantsTaxables != null)
            {
                produitCentilisation.SortiesVinSuspendus.SortieManquantsTaxables.QuantiteManquantTaxable =
                        DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinSuspendus.SortieManquantsTaxables.QuantiteManquantTaxable, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.SortiesVinSuspendus.SortieManquantsTaxables.QuantiteManquantTaxable, produitCentilisation.ConditionnementProduit);
            }

            #endregion

            #region Eléments multiples

            // Repeatable exit tags follow, one loop per document kind. Every collection is
            // iterated without a null check, so each must be non-null, and each element's quantity
            // is formatted in place before being added.
            foreach (EchangeBeaujolaisSuspSortiesCrd elem in produitCentilisation.SortiesVinSuspendus.SortieCRD)
            {
                elem.QuantiteSortieCRD = DematerialisationRules.FormaterVolumes(elem.QuantiteSortieCRD, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteSortieCRD, produitCentilisation.ConditionnementProduit);
            }
            // Contract, bonded-warehouse, export, domestic, distillation, exempt, invoice,
            // bottling, relogement and contract-work exits are all summed into the same positive
            // total, with no distinction between them.
            foreach (EchangeBeaujolaisSuspSortiesDaaAvecContrat elem in produitCentilisation.SortiesVinSuspendus.SortieDAAAvecContrat)
            {
                elem.QuantiteDAAAvecContrat = DematerialisationRules.FormaterVolumes(elem.QuantiteDAAAvecContrat, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDAAAvecContrat, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd elem in produitCentilisation.SortiesVinSuspendus.SortieDAAEntrepositaireAgreeCRD)
            {
                elem.QuantiteDAAEntrepositaireAgreeCRD = DematerialisationRules.FormaterVolumes(elem.QuantiteDAAEntrepositaireAgreeCRD, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDAAEntrepositaireAgreeCRD, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortieDaaExport elem in produitCentilisation.SortiesVinSuspendus.SortieDAAExport)
            {
                elem.QuantiteDAAExport = DematerialisationRules.FormaterVolumes(elem.QuantiteDAAExport, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDAAExport, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortieDaaFranceSansCrd elem in produitCentilisation.SortiesVinSuspendus.SortieDAAFranceSansCRD)
            {
                elem.QuantiteDAAFranceSansCRD = DematerialisationRules.FormaterVolumes(elem.QuantiteDAAFranceSansCRD, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDAAFranceSansCRD, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortiesDistillation elem in produitCentilisation.SortiesVinSuspendus.SortieDistillation)
            {
                elem.QuantiteDistillation = DematerialisationRules.FormaterVolumes(elem.QuantiteDistillation, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDistillation, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortiesDsaExonere elem in produitCentilisation.SortiesVinSuspendus.SortieDSAExonere)
            {
                elem.QuantiteDSAExonere = DematerialisationRules.FormaterVolumes(elem.QuantiteDSAExonere, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDSAExonere, produitCentilisation.ConditionnementProduit);
            }

            foreach (EchangeBeaujolaisSuspSortiesDsaFactureVrac elem in produitCentilisation.SortiesVinSuspendus.SortieDSAFactureVrac)
            {
                elem.QuantiteDSAFactureVrac = DematerialisationRules.FormaterVolumes(elem.QuantiteDSAFactureVrac, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteDSAFactureVrac, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortiesEmbouteillage elem in produitCentilisation.SortiesVinSuspendus.SortieEmbouteillage)
            {
                elem.QuantiteEmbouteillage = DematerialisationRules.FormaterVolumes(elem.QuantiteEmbouteillage, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteEmbouteillage, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortiesRelogement elem in produitCentilisation.SortiesVinSuspendus.SortieRelogement)
            {
                elem.QuantiteRelogement = DematerialisationRules.FormaterVolumes(elem.QuantiteRelogement, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteRelogement, produitCentilisation.ConditionnementProduit);
            }
            foreach (EchangeBeaujolaisSuspSortiesTravailFacon elem in produitCentilisation.SortiesVinSuspendus.SortieTAF)
            {
                elem.QuantiteTravailFacon = DematerialisationRules.FormaterVolumes(elem.QuantiteTravailFacon, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteTravailFacon, produitCentilisation.ConditionnementProduit);
            }

            #endregion

            // Positive total of every exit for this centilisation, subtracted by the caller from
            // the running balance.
            return retour;
        }

        #endregion

        #endregion

        #endregion

        #region Acquittes

        #region TraitementApresCompletionAcquittes

        /// <summary>
        /// Effectue les différents traitement après la complétions des objets spécifiques au acquittes.
        /// -> détécte et controle la présence des balises D, E, S et C
        /// -> calcul le volume centilisé via les balises E S et C
        /// -> génére l'écart arrondis
        /// -> consolide les mouvements d'inventaire
        /// -> arrondie les stocks de début et de fin au nombre de décimales du volume
        /// -> controle que le stock final est positif ou nul
        /// -> verifie si la DRM est un neant ou pas
        /// </summary>
        private static BusinessResult<List<DRMBalanceIterationBALAN>> TraitementApresCompletionAcquittes(List<EchangeBeaujolaisAcqProduit> listeEchangeBeaujolaisAcqProduit,
                                                                                                         int nbDecimalesVolume, DateTime dtFinDeclaration,
                                                                                                         RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees,
                                                                                                         bool estControleParametres,
                                                                                                         ParametreCst.StatutDeclarantEnum statutDeclarant,
                                                                                                         out bool declarationNeant,
                                                                                                         out bool existeStockNegatif)
        {
            // Mirrors the suspended branch step for step. Only the exchange types, the helpers
            // called and the argument slot used for GenererMvtEcartArrondis differ.
            BusinessResult<List<DRMBalanceIterationBALAN>> listeMvtIterations = new BusinessResult<List<DRMBalanceIterationBALAN>>
            {
                Value = new List<DRMBalanceIterationBALAN>()
            };
            // Same rule as the suspended branch: cleared by any entries or exits object or by a
            // non-zero formatted stock, and never reset.
            declarationNeant = true;
            existeStockNegatif = false;
            decimal volumeStockDebut;
            decimal volumeReel;
            // Each duty-paid product is handled independently; only the flags and the result list
            // carry across iterations.
            foreach (EchangeBeaujolaisAcqProduit echangeBeaujolaisAcqProduit in listeEchangeBeaujolaisAcqProduit)
            {
                // Raw declared end stock, captured before the product's end stock is formatted
                // further down.
                volumeReel = echangeBeaujolaisAcqProduit.StockFinPeriode;
                // Start of the computed balance for this product, formatted into the local before
                // any movements are applied.
                volumeStockDebut = DematerialisationRules.FormaterVolumes(echangeBeaujolaisAcqProduit.StockDebutPeriode, nbDecimalesVolume);
                // Duty-paid centilisations of the product. The collection must be non-null, and an
                // empty one leaves the balance at the start stock.
                foreach (EchangeBeaujolaisAcqProduitCentilisation echangeBeaujolaisAcqProduitCentilisation in echangeBeaujolaisAcqProduit.CentilisationProduitAcquittes)
                {
                    // The helpers dereference these objects directly, so this null test is
                    // required before each call.
                    if (echangeBeaujolaisAcqProduitCentilisation.EntreesVinAcquittes != null)
                    {
                        volumeStockDebut += CalculerVolumeEntreesAcquittesViaBalises(echangeBeaujolaisAcqProduitCentilisation, nbDecimalesVolume);
                        // The presence of the object alone clears the flag, even when every
                        // quantity in it is zero.
                        declarationNeant = false;
                    }
                    if (echangeBeaujolaisAcqProduitCentilisation.SortiesVinAcquittes != null)
                    {
                        // The exit total is subtracted here, so a correction on the exits side
                        // decreases the balance.
                        volumeStockDebut -= CalculerVolumeSortiesAcquittesViaBalises(echangeBeaujolaisAcqProduitCentilisation, nbDecimalesVolume);
                        declarationNeant = false;
                    }
                    // Checked for every centilisation, whether or not it has movements.
                    DematerialisationRules.ControlerDictionnaireBalisesIterations(echangeBeaujolaisAcqProduitCentilisation.DicBalisesIterationsBALAN, rapportErreur, estControleParametres);
                }
                // The suspended slot is null here, and the duty-paid product goes in the third
                // argument. The computed balance and the raw declared end stock are passed just as
                // in the suspended branch.
                BusinessResult<DRMBalanceIterationBALAN> retourEcartArrondis = GenererMvtEcartArrondis(nbDecimalesVolume, null, echangeBeaujolaisAcqProduit, volumeReel,
                                                                                                       volumeStockDebut, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant);
                // Errors are merged without stopping the loop. An iteration is appended only when
                // the call succeeded and returned a value.
                listeMvtIterations.Merge(retourEcartArrondis);
                if (retourEcartArrondis.IsSuccess && retourEcartArrondis.Value != null)
                {
                    listeMvtIterations.Value.Add(retourEcartArrondis.Value);
                }
                // Consolidation runs after the gap computation and before the stocks are
                // formatted, in the same order as the suspended branch.
                ConsoliderMouvementInventaireAcquittes(echangeBeaujolaisAcqProduit);
                // Formats both stocks on the product itself; the ControlerStock call and the
                // empty-declaration test below use these formatted values.
                echangeBeaujolaisAcqProduit.StockDebutPeriode = DematerialisationRules.FormaterVolumes(echangeBeaujolaisAcqProduit.StockDebutPeriode, nbDecimalesVolume);
                echangeBeaujolaisAcqProduit.StockFinPeriode = DematerialisationRules.FormaterVolumes(echangeBeaujolaisAcqProduit.StockFinPeriode, nbDecimalesVolume);
                // A false return sets the negative-stock flag, but processing carries on with the
                // remaining products.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, echangeBeaujolaisAcqProduit.StockDebutPeriode, echangeBeaujolaisAcqProduit.StockFinPeriode,
                                                           echangeBeaujolaisAcqProduit.LibellePersonnalise, !estControleParametres))
                {
                    existeStockNegatif = true;
                }
                // A non-zero formatted stock alone is enough to make the declaration non-empty.
                if (echangeBeaujolaisAcqProduit.StockDebutPeriode != 0 || echangeBeaujolaisAcqProduit.StockFinPeriode != 0)
                {
                    declarationNeant = false;
                }
            }
            return listeMvtIterations;
        }

        #region Calcul du volume via les balises

        /// <summary>
        /// Calcul du volume des entrées sous acquittes via les balise C, E et S
        /// </summary>
        private static decimal CalculerVolumeEntreesAcquittesViaBalises(EchangeBeaujolaisAcqProduitCentilisation produitCentilisation, int nbDecimalesVolume)
        {
            // Duty-paid entries have only two scalar fields, the stock declaration and the CRD
            // purchase, plus an optional correction and a list of returns.
            decimal retour = default(decimal);

            // Formatted in place before summing, so the total matches what stays on the exchange
            // object.
            produitCentilisation.EntreesVinAcquittes.DeclarationStockAcquittes =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinAcquittes.DeclarationStockAcquittes, nbDecimalesVolume);
            produitCentilisation.EntreesVinAcquittes.AchatVinCRDAcquittes = DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinAcquittes.AchatVinCRDAcquittes, nbDecimalesVolume);

            // Each quantity is converted through DonnerVolume with the centilisation's packaging
            // and added, zeros included.
            retour += DonnerVolume(produitCentilisation.EntreesVinAcquittes.DeclarationStockAcquittes, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.EntreesVinAcquittes.AchatVinCRDAcquittes, produitCentilisation.ConditionnementProduit);
            // Optional correction object: when absent nothing is added, and when present its
            // quantity is formatted first.
            if (produitCentilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes != null)
            {
                produitCentilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection =
                        DematerialisationRules.FormaterVolumes(produitCentilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection, produitCentilisation.ConditionnementProduit);
            }
            // The returns list must be non-null. Each return is formatted in place and added; an
            // empty list contributes nothing.
            foreach (EchangeBeaujolaisAcqEntreesRetour elem in produitCentilisation.EntreesVinAcquittes.EntreesRetourVinAcquittes)
            {
                elem.QuantiteRetourAcquitte = DematerialisationRules.FormaterVolumes(elem.QuantiteRetourAcquitte, nbDecimalesVolume);
                retour += DonnerVolume(elem.QuantiteRetourAcquitte, produitCentilisation.ConditionnementProduit);
            }

            // Positive total that the caller adds to the product's balance.
            return retour;
        }

        /// <summary>
        /// Calcul du volume des sorties sous acquittes via les balise C, E et S
        /// </summary>
        private static decimal CalculerVolumeSortiesAcquittesViaBalises(EchangeBeaujolaisAcqProduitCentilisation produitCentilisation, int nbDecimalesVolume)
        {
            // Duty-paid exits consist of three scalar fields and an optional correction, with no
            // repeatable tags.
            decimal retour = default(decimal);

            // All three scalar exit fields are formatted in place before any summing.
            produitCentilisation.SortiesVinAcquittes.SortieCRDAcquittes = DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinAcquittes.SortieCRDAcquittes, nbDecimalesVolume);
            produitCentilisation.SortiesVinAcquittes.SortieConsommationAcquittes =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinAcquittes.SortieConsommationAcquittes, nbDecimalesVolume);
            produitCentilisation.SortiesVinAcquittes.SortieReplacementSuspension =
                    DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinAcquittes.SortieReplacementSuspension, nbDecimalesVolume);

            // Each quantity is converted with the centilisation's packaging and summed. The total
            // is returned positive and subtracted by the caller.
            retour += DonnerVolume(produitCentilisation.SortiesVinAcquittes.SortieCRDAcquittes, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinAcquittes.SortieConsommationAcquittes, produitCentilisation.ConditionnementProduit);
            retour += DonnerVolume(produitCentilisation.SortiesVinAcquittes.SortieReplacementSuspension, produitCentilisation.ConditionnementProduit);
            // Optional correction: its formatted quantity is counted only when the object exists.
            if (produitCentilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes != null)
            {
                produitCentilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection =
                        DematerialisationRules.FormaterVolumes(produitCentilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection, nbDecimalesVolume);
                retour += DonnerVolume(produitCentilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection, produitCentilisation.ConditionnementProduit);
            }

            return retour;
        }

        #endregion

        #endregion

        #endregion
    }
}
