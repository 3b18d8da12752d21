/*
 * Completes the CielViti data of a Champagne DRM or balance. Each stock-management BALAN iteration
 * gets a personalised CIEL label and a fiscal label, and is then aggregated into a per-product
 * acquitted or suspended duty entry of MouvementsBalances. CAPSU iterations are processed after
 * that, and both tag dictionaries are checked. CompleterIterationCielViti drives the flow: the
 * per-iteration step fills dicBalisesIterationsBALAN, and the control step reads it afterwards, so
 * every iteration must be processed before the control runs. Products are matched by their
 * personalised label, so labels, including the IGP champenoise overrides, must be final before
 * TraiterVinAlc runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.DataExport.TDE;
using Lanlavik.GC.Common.Declaration;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.EntitiesDataProviders;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Tiers;
using System.Text.RegularExpressions;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static partial class DematerialisationChampagneRules
    {
        #region Balances

        /// <summary>
        /// Traitements  spécifiques CielViti
        /// </summary>
        internal static BusinessResult CompleterIterationCielViti(
            List<DRMBalanceIterationBALAN> listeIterationBALAN, List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSU, MouvementsBalances mouvementsBalances,
            ParamTraitementIterationCielViti paramTraitementIterationCielViti, IDematerialisationManagerDataProvider fournisseurDonnees, Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId)
        {
            // Collects the messages of each per-iteration step and of the BALAN control; the CAPSU
            // processing and the CAPSU control report only through the error report held in the
            // parameters.
            var resultat = new BusinessResult();

            // Both dictionaries group iterations by the tag code assigned during processing; they
            // start empty here, are filled by the loops below and are read by the control steps.
            var dicBalisesIterationsBALAN = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();
            var dicBalisesIterationsCAPSUDemat = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();

            // traitement principal
            foreach (var iterationBALAN in listeIterationBALAN)
            {
                // Each iteration's result is merged rather than checked, so a failing iteration
                // does not stop the following ones from being processed.
                resultat.Merge(TraiterIterationBALANCielViti(mouvementsBalances, paramTraitementIterationCielViti, fournisseurDonnees, dictionnaireLibelleCielParMvtComptaDetailId, dicBalisesIterationsBALAN, iterationBALAN));
            }

            // CAPSU iterations are processed only after every BALAN iteration and write into the
            // same MouvementsBalances, but into their own tag dictionary.
            DematerialisationCielVitiRules.TraiterListeIterationCAPSU(listeIterationCAPSU, mouvementsBalances, dicBalisesIterationsCAPSUDemat, paramTraitementIterationCielViti.RapportErreur, paramTraitementIterationCielViti.EstControleParametres);

            // Controle & résolution ajouts mouvements composants
            resultat.Merge(DematerialisationCielVitiRules.ControlerDictionnaireBalisesIterations(dicBalisesIterationsBALAN, paramTraitementIterationCielViti.ListeVinAlc,
                paramTraitementIterationCielViti.RapportErreur, paramTraitementIterationCielViti.EstControleParametres));

            // Controler les balises CAPSUDemat
            DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(dicBalisesIterationsCAPSUDemat, paramTraitementIterationCielViti.RapportErreur,
                string.Empty, paramTraitementIterationCielViti.EstControleParametres);

            return resultat;
        }

        private static BusinessResult TraiterIterationBALANCielViti(MouvementsBalances mouvementsBalances, ParamTraitementIterationCielViti paramTraitementIterationCielViti,
            IDematerialisationManagerDataProvider fournisseurDonnees, Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterationsBALAN, DRMBalanceIterationBALAN iterationBALAN)
        {
            var resultat = new BusinessResult();
            // Looks up the VinAlc the iteration refers to; its appellation, labels and CIEL
            // setting drive every later step for this iteration.
            var vinAlc = paramTraitementIterationCielViti.ListeVinAlc.FirstOrDefault(x => Equals(x.Id, iterationBALAN.VinAlcId));

            // Only GestionVin iterations get labels and are aggregated into products; iterations
            // of any other movement type only reach the contract-number step at the end.
            if (String.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.GestionVin), StringComparison.Ordinal))
            {
                // Recupérer le libellé personnalisé CielVitti
                var resultLibellePerso = DonnerLibellePerso(vinAlc, fournisseurDonnees);
                resultat.Merge(resultLibellePerso);
                // At this point resultat holds only the label lookup's messages, so the label is
                // assigned only if that lookup succeeded; otherwise LibelleCIEL keeps the value
                // the iteration arrived with.
                if (resultat.IsSuccess)
                {
                    iterationBALAN.LibelleCIEL = resultLibellePerso.Value;
                }

                // The fiscal label is derived from the VinAlc and the container type parsed from
                // the iteration's TypeContenant string.
                iterationBALAN.LibFiscal = DematerialisationCielVitiRules.DonnerLibelleFiscal(vinAlc, EnumHelper.GetValueOfEnum<ParametreCst.TypeContenant>(iterationBALAN.TypeContenant));

                // champenoiseries
                if (EstIGPChampenoise(vinAlc.InaoAppelationId))
                {
                    // Runs after the generic labels are set, so that for Ratafia, Fine or Marc
                    // champenoise the specific CIEL and fiscal labels replace them before products
                    // are matched by label.
                    TraiterIGPChampenoises(vinAlc, iterationBALAN);
                }
                // Must come after the label steps, because the product lookup inside uses
                // LibelleCIEL and new products copy LibelleCIEL and LibFiscal.
                TraiterVinAlc(iterationBALAN, mouvementsBalances, vinAlc, dicBalisesIterationsBALAN,
                    paramTraitementIterationCielViti.EntrepotFiscal, paramTraitementIterationCielViti.NbDecimalTav,
                    paramTraitementIterationCielViti.RapportErreur, paramTraitementIterationCielViti.EstControleParametres);

                // Verification runs after aggregation, so it sees the iteration with its formatted
                // TAV and assigned tag.
                DematerialisationCielVitiRules.VerifierVinAlc(paramTraitementIterationCielViti.RapportErreur, iterationBALAN, vinAlc, paramTraitementIterationCielViti.EstControleParametres);

            }
            // Remplir le dictionnaire du libellé personnalisé CielViti si nrContratAchat est renseigné - alimenté par le traitement des opérations
            // matieresPremieres spirit
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(iterationBALAN.MvtComptaMatDetailId) && !string.IsNullOrEmpty(iterationBALAN.NrContratAchat))
            {
                // The stored label is whatever LibelleCIEL holds after the steps above.
                // Dictionary.Add throws on a duplicate key, so each detail id may be added by only
                // one iteration with a contract number.
                dictionnaireLibelleCielParMvtComptaDetailId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
            }
            return resultat;
        }

        private static void TraiterVinAlc(DRMBalanceIterationBALAN iteration, MouvementsBalances mouvementsBalances,
            VinAlc vinAlc, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, EntrFisc entrepotFiscal,
            int nbDecimalTav, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Formater TAV de l'iteration
            iteration.Degre = DematerialisationRules.FormaterTAV(iteration.Degre, nbDecimalTav);

            DematerialisationRules.RenseignerLibellePersonnalise(iteration);

            // The duty status chooses the balance: Acquitte feeds DroitsAcquittes and Suspendu
            // feeds DroitsSuspendus. Any other code leaves the iteration out of both balances,
            // after its TAV has been formatted.
            if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                AjouterDroitsAcquittes(iteration, mouvementsBalances, vinAlc, dicBalisesIterations, rapportErreur, estControleParametres);
            }
            else if (String.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.Ordinal))
            {
                AjouterDroitsSuspendus(iteration, mouvementsBalances, vinAlc, dicBalisesIterations, entrepotFiscal, rapportErreur, estControleParametres);
            }
        }

        private static void InitialiserProduit(DRMBalanceIterationBALAN iteration, Produit produit, VinAlc vinAlc, RapportErreurDematerialisation rapportErreur)
        {
            Requires.NotNull(produit, "produit");

            // Only the first iteration with a given label reaches this method, so its labels and
            // INAO code define the product for every later iteration that shares the label.
            produit.LibellePersonnalise = iteration.LibelleCIEL;
            produit.LibelleFiscal = iteration.LibFiscal;
            produit.CodeINAO = DematerialisationRules.FormaterCodeINAO(DematerialisationCielVitiRules.DonnerCodeInao(vinAlc));

            // For appellations other than the three IGP champenoise ones, a missing INAO code
            // makes the fiscal label be recomputed from the VinAlc and container type, and a
            // present code sets CodeINAOSpecified. IGP champenoise products keep their overridden
            // fiscal label and never set CodeINAOSpecified.
            if (!EstIGPChampenoise(vinAlc.InaoAppelationId))
            {
                if (String.IsNullOrEmpty(produit.CodeINAO) && !EstIGPChampenoise(vinAlc.InaoAppelationId))
                {
                    produit.LibelleFiscal = DematerialisationCielVitiRules.DonnerLibelleFiscal(vinAlc, EnumHelper.GetValueOfEnum<ParametreCst.TypeContenant>(iteration.TypeContenant));
                }
                else
                {
                    produit.CodeINAOSpecified = true;
                }
            }

            // Set whenever the INAO code is empty, whatever the appellation; for non-IGP products
            // exactly one of CodeINAOSpecified and LibelleFiscalSpecified ends up true.
            if (String.IsNullOrEmpty(produit.CodeINAO))
            {
                produit.LibelleFiscalSpecified = true;
            }

            // TAV
            if (iteration.DegreDemat.HasValue)
            {
                // TAV is written only when DegreDemat has a value, for example 12.5 gives Tav 12.5
                // with TavSpecified true; a null DegreDemat leaves both untouched.
                produit.Tav = Convert.ToDecimal(iteration.DegreDemat.Value);
                produit.TavSpecified = true;

                // Alcool à 100°
                if (produit.Tav == 100)
                {
                    // A TAV of exactly 100 adds a message for this iteration to the error report;
                    // the product is still created and kept.
                    DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, "La gestion des alcools (vrac) à 100° n'est pas encore disponible", true);
                }
            }
        }

        private static void AjouterDroitsAcquittes(DRMBalanceIterationBALAN iteration, MouvementsBalances mouvementsBalances, VinAlc vinAlc,
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Products are keyed by personalised label, compared ordinally and ignoring case, so
            // labels differing only by case, such as "IG Marc champenois" and "ig marc
            // champenois", share one product.
            var dematDouaneVinAlc = mouvementsBalances.DroitsAcquittes.FirstOrDefault(x => String.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);

            if (dematDouaneVinAlc == null)
            {
                // A missing product is created with an empty acquitted balance, initialised from
                // this iteration and appended, so later iterations with the same label accumulate
                // into it.
                var nouveauDematDouaneVinAlc = new ProduitDroitsAcquittes { BalanceStock = new DroitsAcquittes() };
                nouveauDematDouaneVinAlc.VinAlc = vinAlc;
                dematDouaneVinAlc = nouveauDematDouaneVinAlc;
                InitialiserProduit(iteration, dematDouaneVinAlc, vinAlc, rapportErreur);
                mouvementsBalances.DroitsAcquittes.Add(dematDouaneVinAlc);
            }
            // Observations are appended for every iteration of the product, not only for the one
            // that created it.
            dematDouaneVinAlc.Observations = DematerialisationRules.CompleterObservations(dematDouaneVinAlc.Observations, iteration.Observations);

            // Mouvement depuis une opération DRM
            if (Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                // A movement line that is neither an entry nor an exit adds no volume, but it
                // still goes through the post-processing below.
                if (DematerialisationRules.EstEntree(iteration))
                {
                    DematerialisationCielVitiRules.AjouterDroitsAcquittesEntrees(iteration, dematDouaneVinAlc.BalanceStock, vinAlc);
                }
                else if (DematerialisationRules.EstSortie(iteration))
                {
                    DematerialisationCielVitiRules.AjouterDroitsAcquittesSorties(iteration, dematDouaneVinAlc.BalanceStock, vinAlc);
                }
                // Runs for every movement line and fills the tag dictionary that
                // CompleterIterationCielViti checks once all iterations have been processed.
                DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
            }
            // Stock début de période
            else if (Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                // Opening stock adds up across the product's iterations, for example two StkVin
                // lines of 10 and 5 give 15; the iteration is tagged E658, the acquitted
                // opening-stock tag.
                dematDouaneVinAlc.BalanceStock.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                iteration.CodeBalise = CodeBaliseEnum.E658;
            }
            // The closing stock is recomputed from its current value for every iteration,
            // including lines that are neither movements nor opening stock.
            dematDouaneVinAlc.BalanceStock.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, dematDouaneVinAlc.BalanceStock.StockFinPeriode, vinAlc);
        }

        private static void AjouterDroitsSuspendus(DRMBalanceIterationBALAN iteration, MouvementsBalances dematDouane,
            VinAlc vinAlc, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
            EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Same label-based lookup as for acquitted duties, but against the suspended list, so
            // a label used under both statuses yields two separate products.
            var dematDouaneVinAlc = dematDouane.DroitsSuspendus.FirstOrDefault(x =>
                String.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);

            if (dematDouaneVinAlc == null)
            {
                var nouveauDematDouaneVinAlc = new ProduitDroitsSuspendus { BalanceStock = new DroitsSuspendus() };
                nouveauDematDouaneVinAlc.VinAlc = vinAlc;

                dematDouaneVinAlc = nouveauDematDouaneVinAlc;
                InitialiserProduit(iteration, dematDouaneVinAlc, vinAlc, rapportErreur);
                dematDouane.DroitsSuspendus.Add(dematDouaneVinAlc);
            }

            dematDouaneVinAlc.Observations = DematerialisationRules.CompleterObservations(dematDouaneVinAlc.Observations, iteration.Observations);

            // For an "other exit" of nature Destruction with no observation of its own, a text
            // with the exit volume is appended; VolEffSortie 2.5 gives "Destruction VCI (2.5 HL)
            // ", formatted with the current culture, so "2,5" under a French culture.
            if (DematerialisationCielVitiRules.EstAutreSortie(iteration) && String.IsNullOrEmpty(iteration.Observations) &&
                String.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Destruction), StringComparison.Ordinal))
            {
                dematDouaneVinAlc.Observations = DematerialisationRules.CompleterObservations(dematDouaneVinAlc.Observations,
                    string.Format(System.Globalization.CultureInfo.CurrentCulture, "Destruction VCI ({0} HL) ", iteration.VolEffSortie));
            }

            // Mouvement depuis une opération DRM
            if (Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                if (DematerialisationRules.EstEntree(iteration))
                {
                    DematerialisationCielVitiRules.AjouterDroitsSuspendusEntrees(iteration, dematDouaneVinAlc);
                }
                else if (DematerialisationRules.EstSortie(iteration))
                {
                    // Suspended exits also receive the bonded warehouse, which acquitted exits do
                    // not.
                    DematerialisationCielVitiRules.AjouterDroitsSuspendusSorties(iteration, dematDouaneVinAlc, entrepotFiscal);
                }
                DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);

            }
            // Stock début de période
            else if (Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                dematDouaneVinAlc.BalanceStock.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                // Suspended opening stock is tagged E659, while acquitted opening stock uses E658.
                iteration.CodeBalise = CodeBaliseEnum.E659;
            }
            dematDouaneVinAlc.BalanceStock.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, dematDouaneVinAlc.BalanceStock.StockFinPeriode, vinAlc);
        }

        private static BusinessResult<string> DonnerLibellePerso(VinAlc vinAlc, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            var resultat = new BusinessResult<string>();
            // Libellé personnalisé défini sur le VinAlc (Paramétrage nomenclature CIEL spécifique du client)
            if (!String.IsNullOrEmpty(vinAlc.DematLibelleCiel))
            {
                // A client-specific CIEL label set on the VinAlc takes precedence, and no provider
                // lookup is made in that case.
                resultat.Value = vinAlc.DematLibelleCiel;
            }
            else
            {
                // Otherwise the label comes from the data provider; a failed lookup or a null
                // value leaves Value unset, while the lookup's messages are still merged into the
                // result.
                var resultatGetLibelle = DematerialisationCielVitiRules.RecupererLibellePersonnalise(vinAlc, fournisseurDonnees);
                resultat.Merge(resultatGetLibelle);
                if (resultatGetLibelle.IsSuccess && resultatGetLibelle.Value != null)
                {
                    resultat.Value = resultatGetLibelle.Value;
                }
            }
            return resultat;
        }

        private static bool EstIGPChampenoise(int? vinAlcInaoAppellationId)
        {
            // True only for the three appellation ids listed; a null id matches none of them.
            return
                vinAlcInaoAppellationId == ParametreCst.InaoAppellation.EAU_VIE_VIN_MARNE_FINE_CHAMPENOISE ||
                vinAlcInaoAppellationId == ParametreCst.InaoAppellation.EAU_VIE_MARC_CHAMPAGNE ||
                vinAlcInaoAppellationId == ParametreCst.InaoAppellation.RATAFIA;
        }

        private static void TraiterIGPChampenoises(VinAlc vinAlc, DRMBalanceIterationBALAN iteration)
        {
            // For the Alcool container type, a specific label applies only when the appellation
            // and the VinAlc's fiscal label form one of the four listed pairs; Ratafia with the
            // sup-18 fiscal label, for example, becomes "IG Ratafia champenois sup 18 % vol". Any
            // other pair, such as Marc with the inf-18 label, leaves the labels unchanged.
            if (EnumHelper.GetValueOfEnum<ParametreCst.TypeContenant>(iteration.TypeContenant) == ParametreCst.TypeContenant.Alcool)
            {
                // Ratafia (sup à 18%)
                if (vinAlc.InaoAppelationId == ParametreCst.InaoAppellation.RATAFIA &&
                    string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.LibelleCIEL = "IG Ratafia champenois sup 18 % vol";
                    iteration.LibFiscal = VinAlcLibelleFiscauxCst.DRMCHAMPAGNE_ALCOOLRATAFIASUP18;
                }
                // Ratafia (inf à 18%)
                else if (vinAlc.InaoAppelationId == ParametreCst.InaoAppellation.RATAFIA &&
                    string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_INF_18, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.LibelleCIEL = "IG Ratafia champenois inf 18 % vol";
                    iteration.LibFiscal = VinAlcLibelleFiscauxCst.DRMCHAMPAGNE_ALCOOLRATAFIAINF18;
                }
                // Fine champenoise
                else if (vinAlc.InaoAppelationId == ParametreCst.InaoAppellation.EAU_VIE_VIN_MARNE_FINE_CHAMPENOISE &&
                    string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.LibelleCIEL = "IG Fine champenoise";
                    iteration.LibFiscal = VinAlcLibelleFiscauxCst.DRMCHAMPAGNE_ALCOOLFINECHAMPAGNE;
                }
                // Marc
                else if (vinAlc.InaoAppelationId == ParametreCst.InaoAppellation.EAU_VIE_MARC_CHAMPAGNE &&
                    string.Equals(vinAlc.DematLibelleFiscal, VinAlcLibelleFiscauxCst.ALCOOL_AUTRE_SUP_18, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.LibelleCIEL = "IG Marc champenois";
                    iteration.LibFiscal = VinAlcLibelleFiscauxCst.DRMCHAMPAGNE_ALCOOLMARCCHAMPAGNE;
                }
            }
            else if (EnumHelper.GetValueOfEnum<ParametreCst.TypeContenant>(iteration.TypeContenant) == ParametreCst.TypeContenant.ProduitsNonAlcooliques)
            {
                // Non-alcoholic products of these appellations are all reported as spirit raw
                // materials, whichever of the three appellations they carry.
                iteration.LibelleCIEL = "Matières premières spiritueux";
                iteration.LibFiscal = VinAlcLibelleFiscauxCst.MATPREMIERESSPIRIT;
            }
        }
        #endregion

        #region Operation

        private delegate string MethodeCodeSelection(DRMBalanceIterationBALAN iteration);

        /// <summary>
        /// Builds one alternation of all keys of the replacement table, each escaped so it is
        /// matched literally; keys "a.b" and "c" would give the pattern "a\.b|c". It is built once,
        /// when the class is initialised.
        /// </summary>
        private static Regex _regexCarSpeciauxXMLARemplacer = new Regex(string.Join("|", ParametreCst.ParametreRegistreCave.CorrespondanceCarSpeciauxXMLARemplacer.Keys.Select(k => Regex.Escape(k))));
        #endregion
    }
}
