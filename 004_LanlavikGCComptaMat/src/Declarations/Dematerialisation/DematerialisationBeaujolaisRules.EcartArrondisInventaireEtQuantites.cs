/*
 * Beaujolais-specific helpers for a dematerialised declaration. They net inventory corrections and
 * capsule surpluses and shortages, check capsule stocks, and add a rounding-gap movement when the
 * formatted real end stock differs from the stock rebuilt from movement lines. They also convert
 * packaging sizes and quantities into volumes. The consolidation methods rewrite the exchange
 * objects in place, so code that reads those movements afterwards sees only the netted values;
 * TraitementApresCompletionCapsules calls ConsoliderMouvementInventaireCapsules on each capsule
 * before checking it. Accompanying documents are built by DonnerDocAccompagnement, which takes its
 * number from DonnerRefTitre and may look it up through the data provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;

using LigneBalise = Lanlavik.GC.ComptaMat.Declarations.DRMBalanceIterationBALAN;
using Lanlavik.ServiceModel.Demande;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Méthodes spécifiques à la demat Beaujolais
    /// </summary>
    public static partial class DematerialisationBeaujolaisRules
    {
        #region Traitement Ecart arrondis

        /// <summary>
        /// Générer mouvement écart arrondis.
        /// </summary>
        /// <param name="nbDecimalesVolumes">Le nombre décimales volumes</param>
        /// <param name="produitSuspendu">Le produit suspendu</param>
        /// <param name="produitAcquitte">Le produit acquitté</param>
        /// <param name="stockFinReel">Le stock fin reel</param>
        /// <param name="stockFinCalculeViaBalises">Le stock fin calcule via balises</param>
        /// <param name="rapportErreur">Le rapport erreur</param>
        /// <param name="fournisseurDonnees">Le fournisseur donnees</param>
        /// <returns>Balise balan</returns>
        /// <remarks>
        /// Date de création: (23/11/2010 16:50:17)
        /// </remarks>
        private static BusinessResult<LigneBalise> GenererMvtEcartArrondis(int nbDecimalesVolumes, EchangeBeaujolaisSuspProduit produitSuspendu, EchangeBeaujolaisAcqProduit produitAcquitte, decimal stockFinReel, decimal stockFinCalculeViaBalises, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres, Parametre.ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // result collects the messages returned when the movement is attached. Its Value stays
            // null when no gap is found, so callers get a null movement rather than a
            // zero-quantity one.
            BusinessResult<LigneBalise> result = new BusinessResult<LigneBalise>();
            LigneBalise mvtEcart = null;

            // Only the real stock is formatted to nbDecimalesVolumes; the computed stock is
            // compared as given. Example: if formatting the real stock gives 10.12 and the lines
            // sum to 10.11, a gap movement is built; if both are 10.12, nothing is created.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
            {
                // vinAlc only records whether the product carries a VinAlc object. It is passed as
                // a flag to ConstruireIterationMvtEcart, while the object itself is handed to the
                // attach helpers below.
                bool vinAlc = false;
                string libellePersonnalise;
                string libelleFiscal;

                // The suspended product takes priority when both are supplied. When
                // produitSuspendu is null, produitAcquitte must be non-null, or this branch throws
                // a NullReferenceException.
                if (produitSuspendu != null)
                {
                    vinAlc = produitSuspendu.VinAlc != null ? true : false;

                    libellePersonnalise = produitSuspendu.LibellePersonnalise;
                    libelleFiscal = produitSuspendu.LibelleFiscal;
                }
                else
                {
                    vinAlc = produitAcquitte.VinAlc != null ? true : false;

                    libellePersonnalise = produitAcquitte.LibellePersonnalise;
                    libelleFiscal = produitAcquitte.LibelleFiscal;
                }

                mvtEcart = DematerialisationFranceLinkRules.ConstruireIterationMvtEcart(stockFinReel, stockFinCalculeViaBalises, vinAlc, libellePersonnalise, libelleFiscal, nbDecimalesVolumes);

                // Suspended and acquitted movements are attached by different helpers. Only the
                // suspended path receives the data provider and the declarant status, and only its
                // returned messages are merged into result.
                if (produitSuspendu != null)
                {
                    result.Merge(AjouterMouvementVinAlcSuspendus(mvtEcart, produitSuspendu, produitSuspendu.VinAlc, null, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant));
                }
                else
                {
                    AjouterMouvementVinAlcAcquittes(mvtEcart, produitAcquitte, produitAcquitte.VinAlc, rapportErreur, estControleParametres, true);
                }
            }

            // Value is assigned after the attach call, so the caller receives the same instance
            // that was passed to the helper.
            result.Value = mvtEcart;
            
            return result;
        }

        #endregion

        #region Traitement Capsules

        /// <summary>
        /// Controle des capsules
        /// </summary>
        /// <param name="listeEchangeBeaujolaisCRD"></param>
        /// <param name="dtFinDeclaration"></param>
        /// <param name="rapportErreur"></param>
        /// <param name="estControleParametres"></param>
        /// <param name="declarationNeant"></param>
        /// <param name="existeStockNegatif"></param>
        private static void TraitementApresCompletionCapsules(List<EchangeBeaujolaisCRD> listeEchangeBeaujolaisCRD, DateTime dtFinDeclaration, RapportErreurDematerialisation rapportErreur, bool estControleParametres, out bool declarationNeant, out bool existeStockNegatif)
        {
            // declarationNeant stays true only if no capsule of any CRD has an entries or outputs
            // object or a positive opening or closing stock. An empty list leaves it true and
            // leaves existeStockNegatif false.
            declarationNeant = true;
            existeStockNegatif = false;

            foreach (var echangeBeaujolaisCRD in listeEchangeBeaujolaisCRD)
            {
                foreach (var capsule in echangeBeaujolaisCRD.ConditionnementCapsules)
                {
                    // Netting runs first, so the checks below and the stock control see the
                    // consolidated surplus and shortage. An entries or outputs object that netting
                    // emptied is still non-null here, so it still clears declarationNeant.
                    ConsoliderMouvementInventaireCapsules(capsule);

                    // A capsule with zero or negative stocks and no movement objects does not
                    // clear declarationNeant; a negative stock alone is left to ControlerStock.
                    if (capsule.EntreesCapsules != null
                        || capsule.SortiesCapsules != null
                        || capsule.StockDebutPeriode > 0
                        || capsule.StockFinPeriode > 0)
                    {
                        declarationNeant = false;
                    }

                    // ControlerStock receives !estControleParametres as its last argument. Any
                    // failing capsule sets existeStockNegatif, and the loop goes on, so every
                    // capsule is still checked and reported.
                    if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, capsule.StockDebutPeriode, capsule.StockFinPeriode, capsule.LibelleCapsule, !estControleParametres))
                    {
                        existeStockNegatif = true;
                    }

                    // The iteration dictionary check runs for every capsule, whatever the stock
                    // result was.
                    DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(capsule.DicBalisesIterationsCAPSUDemat, rapportErreur, capsule.LibelleCapsule, estControleParametres);
                }
            }
        }

        #endregion

        #region Traitement Inventaire

        /// <summary>
        /// Consolider mouvement inventaire suspendus
        /// </summary>
        /// <param name="produit">Le produit</param>
        private static void ConsoliderMouvementInventaireSuspendus(EchangeBeaujolaisSuspProduit produit)
        {
            // Totals are accumulated across all centilisations of the product and expressed in
            // volume, so corrections on bottled and bulk packagings can be netted together.
            decimal quantiteCorrectionEntreesInv = default(decimal);
            decimal quantiteCorrectionSortiesInv = default(decimal);
            // observations gathers, through CompleterObservations, the remarks of every correction
            // removed in the loop, and is attached whole to the single net correction.
            string observations = string.Empty;

            foreach (var centilisation in produit.CentilisationProduitSuspendus)
            {
                if (centilisation.EntreesVinSuspendus != null
                    && centilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus != null)
                {
                    // DonnerVolume turns a count of units into a volume. Example: 12 units of C75
                    // give 12 × 0.75 / 100 = 0.09, while a VRAC quantity is kept as is.
                    quantiteCorrectionEntreesInv += DonnerVolume(centilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, centilisation.ConditionnementProduit);
                    observations = DematerialisationRules.CompleterObservations(observations, centilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus.Observations);

                    // Each original correction is removed once it has been counted. After the loop
                    // no centilisation holds an inventory correction, and only the net one written
                    // below remains.
                    centilisation.EntreesVinSuspendus.CorrectionInventaireSuspendus = null;
                }

                if (centilisation.SortiesVinSuspendus != null
                    && centilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus != null)
                {
                    quantiteCorrectionSortiesInv += DonnerVolume(centilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection, centilisation.ConditionnementProduit);
                    observations = DematerialisationRules.CompleterObservations(observations, centilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus.Observations);

                    centilisation.SortiesVinSuspendus.CorrectionInventaireSuspendus = null;
                }
            }

            // on controle que l'une ou l'autre valeur n'est pas nulle
            // car on peut très bien avoir à la fois des entrées et des sorties d'inventaire, dont la somme est égale à 0 mais qui peuvent différer si prises indépendemment
            if (quantiteCorrectionEntreesInv != default(decimal) || quantiteCorrectionSortiesInv != default(decimal))
            {
                // The net correction is always placed on the VRAC centilisation, which is created
                // and appended if absent. It is created even when entries and outputs cancel out
                // exactly, and then stays without any correction.
                EchangeBeaujolaisSuspProduitCentilisation centilisationVrac = produit.CentilisationProduitSuspendus.FirstOrDefault(x => x.ConditionnementProduit == Centilisation.VRAC);

                if (centilisationVrac == null)
                {
                    centilisationVrac = new EchangeBeaujolaisSuspProduitCentilisation { ConditionnementProduit = Centilisation.VRAC };
                    produit.CentilisationProduitSuspendus.Add(centilisationVrac);
                }

                // Only the positive difference is kept, on the larger side. Example: 0.09 in
                // entries and 0.05 in outputs give an entries correction of 0.04 carrying all
                // merged observations; equal totals write nothing.
                if (quantiteCorrectionEntreesInv > quantiteCorrectionSortiesInv)
                {
                    if (centilisationVrac.EntreesVinSuspendus == null)
                    {
                        centilisationVrac.EntreesVinSuspendus = new EchangeBeaujolaisSuspEntrees();
                    }

                    centilisationVrac.EntreesVinSuspendus.CorrectionInventaireSuspendus = new CorrectionInventaire { QuantiteCorrection = quantiteCorrectionEntreesInv - quantiteCorrectionSortiesInv, QuantiteCorrectionSpecified = true, Observations = observations };
                }
                else if (quantiteCorrectionEntreesInv < quantiteCorrectionSortiesInv)
                {
                    if (centilisationVrac.SortiesVinSuspendus == null)
                    {
                        centilisationVrac.SortiesVinSuspendus = new EchangeBeaujolaisSuspSorties();
                    }

                    centilisationVrac.SortiesVinSuspendus.CorrectionInventaireSuspendus = new CorrectionInventaire { QuantiteCorrection = quantiteCorrectionSortiesInv - quantiteCorrectionEntreesInv, QuantiteCorrectionSpecified = true, Observations = observations };
                }
            }
        }

        /// <summary>
        /// Consolider mouvement inventaire acquittés
        /// </summary>
        /// <param name="produit">Le produit</param>
        private static void ConsoliderMouvementInventaireAcquittes(EchangeBeaujolaisAcqProduit produit)
        {
            // Unlike the suspended case, netting here is done per centilisation. Each packaging
            // keeps its own net correction, quantities are not converted to volume, and nothing is
            // moved to VRAC.
            foreach (EchangeBeaujolaisAcqProduitCentilisation centilisation in produit.CentilisationProduitAcquittes)
            {
                // Totals and observations are reset for each centilisation, so remarks from one
                // packaging never reach the correction of another.
                decimal quantiteCorrectionEntreesInv = default(decimal);
                decimal quantiteCorrectionSortiesInv = default(decimal);
                string observations = string.Empty;

                if (centilisation.EntreesVinAcquittes != null
                    && centilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes != null)
                {
                    quantiteCorrectionEntreesInv += centilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection;
                    observations = DematerialisationRules.CompleterObservations(observations, centilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes.Observations);

                    // The original correction is cleared before the net one is written, so a
                    // centilisation ends with at most one correction, on one side only.
                    centilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes = null;
                }

                if (centilisation.SortiesVinAcquittes != null
                    && centilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes != null)
                {
                    quantiteCorrectionSortiesInv += centilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection;
                    observations = DematerialisationRules.CompleterObservations(observations, centilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes.Observations);

                    centilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes = null;
                }

                // on controle que l'une ou l'autre valeur n'est pas nulle
                // car on peut très bien avoir à la fois des entrées et des sorties d'inventaire, dont la somme est égale à 0 mais qui peuvent différer si prises indépendemment
                if (quantiteCorrectionEntreesInv != default(decimal) || quantiteCorrectionSortiesInv != default(decimal))
                {
                    // Example: entries of 10 and outputs of 4 give an entries correction of 6 and
                    // no outputs correction; entries of 4 and outputs of 4 leave both sides
                    // cleared.
                    if (quantiteCorrectionEntreesInv > quantiteCorrectionSortiesInv)
                    {
                        if (centilisation.EntreesVinAcquittes == null)
                        {
                            centilisation.EntreesVinAcquittes = new EchangeBeaujolaisAcqEntrees();
                        }

                        centilisation.EntreesVinAcquittes.CorrectionInventaireAcquittes = new CorrectionInventaire { QuantiteCorrection = quantiteCorrectionEntreesInv - quantiteCorrectionSortiesInv, QuantiteCorrectionSpecified = true, Observations = observations };
                    }
                    else if (quantiteCorrectionEntreesInv < quantiteCorrectionSortiesInv)
                    {
                        if (centilisation.SortiesVinAcquittes == null)
                        {
                            centilisation.SortiesVinAcquittes = new EchangeBeaujolaisAcqSorties();
                        }

                        centilisation.SortiesVinAcquittes.CorrectionInventaireAcquittes = new CorrectionInventaire { QuantiteCorrection = quantiteCorrectionSortiesInv - quantiteCorrectionEntreesInv, QuantiteCorrectionSpecified = true, Observations = observations };
                    }
                }
            }
        }

        /// <summary>
        /// Consolider mouvement inventaire capsules
        /// </summary>
        /// <param name="capsule">La capsule</param>
        private static void ConsoliderMouvementInventaireCapsules(EchangeBeaujolaisCRDCentilisation capsule)
        {
            // Only values flagged as specified are read; a missing entries or outputs object
            // counts as zero.
            decimal excedents = default(decimal);
            decimal manquant = default(decimal);

            if (capsule.EntreesCapsules != null
                && capsule.EntreesCapsules.ExcedentsSpecified)
            {
                excedents += capsule.EntreesCapsules.Excedents;
            }

            if (capsule.SortiesCapsules != null
                && capsule.SortiesCapsules.ManquantSpecified)
            {
                manquant += capsule.SortiesCapsules.Manquant;
            }

            if (excedents != default(decimal) || manquant != default(decimal))
            {
                // The larger side keeps the difference, and the other side is reset to 0 and
                // unflagged. Example: excedents 5 and manquant 2 leave excedents 3 and no
                // manquant. Unlike the inventory netting, equal values are left untouched on both
                // sides.
                if (excedents > manquant)
                {
                    capsule.EntreesCapsules.Excedents = excedents - manquant;

                    if (capsule.SortiesCapsules != null)
                    {
                        capsule.SortiesCapsules.Manquant = 0;
                        capsule.SortiesCapsules.ManquantSpecified = false;
                    }
                }
                else if (excedents < manquant)
                {
                    capsule.SortiesCapsules.Manquant = manquant - excedents;

                    if (capsule.EntreesCapsules != null)
                    {
                        capsule.EntreesCapsules.Excedents = 0;
                        capsule.EntreesCapsules.ExcedentsSpecified = false;
                    }
                }
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Donner quantite beaujolais
        /// </summary>
        /// <param name="iteration">L'iteration</param>
        /// <param name="centilisation">Le centilisation</param>
        /// <param name="vinAlc">Le vin alc</param>
        /// <param name="rapportErreur">Le rapport erreur</param>
        /// <returns>Decimal</returns>
        private static Decimal DonnerQuantiteBeaujolais(LigneBalise iteration, Centilisation centilisation, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Zero is returned when the line is neither an entry nor an output, and when a
            // packaged quantity is rejected.
            Decimal quantite = default(Decimal);

            // Bulk quantities are read as volumes through the entry and output helpers, with
            // vinAlc. Any other packaging uses the line quantity directly as a count of units.
            if (centilisation == Centilisation.VRAC)
            {
                if (DematerialisationRules.EstEntree(iteration))
                {
                    quantite = DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                }
                else if (DematerialisationRules.EstSortie(iteration))
                {
                    quantite = DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }
            }
            else
            {
                // A packaged quantity must be a whole number of units. Example: 12 is returned as
                // 12, while 12.5 is reported with the line's product, date, piece and direction,
                // and 0 is returned.
                if (Math.Floor(iteration.Quantite) == iteration.Quantite)
                {
                    quantite = Convert.ToDecimal(iteration.Quantite);
                }
                else
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur, !estControleParametres, iteration.ProduitCode, iteration.Dt, iteration.ReferencePiece,
                        ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.QuantiteLogeDoitEtreEntier"),
                        Convert.ToDecimal(iteration.Quantite), iteration.Sens);
                }
            }

            return quantite;
        }

        /// <summary>
        /// Donner centilisation beaujolais
        /// </summary>
        /// <param name="centilisationIteration">Le centilisation iteration</param>
        /// <param name="typeContenant">Le type contenant</param>
        /// <returns>Centilisation</returns>
        private static Centilisation? DonnerCentilisationBeaujolais(Decimal centilisationIteration, string typeContenant)
        {
            // Capacities are compared as doubles with exact equality, so only a value that
            // converts exactly to one of these literals matches.
            double volumeCapacite = Convert.ToDouble(centilisationIteration);

            // Only the FUTAILLE container type, compared case-insensitively, goes through the size
            // table. Any other type, including null, is treated as bulk.
            if (String.Equals(typeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.FUTAILLE), StringComparison.OrdinalIgnoreCase))
            {
                // These capacities are the same values DonnerVolumeCentilisation returns for each
                // centilisation, so a size converts back to the capacity it came from; for
                // example, 0.75 gives C75 and C75 gives 0.75.
                if (volumeCapacite == 0.187)
                {
                    return Centilisation.C20;
                }
                else if (volumeCapacite == 0.25)
                {
                    return Centilisation.C25;
                }
                else if (volumeCapacite == 0.33)
                {
                    return Centilisation.C33;
                }
                else if (volumeCapacite == 0.375)
                {
                    return Centilisation.C37_5;
                }
                else if (volumeCapacite == 0.5)
                {
                    return Centilisation.C50;
                }
                else if (volumeCapacite == 0.7)
                {
                    return Centilisation.C70;
                }
                else if (volumeCapacite == 0.75)
                {
                    return Centilisation.C75;
                }
                else if (volumeCapacite == 1.0)
                {
                    return Centilisation.L;
                }
                else if (volumeCapacite == 1.5)
                {
                    return Centilisation.C150;
                }
                else if (volumeCapacite == 3.0)
                {
                    return Centilisation.C300;
                }
                else if (volumeCapacite == 5.0)
                {
                    return Centilisation.C500;
                }
                else if (volumeCapacite == 6.0)
                {
                    return Centilisation.C600;
                }
                else if (volumeCapacite == 9.0)
                {
                    return Centilisation.C900;
                }
                else if (volumeCapacite == 10.0)
                {
                    return Centilisation.C1000;
                }
                else if (volumeCapacite == 15.0)
                {
                    return Centilisation.C1500;
                }
                else if (volumeCapacite == 20.0)
                {
                    return Centilisation.C2000;
                }
                else if (volumeCapacite == 30.0)
                {
                    return Centilisation.C3000;
                }
            }
            else
            {
                return Centilisation.VRAC;
            }

            // Reached only for a FUTAILLE capacity missing from the table, such as 0.8, so callers
            // get null rather than a default size.
            return null;
        }

        /// <summary>
        /// Donner volume
        /// </summary>
        /// <param name="quantite">La quantite</param>
        /// <param name="conditionnement">Le conditionnement</param>
        /// <returns>Decimal</returns>
        private static Decimal DonnerVolume(Decimal quantite, Centilisation conditionnement)
        {
            // The per-unit volume comes from the table; VRAC falls to the default of 1.
            Decimal volumeCentilisation = DonnerVolumeCentilisation(conditionnement);

            // Packaged quantities are divided by 100 and bulk ones are not. Example: 6 units of
            // C150 give 6 × 1.5 / 100 = 0.09, while a VRAC quantity of 3.5 stays 3.5.
            return quantite * volumeCentilisation / (conditionnement == Centilisation.VRAC ? 1 : 100);
        }

        /// <summary>
        /// Donner volume centilisation
        /// </summary>
        /// <param name="centilisation">Le centilisation</param>
        /// <returns>Decimal</returns>
        private static Decimal DonnerVolumeCentilisation(Centilisation centilisation)
        {
            // These values mirror the capacities matched in DonnerCentilisationBeaujolais; both
            // tables must be kept in step when a size is added.
            switch (centilisation)
            {
                case Centilisation.C20:
                    return 0.187M;
                case Centilisation.C25:
                    return 0.25M;
                case Centilisation.C33:
                    return 0.33M;
                case Centilisation.C37_5:
                    return 0.375M;
                case Centilisation.C50:
                    return 0.5M;
                case Centilisation.C70:
                    return 0.7M;
                case Centilisation.C75:
                    return 0.75M;
                case Centilisation.L:
                    return 1M;
                case Centilisation.C150:
                    return 1.5M;
                case Centilisation.C300:
                    return 3M;
                case Centilisation.C500:
                    return 5M;
                case Centilisation.C600:
                    return 6M;
                case Centilisation.C900:
                    return 9M;
                case Centilisation.C1000:
                    return 10M;
                case Centilisation.C1500:
                    return 15M;
                case Centilisation.C2000:
                    return 20M;
                case Centilisation.C3000:
                    return 30M;
                default:
                    // VRAC and any unlisted centilisation get 1, which DonnerVolume relies on to
                    // leave bulk quantities unchanged.
                    return 1;
            }
        }

        /// <summary>
        /// Donner doc accompagnement
        /// </summary>
        /// <param name="iteration">L'iteration</param>
        /// <param name="rapportErreur">Le rapport erreur</param>
        /// <param name="fournisseurDonnees">Le fournisseur donnees</param>
        /// <returns>Doc accompagement</returns>
        private static BusinessResult<DocAccompagnement> DonnerDocAccompagnement(LigneBalise iteration, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres)
        {
            // Messages from DonnerRefTitre are merged into result, and the document is returned
            // even when the lookup produced messages.
            BusinessResult<DocAccompagnement> result = new BusinessResult<DocAccompagnement>();
            DocAccompagnement docAccompagnement = new DocAccompagnement();

            bool controleTitre = false;

            // Three circulation modes take their number from DonnerRefTitre and are then checked.
            // NormalPriv gives LIEE; NormalPub and CircuitReduit give DAS.
            if (Equals(iteration.ModeCircu, ModeCirculation.NormalPriv) || Equals(iteration.ModeCircu, ModeCirculation.NormalPub) || Equals(iteration.ModeCircu, ModeCirculation.CircuitReduit))
            {
                docAccompagnement.TypeJustificatif = (Equals(iteration.ModeCircu, ModeCirculation.NormalPriv) ? TypeJustificatif.LIEE : TypeJustificatif.DAS);

                BusinessResult<string> refTitreResult = DonnerRefTitre(iteration, fournisseurDonnees);

                result.Merge(refTitreResult);

                docAccompagnement.NumeroJustificatif = refTitreResult.Value;

                controleTitre = true;
            }
            else
            {
                // Any other mode uses AUTRE with the line's piece reference and skips the title
                // control.
                docAccompagnement.TypeJustificatif = TypeJustificatif.AUTRE;
                docAccompagnement.NumeroJustificatif = iteration.ReferencePiece;
            }

            // The recipient excise number is copied whatever the circulation mode.
            docAccompagnement.NumeroAcciseDestinataire = iteration.DestNrAcciseTitre;

            if (controleTitre)
            {
                // The control runs after the number has been set, so it checks the value actually
                // placed in the document, which may come from the provider lookup.
                DematerialisationRules.ControlerTitreMouvement(docAccompagnement.NumeroJustificatif, iteration.Dt, iteration.ReferencePiece, iteration.ProduitCode, rapportErreur, estControleParametres);
            }

            result.Value = docAccompagnement;

            return result;
        }

        #region Methodes privées
        /// <summary>
        /// Donner référence titre.
        /// </summary>
        /// <param name="ligne">La ligne</param>
        /// <param name="fournisseurDonnees">Le fournisseur données</param>
        /// <returns>Doc accompagement</returns>
        private static BusinessResult<string> DonnerRefTitre(LigneBalise ligne, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // All nature comparisons are case-insensitive, against the data values of
            // MvtComptaMatNature. Natures in this first group keep the title reference already on
            // the line.
            if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.STOCK_INITIAL), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Recolte), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.BRASSAGE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.MAJORATION), StringComparison.OrdinalIgnoreCase))
            {
                return new BusinessResult<string>() { Value = ligne.RefTitre };
            }
            else if (string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EXPEDITION), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.EXPJETABUE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Sortie), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.LIVRAISON), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.SORTIEALCOOL), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.PERTE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.FILTRAGE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.ENTREE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.PERTEALCOOL), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.DBTVENTE), StringComparison.OrdinalIgnoreCase)
                || string.Equals(ligne.NatureMvt, EnumHelper.GetDataValue(MvtComptaMatNature.Declassement), StringComparison.OrdinalIgnoreCase)
                )
            {
                // recherche sur la refpiece du titre
                return fournisseurDonnees.DonnerTitreMvtSaisieMetier(ligne.ModeCircu, ligne.ReferencePiece);
            }
            else
            {
                // Natures in neither list also fall back to the line's RefTitre. Only the second
                // group triggers a provider lookup, by circulation mode and piece reference.
                return new BusinessResult<string>() { Value = ligne.RefTitre };
            }
        }
        #endregion
        #endregion
    }
}
