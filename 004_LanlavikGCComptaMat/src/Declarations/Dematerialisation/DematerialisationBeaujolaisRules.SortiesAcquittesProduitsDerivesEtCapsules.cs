/*
 * Fills the Beaujolais exchange structure from declaration lines: acquitted wine and alcohol
 * exits, derived products (alcohol, marc, lees) and capsule lines each go to a counter chosen by
 * product, direction and movement nature. Each handled line also gets a CodeBalise naming the tag
 * it fed. TraiterProduitsDerives filters derived products and sends accepted ones to the suspended
 * or acquitted handlers according to the detention of duties. TraiterCapsules finds or creates a
 * CRD account per fiscal category, and AjouterCapsule then finds or creates an entry per capsule
 * type and centilisation, where movements and stocks add up. TraitementApresCompletion runs once
 * filling is done: it post-processes the suspended, acquitted and capsule parts, appends the
 * iterations they return, sets DeclarationNeant and can raise a negative-stock warning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationBeaujolaisRules
    {
        /// <summary>
        /// Picks the acquitted exit counter from NatureMvt and adds the quantity from
        /// DonnerQuantiteBeaujolais to it. The tests run in order: consumption (plain or
        /// breathalyser), reintegration, customs inventory, change of denomination, then a
        /// fallback. A nature that would pass more than one test only lands in the first matching
        /// branch.
        /// </summary>
        private static void AjouterMouvementSortiesVinAlcAcquittes(DRMBalanceIterationBALAN iteration, Beaujolais.EchangeBeaujolaisAcqSorties sortiesVinAcquittes,
            Beaujolais.Centilisation centilisation, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.CONSOMMATION_ACQUITTES.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.CONSOMMATION_ACQUITTES_ETHYLOTEST.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                sortiesVinAcquittes.SortieConsommationAcquittes += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                // The Specified flag is set even when the added quantity is zero, so the counter
                // is marked as filled as soon as one line reaches it.
                sortiesVinAcquittes.SortieConsommationAcquittesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortiesVinAcquittéAConsommation;
            }
            else if (MvtComptaMatNatureRules.EstReintegration(iteration))
            {
                sortiesVinAcquittes.SortieReplacementSuspension += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinAcquittes.SortieReplacementSuspensionSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortiesVinAcquittéAReplaceOuRéintégrationEnSus;
            }
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration))
            {
                // The correction block is created on the first customs-inventory line, already
                // flagged as specified. Later inventory lines add to the same quantity and append
                // their observations through CompleterObservations instead of replacing earlier
                // ones.
                if (sortiesVinAcquittes.CorrectionInventaireAcquittes == null)
                {
                    sortiesVinAcquittes.CorrectionInventaireAcquittes = new Beaujolais.CorrectionInventaire { QuantiteCorrectionSpecified = true };
                }
                sortiesVinAcquittes.CorrectionInventaireAcquittes.QuantiteCorrection += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinAcquittes.CorrectionInventaireAcquittes.Observations = DematerialisationRules.CompleterObservations(sortiesVinAcquittes.CorrectionInventaireAcquittes.Observations, iteration.Observations);
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATAutresSortiesVinAcquittéDeclassementOuDéclassifi;
            }
            else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.CHANGEMENT_DENOMINATION.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // A change of denomination adds to no counter, and AucunCode records that the line
                // fed no tag.
                iteration.CodeBalise = CodeBaliseEnum.AucunCode;
            }
            else
            {
                // Any nature not matched above, including unrecognised ones, is counted here as an
                // exit into SortieCRDAcquittes.
                sortiesVinAcquittes.SortieCRDAcquittes += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinAcquittes.SortieCRDAcquittesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortiesVinAcquittéSurInventaireDeTransmission;
            }
        }

        /// <summary>
        /// Only alcohol, marc and lees go further; they get a LibelleCIEL from
        /// DonnerCodeInaoDRAouLie before being dispatched. Any other product returns an empty
        /// result and adds nothing to the exchange. Accepted lines go to the suspended handler when
        /// DetentionDroit is Suspendu, whose result is merged, or to the acquitted handler when it
        /// is Acquitte. Any other detention value adds nothing and yields an empty, successful
        /// result.
        /// </summary>
        private static BusinessResult TraiterProduitsDerives(Beaujolais.EchangeBeaujolais echangeBeaujolais, DRMBalanceIterationBALAN iteration,
            Dictionary<Guid, bool> dicMouvementRepliRenoncement, List<string> listeProduitDeriveNonGere, int nbDecimalesTAV, RapportErreurDematerialisation rapportErreur,
            DateTime dtFinDeclaration, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres, ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            BusinessResult result = new BusinessResult();
            if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.ALCOOL.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_MARC_RAISINS.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_LIES.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                iteration.LibelleCIEL = DematerialisationRules.DonnerCodeInaoDRAouLie(iteration.ProduitDerive, true);
            }
            else
            {
                // Unhandled products with zero entry and zero exit volume are skipped without a
                // report entry. For example, VolEffEntree 0 and VolEffSortie 0 leave the report
                // unchanged.
                if (iteration.VolEffEntree != 0 || iteration.VolEffSortie != 0)
                {
                    // listeProduitDeriveNonGere is shared by the caller across lines, so each
                    // unhandled product code is reported once. Three lines for the same unknown
                    // code with non-zero volume give a single report entry.
                    if (!listeProduitDeriveNonGere.Contains(iteration.ProduitDerive))
                    {
                        DematerialisationRules.CompleterRapportErreur(rapportErreur, false, iteration.ProduitDerive, dtFinDeclaration, string.Empty,
                            ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitDeriveNonGere", iteration.ProduitDerive));
                        listeProduitDeriveNonGere.Add(iteration.ProduitDerive);
                    }
                }
                return result;
            }

            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                result.Merge(AjouterVinAlcSuspendus(iteration, echangeBeaujolais, null, dicMouvementRepliRenoncement, nbDecimalesTAV, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant));
            }
            else if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                AjouterVinAlcAcquittes(iteration, echangeBeaujolais, null, nbDecimalesTAV, rapportErreur, estControleParametres);
            }
            return result;
        }
        
        /// <summary>
        /// Alcohol entries add to EntreesLies and are tagged DRMDEMATEntréesAlcoolPur. Marc and
        /// lees entries both add to EntreesDRA. Any other product changes nothing, and its
        /// CodeBalise is left as it was.
        /// </summary>
        private static void AjouterMouvementEntreesProduitDeriveSuspendus(DRMBalanceIterationBALAN iteration, Beaujolais.EchangeBeaujolaisSuspEntrees entreesVinSuspendus)
        {
            if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.ALCOOL.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                entreesVinSuspendus.EntreesLies += DematerialisationRules.DonnerVolumeEntree(iteration, null);
                entreesVinSuspendus.EntreesLiesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATEntréesAlcoolPur;
            }
            else if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_MARC_RAISINS.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_LIES.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                entreesVinSuspendus.EntreesDRA += DematerialisationRules.DonnerVolumeEntree(iteration, null);
                entreesVinSuspendus.EntreesDRASpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATEntréesDRA;
            }
        }

        /// <summary>
        /// Marc and lees exits add to SortieDRA. Alcohol exits go through AjouterSortieDistillation
        /// with the ALCOOL_PUR centilisation, and that call's result is merged. The CodeBalise is
        /// set after the call, so this value is the one the line keeps. Other products return an
        /// empty result and leave the line untouched.
        /// </summary>
        private static BusinessResult AjouterMouvementSortiesProduitDeriveSuspendus(DRMBalanceIterationBALAN iteration, Beaujolais.EchangeBeaujolaisSuspSorties sortiesVinSuspendus,
            RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres)
        {
            BusinessResult result = new BusinessResult();
            if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_MARC_RAISINS.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.DRA_LIES.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                sortiesVinSuspendus.SortieDRA += DematerialisationRules.DonnerVolumeSortie(iteration, null);
                sortiesVinSuspendus.SortieDRASpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortiesDRA;
            }
            else if (string.Equals(iteration.ProduitDerive, ParametreCst.ProduitDerive.ALCOOL.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                result.Merge(AjouterSortieDistillation(iteration, sortiesVinSuspendus, Beaujolais.Centilisation.ALCOOL_PUR, null, rapportErreur, fournisseurDonnees, estControleParametres));
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATAutresSortiesDeVinSusp;
            }
            return result;
        }

        /// <summary>
        /// A line whose fiscal category can't be found is dropped silently, with no report entry.
        /// Otherwise an existing CompteCRD account for that category is reused when there is one.
        /// That way, lines of the same category add up in one account rather than making a new one
        /// each time.
        /// </summary>
        private static void TraiterCapsules(Beaujolais.EchangeBeaujolais echangeBeaujolais, DRMBalanceIterationCAPSUDemat iteration, List<string> listeCapsuleNonGere, List<string> listeCapsuleRejete,
            RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
        {
            Beaujolais.FiscaliteCapsule? fiscaliteCapsule = DonnerCategorieFiscaleCapsule(iteration);

            if (fiscaliteCapsule.HasValue)
            {
                Beaujolais.EchangeBeaujolaisCRD echangeBeaujolaisCRD = echangeBeaujolais.CompteCRD.FirstOrDefault(x => x.CategorieFiscaleCapsules == fiscaliteCapsule.Value);
                if (echangeBeaujolaisCRD == null)
                {
                    echangeBeaujolaisCRD = new Beaujolais.EchangeBeaujolaisCRD { CategorieFiscaleCapsules = fiscaliteCapsule.Value };
                    echangeBeaujolais.CompteCRD.Add(echangeBeaujolaisCRD);
                }

                AjouterCapsule(iteration, listeCapsuleNonGere, listeCapsuleRejete, echangeBeaujolaisCRD, rapportErreur, dtFinDeclaration, estControleParametres);
            }
        }

        private static void AjouterCapsule(DRMBalanceIterationCAPSUDemat iteration, List<string> listeCapsuleNonGere, List<string> listeCapsuleRejete,
            Beaujolais.EchangeBeaujolaisCRD echangeBeaujolaisCRD, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
        {
            // The label joins the colour resource text, the product category, the centilisation
            // and "l". The centilisation is printed with at most three decimals in the current UI
            // culture: 0.75 gives "0.75" or "0,75" depending on the culture, and 3 gives "3". The
            // label is the key for both de-duplication lists and becomes LibelleCapsule for new
            // entries.
            string couleurCapsule = DematerialisationRules.ConstruireLibelleCapsule(ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur), iteration.CategPdt,
                string.Format(CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation), "l");

            Beaujolais.TypeCapsule? typeCapsule = DonnerTypeCapsule(iteration);
            Beaujolais.Centilisation? centilisation = DonnerCentilisationBeaujolais(iteration.Centilisation, ParametreCst.TypeContenant.FUT.GetDataValue());

            if (typeCapsule.HasValue && centilisation.HasValue)
            {
                // Entries are matched on type and volume only. The label is written once, when the
                // entry is created, so a later line with another colour but the same type and
                // volume adds to that entry and keeps the first label.
                Beaujolais.EchangeBeaujolaisCRDCentilisation centilisationCapsule = echangeBeaujolaisCRD.ConditionnementCapsules.FirstOrDefault(x => (x.TypeCapsule == typeCapsule.Value) && (x.VolumeCapsule == centilisation.Value));
                if (centilisationCapsule == null)
                {
                    centilisationCapsule = new Beaujolais.EchangeBeaujolaisCRDCentilisation { TypeCapsule = typeCapsule.Value, VolumeCapsule = centilisation.Value, LibelleCapsule = couleurCapsule };
                    echangeBeaujolaisCRD.ConditionnementCapsules.Add(centilisationCapsule);
                }

                // Movement lines feed the entry and exit counters and then the shared
                // post-processing through the entry's DicBalisesIterationsCAPSUDemat. Stock lines
                // only add to StockDebutPeriode. A line of any other nature touches neither.
                if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneItérationCAPSUDematEnum.Mouvement))
                {
                    AjouterMouvementCapsule(iteration, centilisationCapsule);
                    DematerialisationRules.TraitementsPostAjoutsMouvements(centilisationCapsule.DicBalisesIterationsCAPSUDemat, iteration, rapportErreur, estControleParametres);
                }
                else if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock))
                {
                    centilisationCapsule.StockDebutPeriode += iteration.Quantite;
                    iteration.CodeBalise = CodeBaliseEnum.DRMDEMATStocksCapsules;
                }

                // This runs for stock and movement lines alike, after the branch above, so closing
                // stock is opening stock plus signed movements. If a stock line with Sens Entree
                // of 100 and a movement with Sens Sortie of 30 share an entry, StockFinPeriode
                // ends at 70. A line with neither direction leaves it unchanged.
                if (iteration.Sens == ParametreCst.MvtComptaMatSens.Entree)
                {
                    centilisationCapsule.StockFinPeriode += iteration.Quantite;
                }
                else if (iteration.Sens == ParametreCst.MvtComptaMatSens.Sortie)
                {
                    centilisationCapsule.StockFinPeriode -= iteration.Quantite;
                }
            }
            else
            {
                // Both checks can fire for the same line. An unknown type is reported with false
                // and remembered in listeCapsuleNonGere. An unknown centilisation is reported with
                // true and remembered in listeCapsuleRejete. Each list stops the same label from
                // being reported twice.
                if (!typeCapsule.HasValue && !listeCapsuleNonGere.Contains(couleurCapsule))
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur, false, couleurCapsule, dtFinDeclaration, string.Empty,
                        DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CouleurCapsuleNonReferencee"));
                    listeCapsuleNonGere.Add(couleurCapsule);
                }

                if (!centilisation.HasValue && !listeCapsuleRejete.Contains(couleurCapsule))
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur, true, couleurCapsule, dtFinDeclaration, string.Empty,
                        DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CentilisationNonReferencee"));
                    listeCapsuleRejete.Add(couleurCapsule);
                }
            }
        }
        
        /// <summary>
        /// The entry or exit block is created only when the first line of that direction arrives,
        /// so a centilisation with no exits keeps SortiesCapsules null. Lines with any other
        /// direction add nothing.
        /// </summary>
        private static void AjouterMouvementCapsule(DRMBalanceIterationCAPSUDemat iteration, Beaujolais.EchangeBeaujolaisCRDCentilisation echangeBeaujolaisCRDCentilisation)
        {
            if (iteration.Sens == ParametreCst.MvtComptaMatSens.Entree)
            {
                if (echangeBeaujolaisCRDCentilisation.EntreesCapsules == null)
                {
                    echangeBeaujolaisCRDCentilisation.EntreesCapsules = new Beaujolais.EchangeBeaujolaisCRDCentilisationEntreescapsules();
                }
                AjouterMouvementEntreesCapsule(iteration, echangeBeaujolaisCRDCentilisation.EntreesCapsules);
            }
            else if (iteration.Sens == ParametreCst.MvtComptaMatSens.Sortie)
            {
                if (echangeBeaujolaisCRDCentilisation.SortiesCapsules == null)
                {
                    echangeBeaujolaisCRDCentilisation.SortiesCapsules = new Beaujolais.EchangeBeaujolaisCRDCentilisationSortiescapsules();
                }
                AjouterMouvementSortiesCapsule(iteration, echangeBeaujolaisCRDCentilisation.SortiesCapsules);
            }
        }

        /// <summary>
        /// Inventory goes to Inventaire. Cession, internal mutations, excess and the three kinds of
        /// various entries go to Retours. Every other nature, including unrecognised ones, falls
        /// through to Achats.
        /// </summary>
        private static void AjouterMouvementEntreesCapsule(DRMBalanceIterationCAPSUDemat iteration, Beaujolais.EchangeBeaujolaisCRDCentilisationEntreescapsules entreesCapsules)
        {
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.INVENTAIRE_MOD2.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                entreesCapsules.Inventaire += iteration.Quantite;
                entreesCapsules.InventaireSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATEntréeDesCapsules;
            }
            else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.CESSION.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.MUTATIONS_INTERNES.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.EXCEDENT.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DIVERS_ENTREES.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DIVERS_ENTREES_PARITE.GetDataValue(), StringComparison.OrdinalIgnoreCase) ||
                     string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DIVERS_ENTREES_RESERVE_MDR.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                entreesCapsules.Retours += iteration.Quantite;
                entreesCapsules.RetoursSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATEntréeDesCapsulesSurRetourParCession;
            }
            else
            {
                entreesCapsules.Achats += iteration.Quantite;
                entreesCapsules.AchatsSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATEntréeDesCapsulesPropriétéDuRedevable;
            }
        }

        /// <summary>
        /// Destruction or loss goes to Destruction and inventory goes to Inventaire. Any other
        /// nature falls through to Sortie, tagged as use other than wine.
        /// </summary>
        private static void AjouterMouvementSortiesCapsule(DRMBalanceIterationCAPSUDemat iteration, Beaujolais.EchangeBeaujolaisCRDCentilisationSortiescapsules sortiesCapsules)
        {
            if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.DESTRUCTION_PERTE_ACCIDENT_MANQUANT.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                sortiesCapsules.Destruction += iteration.Quantite;
                sortiesCapsules.DestructionSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortieDesCapsulesDestruction;
            }
            else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.INVENTAIRE_MOD2.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                sortiesCapsules.Inventaire += iteration.Quantite;
                sortiesCapsules.InventaireSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortieDesCapsulesInventaire;
            }
            else
            {
                sortiesCapsules.Sortie += iteration.Quantite;
                sortiesCapsules.SortieSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.DRMDEMATSortieDesCapsulesUtilisationAutreQueVin;
            }
        }

        /// <summary>
        /// Post-processing runs in a fixed order: suspended, then acquitted, then capsules. Each
        /// part's messages are merged into one result, and the iterations they return are appended
        /// to iterationsBALAN, so the caller's list grows. The out flags from all three parts then
        /// decide DeclarationNeant and the single negative-stock warning.
        /// </summary>
        public static BusinessResult TraitementApresCompletion(List<DRMBalanceIterationBALAN> iterationsBALAN, Beaujolais.EchangeBeaujolais echangeBeaujolais,
            int nbDecimalesVolume, DateTime dtFinDeclaration, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, bool estControleParametres,
            ParametreCst.StatutDeclarantEnum statutDeclarant)
        {
            // Only the exchange and the iteration list are checked. The other arguments are passed
            // on as given.
            if (echangeBeaujolais == null)
            {
                throw new ArgumentNullException("echangeBeaujolais");
            }

            if (iterationsBALAN == null)
            {
                throw new ArgumentNullException("iterationsBALAN");
            }

            BusinessResult result = new BusinessResult();

            BusinessResult<List<DRMBalanceIterationBALAN>> resultSuspendus = TraitementApresCompletionSuspendus(echangeBeaujolais.DroitsSuspendus, nbDecimalesVolume, dtFinDeclaration, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant, out bool estDeclarationNeantVolume, out bool volumeStockNegatifNonReporte);
            result.Merge(resultSuspendus);
            // Value is read only after IsSuccess is checked. A failed part still contributes its
            // messages through Merge but adds no iterations.
            if (resultSuspendus.IsSuccess && !resultSuspendus.Value.IsNullOrEmpty())
            {
                iterationsBALAN.AddRange(resultSuspendus.Value);
            }

            BusinessResult<List<DRMBalanceIterationBALAN>> resultAcquittes = TraitementApresCompletionAcquittes(echangeBeaujolais.DroitsAcquittes, nbDecimalesVolume, dtFinDeclaration, rapportErreur, fournisseurDonnees, estControleParametres, statutDeclarant, out bool estDeclarationNeantVolumeAcquittes, out bool volumeStockNegatifNonReporteAcquittes);
            result.Merge(resultAcquittes);
            if (resultAcquittes.IsSuccess && !resultAcquittes.Value.IsNullOrEmpty())
            {
                iterationsBALAN.AddRange(resultAcquittes.Value);
            }

            // The capsule part returns no iterations. It feeds only the neant and negative-stock
            // flags.
            TraitementApresCompletionCapsules(echangeBeaujolais.CompteCRD, dtFinDeclaration, rapportErreur, estControleParametres, out bool estDeclarationNeantCapsules, out bool volumeStockNegatifNonReporteCapsules);
            // The declaration is neant only when all three parts report neant and
            // ReleveDeNonApurement is null or empty. A single false flag or one non-clearance
            // entry makes it false.
            echangeBeaujolais.DeclarationNeant = estDeclarationNeantVolume && estDeclarationNeantVolumeAcquittes && estDeclarationNeantCapsules && echangeBeaujolais.ReleveDeNonApurement.IsNullOrEmpty();

            // One warning is added however many parts flagged negative stock, and only when
            // estControleParametres is true. Otherwise the flags are ignored here.
            if ((volumeStockNegatifNonReporte || volumeStockNegatifNonReporteAcquittes || volumeStockNegatifNonReporteCapsules) && estControleParametres)
            {
                result.AddWarning(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee.StockNegatifEtInventaire"));
            }
            return result;
        }
    }
}
