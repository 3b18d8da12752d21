using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Dématérialisation choix DOUANES
    /// </summary>
    public static class DematerialisationDouanesRules
    {
        /// <summary>
        /// Complétion de l'identification de l'établissement par Douanes.
        /// </summary>
        /// <param name="mouvementsBalances">Les MouvementsBalances.</param>
        /// <param name="numeroAccise">Numéro accise de l'établissement</param>
        /// <param name="estControleParametres">Indique que l'on est en mode "Contrôle paramétrage".</param>
        /// <returns>Le résultat du traitement.</returns>
        public static BusinessResult CompleterIdentificationRedevable(MouvementsBalances mouvementsBalances,
                                                                      string numeroAccise, bool estControleParametres)
        {
            // Only the target object is checked. numeroAccise may be null or empty, and it is
            // stored before any check runs, so the object keeps the number even when
            // VerifierNumeroAccise reports it as invalid. The caller gets that verification result
            // back unchanged, and estControleParametres is passed through to it.
            Requires.NotNull(mouvementsBalances, "mouvementsBalances");

            mouvementsBalances.IdentificationRedevable = numeroAccise;

            return DematerialisationRules.VerifierNumeroAccise(mouvementsBalances.IdentificationRedevable, estControleParametres);
        }

        /// <summary>
        /// Initialisation de l'objet des "mouvements de balances" pour un envoi dématérialisé à la Douane.
        /// </summary>
        /// <returns>L'objet des mouvements de balances.</returns>
        public static MouvementsBalances InitialiserDematDouanesMouvementsBalances()
        {
            // A non-null PeriodeTaxation is created here because
            // PeriodeTaxationVersDematDouanesMouvementsBalances rejects an object without one.
            // That method then fills its month and year in place.
            return new MouvementsBalances { PeriodeTaxation = new PeriodeTaxation() };
        }

        /// <summary>
        /// Création du PeriodeTaxation dans le MouvementsBalances à partir des cdocs DRM.
        /// </summary>
        /// <param name="dematDouanesMouvementsBalances">MouvementsBalances.</param>
        /// <param name="dateDRM">Date de la DRM</param>
        /// <returns>Informations de résultat.</returns>
        public static BusinessResult PeriodeTaxationVersDematDouanesMouvementsBalances(
                                 MouvementsBalances dematDouanesMouvementsBalances, DateTime dateDRM)
        {
            // Both the object and its PeriodeTaxation must be present. Building the object with
            // InitialiserDematDouanesMouvementsBalances meets the second condition.
            Requires.NotNull(dematDouanesMouvementsBalances, "dematDouanesMouvementsBalances");
            Requires.NotNull(dematDouanesMouvementsBalances.PeriodeTaxation, "PeriodeTaxation");

            // A fresh result is returned even on success, so callers can merge it without checking
            // for null.
            BusinessResult result = new BusinessResult();

            // DateTime.MinValue stands for "no DRM date". In that case a DateManquante error is
            // returned at once, and PeriodeTaxation keeps whatever month and year it already had.
            if (DateHelper.IsEqualTo(dateDRM, DateTime.MinValue))
            {
                result.AddError(
                    BusinessErrorKindsComptaMat.DRMDematerialisee.DateManquante,
                    BusinessErrorResComptaMat.DRMDematerialisee.DateManquante);
                return result;
            }

            // Only the month and year of the DRM date are kept; the day and time are dropped. For
            // example, any date in the third month gives Mois 3 and the four-digit year in Annee.
            dematDouanesMouvementsBalances.PeriodeTaxation.Mois = dateDRM.Month;
            dematDouanesMouvementsBalances.PeriodeTaxation.Annee = dateDRM.Year;
            return result;
        }

        /// <summary>
        /// Complète l'objet mouvementBalance pour un envoi de dématérialisation à Douane
        /// </summary>
        /// <param name="listeIterationBALAN">Liste d'itération BALAN.</param>
        /// <param name="listeIterationCAPSUDemat">Liste d'itération CAPSUDemat.</param>
        /// <param name="listeIterationNAPUR">Liste d'itération NAPUR.</param>
        /// <param name="listeIterationTITREMVT">Liste d'itération TITREMVT.</param>
        /// <param name="dematDouane">Le douane.</param>
        /// <param name="listeVinAlc">Liste des VinAlc.</param>
        /// <param name="listeLibellesCiel">Liste ded libellés Ciel.</param>
        /// <param name="rapportErreur">The rapport erreur.</param>
        /// <param name="entrepotFiscal">The entrepot fiscal.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales des TAV.</param>
        /// <param name="estControleParametres">Indique que l'on est en mode "Contrôle paramétrage".</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaId">Lie les libellés Ciel aux identifiants des mvt_compta_mat des contrats d'achats.</param>
        public static void CompleterDematDouanesMouvementsBalances(List<DRMBalanceIterationBALAN> listeIterationBALAN,
                                                                   List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSUDemat,
                                                                   List<DRMBalanceIterationNAPUR> listeIterationNAPUR,
                                                                   List<DRMListeTitreIterationTITREMVT> listeIterationTITREMVT,
                                                                   MouvementsBalances dematDouane,
                                                                   List<Parametre.VinAlc> listeVinAlc,
                                                                   List<DRMDematLibelleCiel> listeLibellesCiel,
                                                                   RapportErreurDematerialisation rapportErreur,
                                                                   EntrFisc entrepotFiscal,
                                                                   int nbDecimalesTav,
                                                                   bool estControleParametres,
                                                                   Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaId)
        {
            // Only these three arguments are checked here. The dictionary is an output that the
            // caller owns: it is filled as BALAN lines are read, and it is not cleared first.
            Requires.NotNull(listeIterationBALAN, "listeIterationBALAN");
            Requires.NotNull(dictionnaireLibelleCielParMvtComptaId, "dictionnaireLibelleCielParMvtComptaId");
            Requires.NotNull(listeIterationCAPSUDemat, "listeIterationCAPSUDemat");
            // These per-tag lists of BALAN iterations are filled by
            // TraitementsPostAjoutsMouvements each time a volume is added. They are only checked
            // for negative volumes once every line has been handled, at the end of this method.
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();
            // This does the same job for capsule iterations. It is filled through
            // AjouterCentilisation in TraiterCapsules and checked once at the end.
            Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationCAPSUDemat = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();
            // Each BALAN line is handled on its own, but lines with the same Ciel label add into
            // one shared product balance on dematDouane. That makes the order of lines matter only
            // for which line creates the product and sets its TAV and fiscal label.
            foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALAN)
            {
                // The VinAlc is looked up by id with object.Equals, so a boxed Guid or nullable id
                // is compared by value; the first match wins.
                var vinEtAlcool = listeVinAlc.FirstOrDefault(x => object.Equals(x.Id, iterationBALAN.VinAlcId));
                // Only lines whose movement type is ProduitActivite get the VinAlc label
                // resolution, checks and balance aggregation. Every other type goes to
                // TraiterNonVinAlc, which only reports the line and stamps a tag without adding
                // volume.
                if (string.Equals(iterationBALAN.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.ProduitActivite), StringComparison.OrdinalIgnoreCase))
                {
                    // The returned raw-material label is non-empty only for fiscal labels that map
                    // to a spirit raw material. An empty result sends the line to the plain VinAlc
                    // labels in the else branch.
                    string libelleMatieresPremieres = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinEtAlcool.DematLibelleFiscal);
                    // On ne force le type dont on cherche le libellé CIEL à la catégorie Alcool que si le libelle fiscal correspond à une matière première des alcools spiritueux
                    if (!string.IsNullOrEmpty(libelleMatieresPremieres) && string.Equals(iterationBALAN.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.AlcoolSpiritueux), StringComparison.Ordinal))
                    {
                        // The Ciel label table is matched on Code with a culture-aware,
                        // case-insensitive comparison, and the first hit is used. If nothing
                        // matches, the line keeps the LibelleCIEL and LibFiscal it already had,
                        // and does not fall back to the VinAlc labels.
                        var drmLibelleCiel = listeLibellesCiel.FirstOrDefault(x => string.Compare(libelleMatieresPremieres, x.Code, StringComparison.CurrentCultureIgnoreCase) == 0);
                        if (drmLibelleCiel != null)
                        {
                            // LibelleCIEL is the key that later groups lines into product balances
                            // in AjouterDroitsSuspendus and AjouterDroitsAcquittes. Changing it
                            // here changes which product this line's volume adds to.
                            iterationBALAN.LibelleCIEL = drmLibelleCiel.Libelle;
                            iterationBALAN.LibFiscal = drmLibelleCiel.Code;
                        }
                    }
                    else
                    {
                        // In this case the line takes both labels straight from its VinAlc, which
                        // overwrites any labels already on the iteration.
                        iterationBALAN.LibelleCIEL = vinEtAlcool.DematLibelleCiel;
                        iterationBALAN.LibFiscal = vinEtAlcool.DematLibelleFiscal;
                    }

                    // The checks only write to the error report and never stop processing. The
                    // line is aggregated by TraiterVinAlc whatever they find.
                    VerifierVinAlc(rapportErreur, iterationBALAN, vinEtAlcool, estControleParametres);

                    // TraiterVinAlc may round the iteration's Degre in place, and it adds the
                    // volume to the suspended or paid balance according to DetentionDroit.
                    TraiterVinAlc(iterationBALAN, dematDouane, vinEtAlcool, dicBalisesIterations, nbDecimalesTav,
                        rapportErreur, estControleParametres);
                }
                else
                {
                    // Lines that are not ProduitActivite still reach the Ciel label dictionary
                    // step below, carrying the LibelleCIEL they came with.
                    TraiterNonVinAlc(iterationBALAN, rapportErreur);
                }

                // On remplit le dictionnaire des libellés ciel afin que les balises ENTRE non sureffectation retrouvent le libellé Ciel
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(iterationBALAN.MvtComptaMatDetailId) && !string.IsNullOrEmpty(iterationBALAN.NrContratAchat))
                {
                    // The entry is recorded only when the line has a non-empty detail id and a
                    // purchase contract number. Dictionary.Add throws ArgumentException if the
                    // same detail id shows up twice, or if the caller passed a dictionary that
                    // already holds it.
                    dictionnaireLibelleCielParMvtComptaId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
                }
            }

            // Capsules are handled after all BALAN lines, but they use their own tag dictionary
            // and write only to CompteCRD, so the two passes do not touch each other.
            foreach (DRMBalanceIterationCAPSUDemat iteration in listeIterationCAPSUDemat)
            {
                TraiterCapsules(iteration, dicBalisesIterationCAPSUDemat, dematDouane, rapportErreur, estControleParametres);
            }

            // Transport documents are built by DematerialisationXMLRules and appended to
            // DocumentAccompagnement. Nothing is cleared first, so calling this method twice on
            // one object would add them twice.
            TraiterTitresMouvements(listeIterationTITREMVT, dematDouane, entrepotFiscal, rapportErreur,
                estControleParametres);

            // Non-clearance records are appended to ReleveNonApurement in the same way, again
            // without clearing.
            TraiterReleveNonApurement(listeIterationNAPUR, dematDouane, rapportErreur, estControleParametres);


            // This runs only after every BALAN line has been added, so each tag's list is complete
            // when its volumes are checked for negatives.
            ControlerDictionnaireBalisesIterationBALAN(dicBalisesIterations, rapportErreur, estControleParametres);

            // The capsule tag lists go through the shared control routine, with string.Empty as
            // its third argument.
            DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(dicBalisesIterationCAPSUDemat, rapportErreur,
                string.Empty, estControleParametres);
        }

        /// <summary>
        /// Vérification des paramètres du vinalc
        /// </summary>
        /// <param name="rapportErreur">rd demat</param>
        /// <param name="iterationBALAN">BALAN iteration</param>
        /// <param name="vinEtAlcool">VinAlc</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void VerifierVinAlc(RapportErreurDematerialisation rapportErreur,
                                           DRMBalanceIterationBALAN iterationBALAN, Parametre.VinAlc vinEtAlcool, bool estControleParametres)
        {
            // A fermented premix movement line with a degree of exactly zero is reported. The last
            // flag is true only outside parameter-check mode, while the beer check below always
            // passes true.
            if (string.Equals(vinEtAlcool.DematLibelleFiscal, VinAlcLibelleFiscauxCst.BOISSONS_FERMENTEES_AUTRES_PREMIX, StringComparison.OrdinalIgnoreCase) &&
                object.Equals(iterationBALAN.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin) &&
                iterationBALAN.Degre == 0d)
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.BoissonsFermenteesPremixDoitAvoirDegre"),
                    !estControleParametres);
            }

            // All five conditions must hold together: a movement line, a beer VinAlc paid at
            // bottling, a bottle container, and suspended duty. Only then is this report added,
            // and it always uses true whatever the mode.
            if (object.Equals(iterationBALAN.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin) &&
                vinEtAlcool.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere && vinEtAlcool.EstPaiementMiseBt &&
                string.Equals(iterationBALAN.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.Bouteille),
                              StringComparison.Ordinal) &&
                string.Equals(iterationBALAN.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu,
                              StringComparison.OrdinalIgnoreCase))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.MvtBiereLogeSuspPaiementMiseInterdits"),
                    true);
            }

            // A replacement under suspension with compensation (see EstReplacementSuspension)
            // needs an observation. A value that is only whitespace counts as missing.
            if (EstReplacementSuspension(iterationBALAN) && string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.BaliseObservationObligatoire"),
                    !estControleParametres);
            }

            // A duty-paid "other entry" (ManquantSurPlace with direction Entree) also needs a
            // non-blank observation. The same check for duty-suspended other entries is not made
            // here.
            if (EstAutreEntree(iterationBALAN) &&
                string.Equals(iterationBALAN.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte,
                              StringComparison.OrdinalIgnoreCase)
                && string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.BaliseObservationObligatoire"), !estControleParametres);
            }

            // A duty-paid "other exit" (ManquantSurPlace or destruction, direction Sortie) needs a
            // non-blank observation, and is reported with the same mode-dependent flag.
            if (EstAutreSortie(iterationBALAN) &&
                string.Equals(iterationBALAN.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte,
                              StringComparison.OrdinalIgnoreCase)
                && string.IsNullOrWhiteSpace(iterationBALAN.Observations))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iterationBALAN, rapportErreur,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.RapportErreurDematerialisation.BaliseObservationObligatoire"), !estControleParametres);
            }
        }

        /// <summary>
        /// Traite le vin alc.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="dematDouane">Le douane.</param>
        /// <param name="vinAlc">Le vin alc.</param>
        /// <param name="dicBalisesIterations">Le dictionnaire des balises.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales des TAV.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void TraiterVinAlc(DRMBalanceIterationBALAN iteration, MouvementsBalances dematDouane,
                                          Parametre.VinAlc vinAlc,
                                          Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
                                          int nbDecimalesTav, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // A stock line whose fiscal label allows a degree to be entered, but whose degree is
            // zero, is dropped entirely. No product balance is created, no stock is added, and no
            // CodeBalise is set.
            if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StkVin) && DematerialisationRules.EstLibelleFiscalDegreSaisissable(vinAlc.DematLibelleFiscal) && iteration.Degre == 0)
            {	// Stock : Bière, Boissons fermentées non dénommées ou Boissons fermentées Autres
                return;
            }

            // These two line natures never reach the balances through this path, and no CodeBalise
            // is set on them here.
            if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.Dontsortienregime) ||
                object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.SousLie))
            {
                // Pour ces types de lignes, le degré sera forcé à 100%.
                return;
            }

            // The degree is rounded to nbDecimalesTav on the iteration itself, so the caller's
            // object changes. The product TAV set later is read from DegreDemat, not from this
            // value.
            iteration.Degre = DematerialisationRules.FormaterTAV(iteration.Degre, nbDecimalesTav);

            // DetentionDroit is compared case-insensitively. A value that is neither the paid nor
            // the suspended code adds nothing and leaves CodeBalise unset.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
            {
                AjouterDroitsAcquittes(iteration, dematDouane, vinAlc, dicBalisesIterations, rapportErreur, estControleParametres);
            }
            else if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                AjouterDroitsSuspendus(iteration, dematDouane, vinAlc, dicBalisesIterations, rapportErreur, estControleParametres);
            }
        }

        /// <summary>
        /// Ajoute les droits suspendus
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="dematDouane">Le douane.</param>
        /// <param name="vinAlc">Le vin alc.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void AjouterDroitsSuspendus(DRMBalanceIterationBALAN iteration, MouvementsBalances dematDouane, Parametre.VinAlc vinAlc, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // On renseigne le libellé personnalisé
            DematerialisationRules.RenseignerLibellePersonnalise(iteration);

            // Si le Balances DroitsSuspendus ne contient pas encore d'entrée pour ce produit, on l'ajoute
            ProduitDroitsSuspendus balanceDroitsSuspendusVinAlc = dematDouane.DroitsSuspendus.FirstOrDefault(x => string.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);
            // Products are matched on LibellePersonnalise against the line's LibelleCIEL, ignoring
            // case, so there is one suspended product per Ciel label. Only the first line with a
            // given label creates the product and sets its VinAlc, fiscal label and TAV; later
            // lines with that label only add volumes and observations.
            if (balanceDroitsSuspendusVinAlc == null)
            {
                balanceDroitsSuspendusVinAlc = new ProduitDroitsSuspendus
                {
                    LibellePersonnalise = iteration.LibelleCIEL,
                    BalanceStock = new DroitsSuspendus(),
                    VinAlc = vinAlc
                };

                // A blank fiscal label leaves Libellefiscal unset and LibellefiscalSpecified
                // false, so no fiscal label goes out for this product.
                if (!string.IsNullOrWhiteSpace(vinAlc.DematLibelleFiscal))
                {
                    var libellePourEnvoi = VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(vinAlc.DematLibelleFiscal);
                    // On ne force le libellé fiscal dans le XML qu'à la catégorie alcool spiritueux si le CIEL correspond au type de vinalc concerné
                    if (string.Equals(iteration.TypeContenant, EnumHelper.GetDataValue(ParametreCst.TypeContenant.AlcoolSpiritueux)) && !string.IsNullOrEmpty(libellePourEnvoi))
                    {
                        // The spirit raw-material label replaces the VinAlc fiscal label only when
                        // the container is AlcoolSpiritueux (an ordinal, case-sensitive compare)
                        // and the mapping gives a non-empty label. Otherwise the VinAlc fiscal
                        // label is used.
                        balanceDroitsSuspendusVinAlc.Libellefiscal = libellePourEnvoi;
                        balanceDroitsSuspendusVinAlc.LibellefiscalSpecified = true;
                    }
                    else
                    {
                        balanceDroitsSuspendusVinAlc.Libellefiscal = vinAlc.DematLibelleFiscal;
                        balanceDroitsSuspendusVinAlc.LibellefiscalSpecified = true;
                    }
                }

                // TAV is set only when DegreDemat has a value, and Convert.ToDecimal here uses the
                // current culture's default conversion. A TAV of exactly 100 is reported with the
                // line's entry volume when Sens equals the Entree code exactly, and with its exit
                // volume otherwise.
                if (iteration.DegreDemat != null)
                {
                    balanceDroitsSuspendusVinAlc.TAV = Convert.ToDecimal(iteration.DegreDemat);
                    balanceDroitsSuspendusVinAlc.TAVSpecified = true;

                    if (balanceDroitsSuspendusVinAlc.TAV == 100m)
                    {
                        DematerialisationRules.CompleterRapportErreur(rapportErreur, true,
                            iteration.ProduitCode, iteration.Dt, iteration.ReferencePiece,
                             DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("InterdireDegre100"),
                            string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree)) ? (decimal?)iteration.VolEffEntree : (decimal?)iteration.VolEffSortie,
                            iteration.Sens);
                    }
                }

                // The product is added to the list only when it is created, so later lines with
                // the same label find it again through the lookup above.
                dematDouane.DroitsSuspendus.Add(balanceDroitsSuspendusVinAlc);
            }
            // The observations of every line merged into this product are combined through
            // CompleterObservations, in the order the lines arrive.
            balanceDroitsSuspendusVinAlc.Observations = DematerialisationRules.CompleterObservations(balanceDroitsSuspendusVinAlc.Observations, iteration.Observations);

            // Only movement lines with Sens Entree or Sortie add to period entries or exits. A
            // movement line with any other Sens adds nothing there, but it still updates the end
            // stock below.
            if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterDroitsSuspendusSorties(iteration, balanceDroitsSuspendusVinAlc.BalanceStock, dicBalisesIterations, rapportErreur,
                        estControleParametres, vinAlc);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree),
                                       StringComparison.OrdinalIgnoreCase))
                {
                    AjouterDroitsSuspenduesEntrees(iteration, balanceDroitsSuspendusVinAlc.BalanceStock, dicBalisesIterations, rapportErreur,
                        estControleParametres, vinAlc);
                }
            }
            else if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                // Stock lines add to the opening stock rather than replace it, so several stock
                // lines with one Ciel label add up.
                balanceDroitsSuspendusVinAlc.BalanceStock.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                iteration.CodeBalise = CodeBaliseEnum.Douanes_StockDroitsSuspendus;
            }

            // This runs for every line that reaches here. MettreAJourStockFin keeps a running end
            // stock, unrounded, which TraiterMouvementsBalancesApresCompletion later compares with
            // opening stock plus entries minus exits.
            balanceDroitsSuspendusVinAlc.BalanceStock.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, balanceDroitsSuspendusVinAlc.BalanceStock.StockFinPeriode, vinAlc);
        }

        /// <summary>
        /// Ajoute les droits suspendus entrées
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="droitsSuspendus">Droits suspendus.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        /// <param name="vinAlc">Le vin et l'alcool concerné.</param>
        private static void AjouterDroitsSuspenduesEntrees(DRMBalanceIterationBALAN iteration, DroitsSuspendus droitsSuspendus, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Parametre.VinAlc vinAlc)
        {
            // The entries block is created on first use. A product that only ever gets exits keeps
            // EntreesPeriode null, and the zero checks treat null as zero.
            if (droitsSuspendus.EntreesPeriode == null)
            {
                droitsSuspendus.EntreesPeriode = new DroitsSuspendusEntrees();
            }

            // The branches are tried in order and the first match wins. Any of these production
            // natures, including travail à façon entering the cellar, counts as VolumeProduit, and
            // so never reaches the later travail à façon branch.
            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ChaiEntreeTravailAFaon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Fermentation), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.AjoutIngredients), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TransformationBoissonsPreemballees), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Coupage), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Melange), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Remouillage), StringComparison.OrdinalIgnoreCase))
            {
                droitsSuspendus.EntreesPeriode.VolumeProduit += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsSuspendus.EntreesPeriode.VolumeProduitSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_VolumeProduitDroitsSuspendus;
            }
            else if (EstReplacementSuspension(iteration))
            {
                // The replacements block is created on first use, and only when a line with
                // compensation needs it.
                if (droitsSuspendus.EntreesPeriode.Replacements == null)
                {
                    droitsSuspendus.EntreesPeriode.Replacements = new DroitsSuspendusEntreesReplacements();
                }

                // Replacements are grouped by the year and month of DateAcquittement, held as
                // invariant-culture strings without zero padding. For example, two lines paid in
                // month 5 of the same year add to one Replacement with Mois "5". A line with no
                // DateAcquittement makes .Value throw InvalidOperationException.
                var replacement = droitsSuspendus.EntreesPeriode.Replacements.ReplacementSuspension.FirstOrDefault(x => string.Compare(x.Annee, iteration.DateAcquittement.Value.Year.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(x.Mois, iteration.DateAcquittement.Value.Month.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) == 0);
                if (replacement != null)
                {
                    replacement.Volume += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                }
                else
                {
                    Replacement replacementAjout = new Replacement { Annee = iteration.DateAcquittement.Value.Year.ToString(CultureInfo.InvariantCulture), Mois = iteration.DateAcquittement.Value.Month.ToString(CultureInfo.InvariantCulture), Volume = DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc) };
                    droitsSuspendus.EntreesPeriode.Replacements.ReplacementSuspension.Add(replacementAjout);
                }
                iteration.CodeBalise = CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsSuspendus;
            }
            else if (EstAutreEntree(iteration))
            {
                // ManquantSurPlace with direction Entree goes to AutresEntrees. The duty-suspended
                // gap lines built in GenererEcartDroitsSuspendus land here as well.
                droitsSuspendus.EntreesPeriode.AutresEntrees += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsSuspendus.EntreesPeriode.AutresEntreesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_AutresEntreesDroitsSuspendus;
            }
            else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.RetourATravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.SortieChaiTravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EnvoiATravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReceptionDeTravailAFacon), StringComparison.OrdinalIgnoreCase))
            {
                // Travail à façon natures that were not taken as production above count as
                // TravailAFacon entries.
                droitsSuspendus.EntreesPeriode.TravailAFacon += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsSuspendus.EntreesPeriode.TravailAFaconSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_TravailAFaconDroitsSuspendus;
            }
            else
            {
                // Any other entry nature counts as an ordinary entry under suspended duty.
                droitsSuspendus.EntreesPeriode.EntreeDroitsSuspendus += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsSuspendus.EntreesPeriode.EntreeDroitsSuspendusSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_EntreesDroitsSuspendus;
            }
            // Traitement dans les conditions spécifiques UNIQUEMENT
            DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Ajoute les droits suspendus sorties
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="droitsSuspendus">Droits suspendus.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        /// <param name="vinAlc">Le Vin ou Alcool concerné.</param>
        private static void AjouterDroitsSuspendusSorties(DRMBalanceIterationBALAN iteration, DroitsSuspendus droitsSuspendus, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Parametre.VinAlc vinAlc)
        {
            // The exits block is created on first use, even when SortieTaxable is neither yes nor
            // no and nothing is added to it.
            if (droitsSuspendus.SortiesPeriode == null)
            {
                droitsSuspendus.SortiesPeriode = new DroitsSuspendusSorties();
            }

            // A taxable exit always goes to the current-year column.
            // SortiesAvecPaiementAnneePrecedente is never filled by this method.
            if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
            {
                if (droitsSuspendus.SortiesPeriode.SortiesAvecPaiementDroits == null)
                {
                    droitsSuspendus.SortiesPeriode.SortiesAvecPaiementDroits = new DroitsSuspendusSortiesAvecPaiementDroits();
                }

                droitsSuspendus.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCourante += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                droitsSuspendus.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCouranteSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_SortiesAvecPaiementDroitsSuspendus;
            }
            else if (string.Equals(iteration.SortieTaxable, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase))
            {
                // With SortieTaxable equal to the no code, the line falls through the branches
                // below in order. A SortieTaxable that is neither code adds no volume and keeps
                // its previous CodeBalise, but it is still passed to
                // TraitementsPostAjoutsMouvements.
                if (droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits == null)
                {
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits = new DroitsSuspendusSortiesSansPaiementDroits();
                }

                // Travail à façon natures are tested first, so these lines never count as
                // in-establishment or exempt exits.
                if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ChaiSortieTravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReceptionDeTravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.EnvoiATravailAFacon), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.RetourATravailAFacon), StringComparison.OrdinalIgnoreCase))
                {
                    // Travail à façon
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.TravailAFacon += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.TravailAFaconSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_TravailAFaconSortieDroitsSuspendus;
                }
                else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.AjoutIngredients), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Coupage), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Melange), StringComparison.OrdinalIgnoreCase))
                {
                    // Fabrication autre produit
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.FabricationAutreProduit += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    // Adding ingredients, blending (coupage) and mixing count as making another
                    // product.
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.FabricationAutreProduitSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_FabricationAutreProduitDroitsSuspendus;
                }
                else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.Primeur), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.PrimeurAutorisationdemiseaLaconso), StringComparison.OrdinalIgnoreCase)
                    || Declarations.MvtComptaMatRules.EstDocSortie(iteration.NatureMvt, iteration.Sens)
                        && object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.DansEtablissement)
                        && string.Equals(iteration.Distillerie, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
                {
                    // Lie de vins distillés
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.LiesVinsDistilles += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    // && binds tighter than ||, so this branch takes either of the two Primeur
                    // natures, or an exit document that circulates inside the establishment with
                    // the distillery flag set to yes.
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.LiesVinsDistillesSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_LiesVinsDistillesDroitsSuspendus;
                }
                else if (object.Equals(iteration.ModeCircu, ParametreCst.ModeCirculation.DansEtablissement)
                      && string.Equals(iteration.Distillerie, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                      && string.Equals(iteration.Relogement, CommonCst.CODE_NON, StringComparison.OrdinalIgnoreCase)
                      && !EstRelogementSaisiDansMouvementDivers(iteration))
                {
                    // Sorties dans le même établissement
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives += DematerialisationRules.DonnerVolumeSortie(iteration,
                                                                                                                 vinAlc);
                    // Exits inside the establishment count as definitive only when the distillery
                    // and relocation flags are both the no code and the nature is not
                    // TravailAFacon. A null flag fails the equality test and sends the line to the
                    // later branches.
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_SortiesDefinitivesDroitsSuspendus;
                }
                else if (EstAutreSortie(iteration))
                {
                    // Autres sorties
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    // ManquantSurPlace or destruction with direction Sortie goes here. This is
                    // also where the duty-suspended exit gap lines land, since they carry no
                    // distillery flag.
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_AutresSortiesDroitsSuspendus;
                }
                else
                {
                    // Sorties en exonération de droits
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.SortiesExonerationDroits += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    // Every remaining untaxed exit counts as an exempt exit, so a new exit nature
                    // with no branch of its own ends up here by default.
                    droitsSuspendus.SortiesPeriode.SortiesSansPaiementDroits.SortiesExonerationDroitsSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_SortiesExonerationDroitsDroitsSuspendus;
                }
            }
            // Traitement dans les conditions spécifiques UNIQUEMENT
            DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Ajoute les droits acquittés
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="dematDouane">Le douane.</param>
        /// <param name="vinAlc">Le vin alc.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void AjouterDroitsAcquittes(DRMBalanceIterationBALAN iteration, MouvementsBalances dematDouane,
                                                   Parametre.VinAlc vinAlc,
                                                   Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations,
                                                   RapportErreurDematerialisation rapportErreur,
                                                   bool estControleParametres)
        {
            // On renseigne le libellé personnalisé
            DematerialisationRules.RenseignerLibellePersonnalise(iteration);

            // Si le Balances DroitsAcquittes ne contient pas encore d'entrée pour ce produit, on l'ajoute
            ProduitDroitsAcquittes balanceDroitsAcquittesVinAlc = dematDouane.DroitsAcquittes.FirstOrDefault(x => string.Compare(x.LibellePersonnalise, iteration.LibelleCIEL, StringComparison.OrdinalIgnoreCase) == 0);

            // As with suspended duty, there is one duty-paid product per Ciel label, compared
            // without case, and the first line sets its VinAlc, fiscal label and TAV. Unlike the
            // suspended path, the fiscal label here is never replaced by the spirit raw-material
            // label.
            if (balanceDroitsAcquittesVinAlc == null)
            {
                balanceDroitsAcquittesVinAlc = new ProduitDroitsAcquittes
                {
                    LibellePersonnalise = iteration.LibelleCIEL,
                    BalanceStock = new DroitsAcquittes(),
                    VinAlc = vinAlc
                };

                // A blank fiscal label leaves the product with no fiscal label specified.
                if (!string.IsNullOrWhiteSpace(vinAlc.DematLibelleFiscal))
                {
                    balanceDroitsAcquittesVinAlc.Libellefiscal = vinAlc.DematLibelleFiscal;
                    balanceDroitsAcquittesVinAlc.LibellefiscalSpecified = true;
                }

                if (iteration.DegreDemat != null)
                {
                    // Here the TAV is converted with CultureInfo.CurrentCulture, and a TAV of
                    // exactly 100 is reported the same way as for suspended duty.
                    balanceDroitsAcquittesVinAlc.TAV = Convert.ToDecimal(iteration.DegreDemat, CultureInfo.CurrentCulture);
                    balanceDroitsAcquittesVinAlc.TAVSpecified = true;

                    if (balanceDroitsAcquittesVinAlc.TAV == 100m)
                    {
                        DematerialisationRules.CompleterRapportErreur(rapportErreur, true,
                            iteration.ProduitCode, iteration.Dt, iteration.ReferencePiece,
                             DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("InterdireDegre100"),
                            string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree)) ? (decimal?)iteration.VolEffEntree : (decimal?)iteration.VolEffSortie,
                            iteration.Sens);
                    }
                }

                // The product is added only once, when it is first created for this label.
                dematDouane.DroitsAcquittes.Add(balanceDroitsAcquittesVinAlc);
            }
            // Observations from every line merged into this duty-paid product add up in arrival
            // order.
            balanceDroitsAcquittesVinAlc.Observations = DematerialisationRules.CompleterObservations(balanceDroitsAcquittesVinAlc.Observations, iteration.Observations);

            // Entries are tested before exits here, the reverse of the suspended path, which has
            // no effect since Sens cannot match both.
            if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.MvtVin))
            {
                if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterDroitsAcquittesEntrees(iteration, balanceDroitsAcquittesVinAlc.BalanceStock, dicBalisesIterations,
                                                  rapportErreur,
                                                  estControleParametres, vinAlc);
                }
                else if (string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase))
                {
                    AjouterDroitsAcquittesSorties(iteration, balanceDroitsAcquittesVinAlc.BalanceStock, dicBalisesIterations,
                                                  rapportErreur,
                                                  estControleParametres, vinAlc);
                }
            }
            else if (object.Equals(iteration.NatureLigne, DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                // Duty-paid stock lines add to the opening stock and get the duty-paid stock tag.
                balanceDroitsAcquittesVinAlc.BalanceStock.StockDebutPeriode += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                iteration.CodeBalise = CodeBaliseEnum.Douanes_StockDroitsAcquittes;
            }

            // The running end stock is updated for every line, as on the suspended side.
            balanceDroitsAcquittesVinAlc.BalanceStock.StockFinPeriode = DematerialisationRules.MettreAJourStockFin(iteration, balanceDroitsAcquittesVinAlc.BalanceStock.StockFinPeriode, vinAlc);
        }

        /// <summary>
        /// Ajoute les droits acquittés entrée
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="droitsAcquittes">La balance des droits acquittés.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        /// <param name="vinAlc">Le vin alc.</param>
        private static void AjouterDroitsAcquittesEntrees(DRMBalanceIterationBALAN iteration, DroitsAcquittes droitsAcquittes, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Parametre.VinAlc vinAlc)
        {
            // The duty-paid entries block is created on first use.
            if (droitsAcquittes.EntreesPeriode == null)
            {
                droitsAcquittes.EntreesPeriode = new DroitsAcquittesEntrees();
            }

            // Only ManquantSurPlace with direction Entree counts as another entry; every other
            // duty-paid entry nature counts as a purchase.
            if (EstAutreEntree(iteration))
            {
                droitsAcquittes.EntreesPeriode.AutresEntrees += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsAcquittes.EntreesPeriode.AutresEntreesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_AutresEntreesDroitsAcquittes;
            }
            else
            {
                // Achats et acquisitions en suspension de droits
                droitsAcquittes.EntreesPeriode.Achats += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                droitsAcquittes.EntreesPeriode.AchatsSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_AchatsDroitsAcquittes;
            }
            // Traitement dans les conditions spécifiques UNIQUEMENT
            DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Ajoute les droits acquittés sorties
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="droitsAcquittes">Droits acquittés.</param>
        /// <param name="dicBalisesIterations">dictionnaire des balises</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        /// <param name="vinAlc">Le vin Alc.</param>
        private static void AjouterDroitsAcquittesSorties(DRMBalanceIterationBALAN iteration, DroitsAcquittes droitsAcquittes, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Parametre.VinAlc vinAlc)
        {
            // The duty-paid exits block is created on first use.
            if (droitsAcquittes.SortiesPeriode == null)
            {
                droitsAcquittes.SortiesPeriode = new DroitsAcquittesSorties();
            }

            // Shortages and destructions count as other exits here without a direction check,
            // because only lines with Sens Sortie reach this method from AjouterDroitsAcquittes
            // and GenererEcartDroitsAcquites.
            if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManquantSurPlace), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DestructionSurPredecaveDeBoisson), StringComparison.OrdinalIgnoreCase))
            {
                droitsAcquittes.SortiesPeriode.AutresSorties += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                droitsAcquittes.SortiesPeriode.AutresSortiesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_AutresSortiesDroitsAcquittes;
            }
            else if (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReplacementsuspensionProduit), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReplacementsuspensionEmballage), StringComparison.OrdinalIgnoreCase))
            {
                // Both replacement natures count here whether or not AvecCompensation is set,
                // unlike EstReplacementSuspension, which also requires it.
                droitsAcquittes.SortiesPeriode.ReplacementSuspension += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                droitsAcquittes.SortiesPeriode.ReplacementsuspensionSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsAcquittes;
            }
            else
            {
                // Any other duty-paid exit counts as a sale.
                droitsAcquittes.SortiesPeriode.Ventes += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                droitsAcquittes.SortiesPeriode.VentesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.Douanes_VentesDroitsAcquittes;
            }
            // Traitement dans les conditions spécifiques UNIQUEMENT
            DematerialisationRules.TraitementsPostAjoutsMouvements(dicBalisesIterations, iteration, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Cette ligne correspond à un replacement suspension
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <returns>Faux/Vrai.</returns>
        private static bool EstReplacementSuspension(DRMBalanceIterationBALAN iteration)
        {
            // This is true only for one of the two replacement natures together with
            // AvecCompensation. A replacement without compensation takes the ordinary entry branch
            // in AjouterDroitsSuspenduesEntrees.
            return (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReplacementsuspensionProduit), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ReplacementsuspensionEmballage), StringComparison.OrdinalIgnoreCase)) && iteration.AvecCompensation;
        }

        /// <summary>
        /// Cette ligne correspond à une autre entrée.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <returns>Faux/Vrai.</returns>
        private static bool EstAutreEntree(DRMBalanceIterationBALAN iteration)
        {
            // Only ManquantSurPlace counts as another entry; destruction does not, even with
            // direction Entree.
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManquantSurPlace), StringComparison.OrdinalIgnoreCase) && string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Cette ligne correspond à une autre sortie.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <returns>Faux/Vrai.</returns>
        private static bool EstAutreSortie(DRMBalanceIterationBALAN iteration)
        {
            // Both ManquantSurPlace and destruction count as other exits, but only with direction
            // Sortie.
            return (string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManquantSurPlace), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.DestructionSurPredecaveDeBoisson), StringComparison.OrdinalIgnoreCase)) && string.Equals(iteration.Sens, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Cette ligne correspond à un relogement saisi dans Mouvements divers.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <returns>Faux/Vrai.</returns>
        public static bool EstRelogementSaisiDansMouvementDivers(DRMBalanceIterationBALAN iteration)
        {
            // This is public and checks its argument, unlike the private predicates. It is true
            // only for the TravailAFacon nature, which keeps such lines out of the definitive
            // in-establishment exits.
            Requires.NotNull(iteration, "iteration");
            return string.Equals(iteration.NatureMvt, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.TravailAFacon), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Traitement des capsules.
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="dicBalisesIterationCAPSUDemat">Le dictionnaire des balises.</param>
        /// <param name="dematDouanes">Le douane.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique que l'on est en mode "Contrôle paramétrage".</param>
        private static void TraiterCapsules(DRMBalanceIterationCAPSUDemat iteration, Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> dicBalisesIterationCAPSUDemat,
                                                                                     MouvementsBalances dematDouanes,
                                                                                     RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Both the capsule type and the fiscal category must resolve. If either is null, the
            // capsule line is skipped without any report.
            TypeCapsuleEnum? typeCapsule = DematerialisationRules.DonnerTypeCapsule(iteration);
            CategorieFiscaleCapsuleEnum? fiscalCapsule = DematerialisationXMLRules.DonnerCategorieFiscaleCapsule(iteration);

            if (!typeCapsule.HasValue || !fiscalCapsule.HasValue)
            {
                return;
            }

            // CRD neutralisé
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // A duty-paid capsule is reported (the detention code is compared ordinally and
                // case-sensitively), but it is still added to its CRD account below.
                DematerialisationRules.CompleterRapportErreurDepuisIterationCAPSU(iteration, rapportErreur, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CapsuleCRDEnAcquitte"), estControleParametres);
            }

            // There is one CRD account per pair of capsule type and fiscal category. It is created
            // on first use, and each capsule line then adds its centilisation to it.
            CompteCRD balanceCRD = dematDouanes.CompteCRD.FirstOrDefault(x => x.TypeCapsule == typeCapsule && x.CategorieFiscaleCapsules == fiscalCapsule);
            // S'il n'existe pas encore de compte pour ce type et cette catégorie de capsule, il est créé
            if (balanceCRD == null)
            {
                balanceCRD = new CompteCRD { CategorieFiscaleCapsules = fiscalCapsule.Value, TypeCapsule = typeCapsule.Value };
                dematDouanes.CompteCRD.Add(balanceCRD);
            }

            // The centilisation is added under the PRODO declaration type, and it is also recorded
            // in the capsule tag dictionary for the negative-volume check.
            DematerialisationXMLRules.AjouterCentilisation(balanceCRD, iteration, dicBalisesIterationCAPSUDemat, ParametreCst.TypeDRMPortailDemat.PRODO, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Traitement des titres de mouvements.
        /// </summary>
        /// <param name="listeIterationsTitreMouvement">La liste d'itération des titres de mouvements.</param>
        /// <param name="dematDouanes">Le douane.</param>
        /// <param name="entrFisc">L'entrepot fiscal.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void TraiterTitresMouvements(List<DRMListeTitreIterationTITREMVT> listeIterationsTitreMouvement,
                                                    MouvementsBalances dematDouanes, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Les titres de mouvements sont traités par l'algo dédiés aux douanes.
            dematDouanes.DocumentAccompagnement.AddRange(
                DematerialisationXMLRules.AjouterDocumentAccompagnement(listeIterationsTitreMouvement, entrFisc,
                                                                        rapportErreur, estControleParametres));

        }

        /// <summary>
        /// Traitement des releves non apurement
        /// </summary>
        /// <param name="listeIterationsNAPUR">La liste d'itération des releves non apurement.</param>
        /// <param name="dematDouanes">Le douane.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        private static void TraiterReleveNonApurement(List<DRMBalanceIterationNAPUR> listeIterationsNAPUR, MouvementsBalances dematDouanes,
                                                    RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Les releves non apurement sont traités par l'algo dédiés aux douanes.
            dematDouanes.ReleveNonApurement.AddRange(
                DematerialisationXMLRules.AjouterReleverNonApurement(listeIterationsNAPUR, rapportErreur, estControleParametres));
        }

        /// <summary>
        /// Traite les non vin alcools
        /// </summary>
        /// <param name="iteration">L'itération.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        private static void TraiterNonVinAlc(DRMBalanceIterationBALAN iteration, RapportErreurDematerialisation rapportErreur)
        {
            // AutreProduit lines are ignored without a report, and their CodeBalise is left as it
            // was.
            if (string.Equals(iteration.TypeMvtProduit, EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.AutreProduit), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            // A stock line for a non-VinAlc product is reported as ignored, with flag false. It
            // still gets the paid or suspended stock tag, chosen by DetentionDroit, even though no
            // volume is added to any balance.
            if (iteration.NatureLigne == (DeclarationCst.NatureLigneDRMBalance.StkVin))
            {
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitIgnore"), false);

                // On traite les produits de type "stock" (sans mouvement)
                if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_StockDroitsAcquittes;
                }
                else
                {
                    iteration.CodeBalise = CodeBaliseEnum.Douanes_StockDroitsSuspendus;
                }
            }
            // On ignore tout hormis les "Stock"
            else
            {
                // Every other non-VinAlc movement is reported as not carried onto the DRM, with
                // flag false, and tagged Inconnu.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.MouvementNonReprisSurDRM"), false);
                iteration.CodeBalise = CodeBaliseEnum.Inconnu;
            }
        }

        /// <summary>
        /// Traiter les mouvementsBalances après complétion
        /// </summary>
        /// <param name="iterationsBALAN">Itérations BALAN.</param>
        /// <param name="dematDouane">Le douane.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="nbDecimalesVolumes">Le nb decimales des volumes.</param>
        /// <param name="estControleParametres">Indique si contrôle paramétrage ou dématérialisation.</param>
        /// <returns>Le résultat.</returns>
        public static BusinessResult TraiterMouvementsBalancesApresCompletion(List<DRMBalanceIterationBALAN> iterationsBALAN, MouvementsBalances dematDouane, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, int nbDecimalesVolumes, bool estControleParametres)
        {
            // iterationsBALAN is not checked here. It is only used when a gap line has to be added
            // to it.
            Requires.NotNull(dematDouane, "dematDouane");

            // Nothing is added to this result before the zero-line removal step, so that step
            // always runs. The only other thing added is the stock warning at the end.
            BusinessResult result = new BusinessResult();

            // This becomes true as soon as any ControlerStock call fails for a product or a
            // capsule centilisation. It only affects the result in parameter-check mode.
            bool presenceEcartStock = false;

            foreach (ProduitDroitsAcquittes dematProduitDroitAcquitte in dematDouane.DroitsAcquittes)
            {
                // This is the unrounded running end stock built by MettreAJourStockFin as lines
                // were added.
                decimal stockFinCalculeSelonBalises = dematProduitDroitAcquitte.BalanceStock.StockFinPeriode;
                // This second figure rebuilds the end stock from the rounded tags: formatted
                // opening stock, plus each formatted entry, minus each formatted exit. Each tag is
                // rounded in place before it is added, so the object holds the same values that go
                // into this sum.
                decimal stockFinReelCalculeViaBalises = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);

                // With no entries block, only the opening stock and exits make up the rebuilt
                // figure.
                if (dematProduitDroitAcquitte.BalanceStock.EntreesPeriode != null)
                {
                    dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.Achats = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.Achats, nbDecimalesVolumes);
                    dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees, nbDecimalesVolumes);

                    stockFinReelCalculeViaBalises += dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.Achats;
                    stockFinReelCalculeViaBalises += dematProduitDroitAcquitte.BalanceStock.EntreesPeriode.AutresEntrees;
                }
                // Duty-paid exits are rounded in place and subtracted from the rebuilt figure.
                if (dematProduitDroitAcquitte.BalanceStock.SortiesPeriode != null)
                {
                    dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.AutresSorties = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.AutresSorties, nbDecimalesVolumes);
                    dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension, nbDecimalesVolumes);
                    dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.Ventes = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.Ventes, nbDecimalesVolumes);

                    stockFinReelCalculeViaBalises -= dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.AutresSorties;
                    stockFinReelCalculeViaBalises -= dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.ReplacementSuspension;
                    stockFinReelCalculeViaBalises -= dematProduitDroitAcquitte.BalanceStock.SortiesPeriode.Ventes;
                }

                // The running total is passed first and the rebuilt tag total second, which is the
                // order of GenererEcartDroitsAcquites' parameters stockFinReel and
                // stockFinCalculeViaBalises. For example, if the formatted running end is 6.67 and
                // the tags give 10.00 minus 3.34, which is 6.66, a 0.01 entry gap is added to
                // AutresEntrees.
                GenererEcartDroitsAcquites(iterationsBALAN, nbDecimalesVolumes, dematProduitDroitAcquitte,
                    stockFinCalculeSelonBalises, stockFinReelCalculeViaBalises, rapportErreur, estControleParametres);

                // The stock figures are formatted only after the gap has been added, and the end
                // stock is taken from the running total. The tags plus any gap then match the end
                // stock that goes out.
                dematProduitDroitAcquitte.BalanceStock.StockDebutPeriode = DematerialisationRules.FormaterVolumes(dematProduitDroitAcquitte.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);
                dematProduitDroitAcquitte.BalanceStock.StockFinPeriode = DematerialisationRules.FormaterVolumes(stockFinCalculeSelonBalises, nbDecimalesVolumes);

                // Passing false marks these as product stocks, while the capsule loop below passes
                // true. A failed check only sets the flag here, and the product stays in the list.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, dematProduitDroitAcquitte.BalanceStock.StockDebutPeriode, dematProduitDroitAcquitte.BalanceStock.StockFinPeriode, dematProduitDroitAcquitte.LibellePersonnalise, false))
                {
                    presenceEcartStock = true;
                }
            }

            // The suspended pass follows the same scheme with more tags, including every
            // replacement volume and both columns of exits with payment.
            foreach (ProduitDroitsSuspendus dematProduitDroitSuspendu in dematDouane.DroitsSuspendus)
            {
                // This is the running end stock from MettreAJourStockFin, kept unrounded until
                // after the gap is added.
                decimal stockFinCalculeSelonBalises = dematProduitDroitSuspendu.BalanceStock.StockFinPeriode;
                // The rebuilt figure again starts from the formatted opening stock.
                decimal stockFinReelCalculeViaBalises = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);

                // Entries are rounded in place, each one is added, and the replacements are
                // rounded and added one at a time.
                if (dematProduitDroitSuspendu.BalanceStock.EntreesPeriode != null)
                {
                    dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.AutresEntrees = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.AutresEntrees, nbDecimalesVolumes);
                    dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.EntreeDroitsSuspendus = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.EntreeDroitsSuspendus, nbDecimalesVolumes);
                    dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.TravailAFacon = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.TravailAFacon, nbDecimalesVolumes);
                    dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.VolumeProduit = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.VolumeProduit, nbDecimalesVolumes);

                    stockFinReelCalculeViaBalises += dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.AutresEntrees;
                    stockFinReelCalculeViaBalises += dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.EntreeDroitsSuspendus;
                    stockFinReelCalculeViaBalises += dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.TravailAFacon;
                    stockFinReelCalculeViaBalises += dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.VolumeProduit;

                    // Each replacement is rounded separately before it is added. The sum of
                    // rounded replacements can therefore differ from the rounding of their sum,
                    // which is exactly the gap this pass detects.
                    if (dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.Replacements != null)
                    {
                        foreach (Replacement replacement in dematProduitDroitSuspendu.BalanceStock.EntreesPeriode.Replacements.ReplacementSuspension)
                        {
                            replacement.Volume = DematerialisationRules.FormaterVolumes(replacement.Volume, nbDecimalesVolumes);
                            stockFinReelCalculeViaBalises += replacement.Volume;
                        }
                    }
                }

                // Taxed and untaxed exits are each handled only when their block exists.
                if (dematProduitDroitSuspendu.BalanceStock.SortiesPeriode != null)
                {
                    // Both current-year and previous-year taxed columns are subtracted, though
                    // only the current-year column is ever filled during completion.
                    if (dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits != null)
                    {
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCourante = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCourante, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneePrecedente = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneePrecedente, nbDecimalesVolumes);

                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCourante;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneePrecedente;
                    }

                    // All six untaxed exit tags are rounded in place and subtracted.
                    if (dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits != null)
                    {
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.FabricationAutreProduit = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.FabricationAutreProduit, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.LiesVinsDistilles = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.LiesVinsDistilles, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesExonerationDroits = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesExonerationDroits, nbDecimalesVolumes);
                        dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.TravailAFacon = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.TravailAFacon, nbDecimalesVolumes);

                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.FabricationAutreProduit;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.LiesVinsDistilles;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.SortiesExonerationDroits;
                        stockFinReelCalculeViaBalises -= dematProduitDroitSuspendu.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.TravailAFacon;
                    }
                }

                // The gap goes into AutresEntrees or AutresSorties, because
                // GenererEcartDroitsSuspendus routes a ManquantSurPlace line through the normal
                // entry and exit methods. That is why the inventory netting runs right after it.
                GenererEcartDroitsSuspendus(iterationsBALAN, nbDecimalesVolumes, dematProduitDroitSuspendu,
                    stockFinCalculeSelonBalises, stockFinReelCalculeViaBalises, rapportErreur, estControleParametres);

                // The netting runs after the gap and before the final formatting, so a rounding
                // gap can cancel out against an existing other exit or other entry.
                TraiterMouvementsInventaire(dematProduitDroitSuspendu);

                // Opening and running end stock are formatted last, so they match what is sent
                // out.
                dematProduitDroitSuspendu.BalanceStock.StockDebutPeriode = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.StockDebutPeriode, nbDecimalesVolumes);
                dematProduitDroitSuspendu.BalanceStock.StockFinPeriode = DematerialisationRules.FormaterVolumes(dematProduitDroitSuspendu.BalanceStock.StockFinPeriode, nbDecimalesVolumes);

                // As on the paid side, a failed check only raises presenceEcartStock.
                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, dematProduitDroitSuspendu.BalanceStock.StockDebutPeriode, dematProduitDroitSuspendu.BalanceStock.StockFinPeriode, dematProduitDroitSuspendu.LibellePersonnalise, false))
                {
                    presenceEcartStock = true;
                }
            }

            // Every capsule centilisation's opening and end stock is checked too, with true passed
            // and a label built from the account and the centilisation.
            foreach (CompteCRD compteCRD in dematDouane.CompteCRD)
            {
                // Capsule stocks get no gap line and no zero-line removal in this method.
                foreach (CompteCRDCentilisation centilisation in compteCRD.Centilisation)
                {
                    if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, centilisation.StockDebutPeriode, centilisation.StockFinPeriode, DematerialisationXMLRules.ConstruireLibelleCapsule(compteCRD, centilisation), true))
                    {
                        presenceEcartStock = true;
                    }
                }
            }

            // Zero products are removed only after the stock checks, so products that get dropped
            // have still been checked.
            if (result.IsSuccess)
            {
                result.Merge(SupprimerLigneAZero(dematDouane));
            }

            // The warning is added only in parameter-check mode. In declaration mode, stock
            // problems show up only through whatever ControlerStock wrote to the report.
            if (presenceEcartStock && estControleParametres)
            {
                result.AddWarning(
                    BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif,
                    ApplicationResources.Instance.GetString(
                        "ComptaMat.Declarations.Erreur.DRMDematerialisee.StockNegatifEtInventaire"));
            }

            return result;
        }

        /// <summary>
        /// Test si les lignes droits suspendus sont à zéro.
        /// </summary>
        /// <param name="produitDroitsSuspendus">Les produits de droits suspendus.</param>
        /// <returns>Une valeur indiquant si les lignes droits suspendus sont à zéro.</returns>
        internal static bool EstLigneDroitSuspendusAZero(ProduitDroitsSuspendus produitDroitsSuspendus)
        {
            // A missing product counts as zero, so it would be removed.
            if (produitDroitsSuspendus == null)
            {
                return true;
            }

            // A product with no BalanceStock stays at true and is treated as all zero.
            bool aZero = true;

            if (produitDroitsSuspendus.BalanceStock != null)
            {
                // Opening and end stock have no Specified flag and must both be exactly zero. If
                // either is non-zero, the product is kept.
                aZero = produitDroitsSuspendus.BalanceStock.StockDebutPeriode == decimal.Zero
                     && produitDroitsSuspendus.BalanceStock.StockFinPeriode == decimal.Zero;

                if (aZero)
                {
                    // The entry checks run only while everything is still zero, so they stop at
                    // the first non-zero figure.
                    aZero = EstLigneDroitSuspendusEntreesAZero(produitDroitsSuspendus.BalanceStock.EntreesPeriode);
                }

                // A null exits block leaves the result as it stands; missing exits count as zero.
                if (aZero && produitDroitsSuspendus.BalanceStock.SortiesPeriode != null)
                {
                    if (produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits != null)
                    {
                        // A column counts as zero when its value is zero or its Specified flag is
                        // false. An unspecified column with a non-zero value still counts as zero
                        // here.
                        aZero = (produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCourante == decimal.Zero || !produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneeCouranteSpecified)
                            && (produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneePrecedente == decimal.Zero || !produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesAvecPaiementDroits.SortiesAvecPaiementAnneePrecedenteSpecified);
                    }

                    if (aZero)
                    {
                        // The untaxed exits are checked last, only when everything before them was
                        // zero.
                        aZero = EstLigneDroitSuspendusSortieSansPaiementAZero(produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits);
                    }
                }
            }

            return aZero;
        }

        /// <summary>
        /// Teste si les sorties sans paiement des droits suspendus sont à zéro.
        /// </summary>
        /// <param name="sortiesSansPaiementDroits">Les sorties sans paiement.</param>
        /// <returns>Une valeur indiquant si les sorties sans paiement des droits suspendus sont à zéro.</returns>
        private static bool EstLigneDroitSuspendusSortieSansPaiementAZero(
            DroitsSuspendusSortiesSansPaiementDroits sortiesSansPaiementDroits)
        {
            // A null untaxed block counts as zero.
            if (sortiesSansPaiementDroits != null)
            {
                // All six untaxed exit columns must be zero or unspecified. For example,
                // TraiterMouvementsInventaire can zero AutresSorties and clear its flag, and that
                // column then counts as zero.
                return (sortiesSansPaiementDroits.AutresSorties == decimal.Zero || !sortiesSansPaiementDroits.AutresSortiesSpecified)
                    && (sortiesSansPaiementDroits.FabricationAutreProduit == decimal.Zero || !sortiesSansPaiementDroits.FabricationAutreProduitSpecified)
                    && (sortiesSansPaiementDroits.LiesVinsDistilles == decimal.Zero || !sortiesSansPaiementDroits.LiesVinsDistillesSpecified)
                    && (sortiesSansPaiementDroits.SortiesDefinitives == decimal.Zero || !sortiesSansPaiementDroits.SortiesDefinitivesSpecified)
                    && (sortiesSansPaiementDroits.SortiesExonerationDroits == decimal.Zero || !sortiesSansPaiementDroits.SortiesExonerationDroitsSpecified)
                    && (sortiesSansPaiementDroits.TravailAFacon == decimal.Zero || !sortiesSansPaiementDroits.TravailAFaconSpecified);
            }

            return true;
        }

        /// <summary>
        /// Teste si les entrées des droits suspendus sont à zéro.
        /// </summary>
        /// <param name="entreesPeriode">Les entrées de la période.</param>
        /// <returns>Une valeur indiquant si les entrées sont à zéro.</returns>
        private static bool EstLigneDroitSuspendusEntreesAZero(DroitsSuspendusEntrees entreesPeriode)
        {
            // A null entries block counts as zero.
            if (entreesPeriode != null)
            {
                // Replacements count by presence, not by volume: any replacement at all, even one
                // of volume zero, keeps the product.
                return (entreesPeriode.AutresEntrees == decimal.Zero || !entreesPeriode.AutresEntreesSpecified)
                    && (entreesPeriode.EntreeDroitsSuspendus == decimal.Zero || !entreesPeriode.EntreeDroitsSuspendusSpecified)
                    && (entreesPeriode.Replacements == null || entreesPeriode.Replacements.ReplacementSuspension.Count == 0)
                    && (entreesPeriode.TravailAFacon == decimal.Zero || !entreesPeriode.TravailAFaconSpecified)
                    && (entreesPeriode.VolumeProduit == decimal.Zero || !entreesPeriode.VolumeProduitSpecified);
            }

            return true;
        }

        /// <summary>
        /// Test si les lignes droits acquittés sont à zéro.
        /// </summary>
        /// <param name="produitDroitsAcquittes">Les produits de droits acquittés.</param>
        /// <returns>Une valeur indiquant si les lignes droits acquittés sont à zéro.</returns>
        internal static bool EstLigneDroitAcquittesAZero(ProduitDroitsAcquittes produitDroitsAcquittes)
        {
            // A missing duty-paid product counts as zero.
            if (produitDroitsAcquittes == null)
            {
                return true;
            }

            // A product with no BalanceStock stays at true and is removed.
            bool aZero = true;

            if (produitDroitsAcquittes.BalanceStock != null)
            {
                // The stock figures must both be exactly zero, as on the suspended side.
                aZero = produitDroitsAcquittes.BalanceStock.StockDebutPeriode == decimal.Zero
                     && produitDroitsAcquittes.BalanceStock.StockFinPeriode == decimal.Zero;

                if (aZero)
                {
                    // Entries are checked only while everything is still zero.
                    aZero = EstLigneDroitAcquittesEntreesAZero(produitDroitsAcquittes.BalanceStock.EntreesPeriode);
                }

                if (aZero)
                {
                    // Exits are checked last.
                    aZero = EstLigneDroitAcquittesSortiesPeriodeAZero(produitDroitsAcquittes.BalanceStock.SortiesPeriode);
                }
            }

            return aZero;
        }

        /// <summary>
        /// Teste si les entrées des droits acquittés sont à zéro.
        /// </summary>
        /// <param name="entreesPeriode">Les entrées de la période.</param>
        /// <returns>Une valeur indiquant si les entrées sont à zéro.</returns>
        private static bool EstLigneDroitAcquittesEntreesAZero(DroitsAcquittesEntrees entreesPeriode)
        {
            // A null entries block or two entry columns that are each zero or unspecified count as
            // zero.
            return entreesPeriode == null || ((entreesPeriode.Achats == decimal.Zero || !entreesPeriode.AchatsSpecified) && (entreesPeriode.AutresEntrees == decimal.Zero || !entreesPeriode.AutresEntreesSpecified));
        }

        /// <summary>
        /// Teste si les sorties de la période des droits acquittés sont à zéro.
        /// </summary>
        /// <param name="sortiesPeriode">Les sorties de la période.</param>
        /// <returns>Une valeur indiquant si les sorties sont à zéro.</returns>
        private static bool EstLigneDroitAcquittesSortiesPeriodeAZero(DroitsAcquittesSorties sortiesPeriode)
        {
            // A null exits block counts as zero.
            if (sortiesPeriode != null)
            {
                // Note that the replacement column's flag is named ReplacementsuspensionSpecified,
                // with a lower-case s, as set in AjouterDroitsAcquittesSorties.
                return (sortiesPeriode.AutresSorties == decimal.Zero || !sortiesPeriode.AutresSortiesSpecified)
                    && (sortiesPeriode.ReplacementSuspension == decimal.Zero || !sortiesPeriode.ReplacementsuspensionSpecified)
                    && (sortiesPeriode.Ventes == decimal.Zero || !sortiesPeriode.VentesSpecified);
            }

            return true;
        }

        /// <summary>
        /// Supprime les lignes à zéro.
        /// </summary>
        /// <param name="dematDouane">Le douane.</param>
        /// <returns>Informations de résultat.</returns>
        private static BusinessResult SupprimerLigneAZero(MouvementsBalances dematDouane)
        {
            // This result is always empty; the method reports nothing and only changes the two
            // product lists.
            BusinessResult result = new BusinessResult();

            // Zero products are collected first and removed afterwards, because removing from a
            // List while a foreach runs over it throws InvalidOperationException.
            var produitDroitsSuspendusAZero = new List<ProduitDroitsSuspendus>();
            foreach (ProduitDroitsSuspendus produitDroitsSuspendus in dematDouane.DroitsSuspendus)
            {
                if (EstLigneDroitSuspendusAZero(produitDroitsSuspendus))
                {
                    produitDroitsSuspendusAZero.Add(produitDroitsSuspendus);
                }
            }

            if (produitDroitsSuspendusAZero.Count > 0)
            {
                // RemoveAll matches through IndexOf, which uses the product type's Equals, and
                // removes every matching entry in one pass.
                dematDouane.DroitsSuspendus.RemoveAll(ds => produitDroitsSuspendusAZero.IndexOf(ds) != -1);
            }

            // Duty-paid products are collected and removed the same way.
            var produitDroitsAcquittesAZero = new List<ProduitDroitsAcquittes>();
            foreach (ProduitDroitsAcquittes produitDroitsAcquittes in dematDouane.DroitsAcquittes)
            {
                if (EstLigneDroitAcquittesAZero(produitDroitsAcquittes))
                {
                    produitDroitsAcquittesAZero.Add(produitDroitsAcquittes);
                }
            }

            if (produitDroitsAcquittesAZero.Count > 0)
            {
                // The remaining duty-paid products keep their original order.
                dematDouane.DroitsAcquittes.RemoveAll(ds => produitDroitsAcquittesAZero.IndexOf(ds) != -1);
            }

            return result;
        }

        /// <summary>
        /// Génération des écarts droits suspendus
        /// </summary>
        /// <param name="iterationsBALAN">Itérations BALAN</param>
        /// <param name="nbDecimalesVolumes">Le nb decimales des volumes.</param>
        /// <param name="produitDroitsSuspendus">Le produits des droits suspendus.</param>
        /// <param name="stockFinReel">Stock fin réel.</param>
        /// <param name="stockFinCalculeViaBalises">Stock fin calculé via les balises</param>
        /// <param name="rapportErreur">Registre d'erreur.</param>
        /// <param name="estControleParametres">Est un controle paramètre.</param>
        private static void GenererEcartDroitsSuspendus(List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes, ProduitDroitsSuspendus produitDroitsSuspendus, decimal stockFinReel, decimal stockFinCalculeViaBalises, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // The first value is the running end stock, formatted here. The second is already the
            // sum of formatted tags, so only a real rounding difference adds a gap line.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
            {
                // A local tag dictionary is used and then thrown away, so the gap line does not
                // join the negative-volume check of the main completion pass.
                Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalises = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();

                // The gap line is a ManquantSurPlace with SortieTaxable set to no. That sends an
                // entry to AutresEntrees through EstAutreEntree and an exit to AutresSorties
                // through EstAutreSortie. It carries the product's label and container type.
                DRMBalanceIterationBALAN ecart = new DRMBalanceIterationBALAN
                {
                    NatureMvt = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManquantSurPlace),
                    SortieTaxable = CommonCst.CODE_NON,
                    LibelleCIEL = produitDroitsSuspendus.LibellePersonnalise,
                    TypeContenant = produitDroitsSuspendus.TypeContenant
                };

                // If the running total is higher, the difference is added as an entry. For
                // example, running 6.67 against tags 6.66 gives an entry of 0.01.
                if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
                {
                    // The observation text includes the gap volume, and it is also appended to the
                    // product's observations.
                    ecart.Sens = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    ecart.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalises, nbDecimalesVolumes);
                    ecart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", ecart.VolEffEntree);
                    AjouterDroitsSuspenduesEntrees(ecart, produitDroitsSuspendus.BalanceStock, dicBalises, rapportErreur, estControleParametres, produitDroitsSuspendus.VinAlc);
                    produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, ecart.Observations);
                }
                else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
                {
                    // If the running total is lower, the difference is subtracted as an untaxed
                    // exit, and its observation is recorded on the product in the same way.
                    ecart.Sens = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    ecart.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalises - stockFinReel, nbDecimalesVolumes);
                    ecart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", ecart.VolEffSortie);
                    AjouterDroitsSuspendusSorties(ecart, produitDroitsSuspendus.BalanceStock, dicBalises, rapportErreur, estControleParametres, produitDroitsSuspendus.VinAlc);
                    produitDroitsSuspendus.Observations = DematerialisationRules.CompleterObservations(produitDroitsSuspendus.Observations, ecart.Observations);
                }
                // The gap line is appended to the caller's list with the CodeBalise set by the
                // entry or exit method, so it appears with the other lines. A null list throws
                // only when a gap actually occurs.
                iterationsBALAN.Add(ecart);
            }
        }

        /// <summary>
        /// Génération des écarts droits acquites.
        /// </summary>
        /// <param name="iterationsBALAN">Itérations BALAN</param>
        /// <param name="nbDecimalesVolumes">Le nb decimales des volumes.</param>
        /// <param name="produitDroitsAcquites">Le produits des droits acquites.</param>
        /// <param name="stockFinReel">Stock fin réel.</param>
        /// <param name="stockFinCalculeViaBalises">Stock fin calculé via les balises</param>
        /// <param name="rapportErreur">Registre d'erreur.</param>
        /// <param name="estControleParametres">Est un controle paramètre.</param>
        private static void GenererEcartDroitsAcquites(List<DRMBalanceIterationBALAN> iterationsBALAN, int nbDecimalesVolumes, ProduitDroitsAcquittes produitDroitsAcquites, decimal stockFinReel, decimal stockFinCalculeViaBalises, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // The duty-paid gap uses the same comparison: the formatted running total against the
            // sum of formatted tags.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) != stockFinCalculeViaBalises)
            {
                Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalises = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();
                // The duty-paid gap line sets only the nature, not the label or container.
                // ManquantSurPlace sends it to AutresEntrees or AutresSorties.
                DRMBalanceIterationBALAN ecart = new DRMBalanceIterationBALAN() { NatureMvt = EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ManquantSurPlace) };
                // A higher running total is added as another entry, with an observation naming the
                // volume.
                if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) > stockFinCalculeViaBalises)
                {
                    ecart.Sens = Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Entree);
                    ecart.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalises, nbDecimalesVolumes);
                    ecart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", ecart.VolEffEntree);
                    AjouterDroitsAcquittesEntrees(ecart, produitDroitsAcquites.BalanceStock, dicBalises, rapportErreur, estControleParametres, produitDroitsAcquites.VinAlc);
                    produitDroitsAcquites.Observations = DematerialisationRules.CompleterObservations(produitDroitsAcquites.Observations, ecart.Observations);
                }
                else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolumes) < stockFinCalculeViaBalises)
                {
                    // A lower running total is added as another exit, because
                    // AjouterDroitsAcquittesSorties checks ManquantSurPlace first.
                    ecart.Sens = Lanlavik.Data.EnumHelper.GetDataValue(ParametreCst.MvtComptaMatSens.Sortie);
                    ecart.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalises - stockFinReel, nbDecimalesVolumes);
                    ecart.Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", ecart.VolEffSortie);
                    AjouterDroitsAcquittesSorties(ecart, produitDroitsAcquites.BalanceStock, dicBalises, rapportErreur, estControleParametres, produitDroitsAcquites.VinAlc);
                    produitDroitsAcquites.Observations = DematerialisationRules.CompleterObservations(produitDroitsAcquites.Observations, ecart.Observations);
                }
                // The line is appended to the caller's list like the suspended gap lines.
                iterationsBALAN.Add(ecart);
            }
        }

        /// <summary>
        /// Traite les mouvements liés à l'inventaire.
        /// </summary>
        /// <param name="produitDroitsSuspendus">Le Produit et ses droits suspendus.</param>
        private static void TraiterMouvementsInventaire(ProduitDroitsSuspendus produitDroitsSuspendus)
        {
            // Netting happens only when entries, exits and the untaxed exit block all exist.
            // Otherwise other entries and other exits stay as they are.
            if (produitDroitsSuspendus.BalanceStock.EntreesPeriode != null && produitDroitsSuspendus.BalanceStock.SortiesPeriode != null && produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits != null)
            {
                // Both figures are read before either is changed, so each branch works from the
                // original values.
                decimal balisEntreeAutresSorties = produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees;
                decimal balisSortieAutresSorties = produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties;

                // Only the net amount stays on the larger side, and the other side is zeroed and
                // marked unspecified. For example, AutresEntrees 2.00 with AutresSorties 0.50
                // becomes AutresEntrees 1.50 with no AutresSorties.
                if (balisEntreeAutresSorties > balisSortieAutresSorties)
                {
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = balisEntreeAutresSorties - balisSortieAutresSorties;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
                }
                else if (balisEntreeAutresSorties < balisSortieAutresSorties)
                {
                    // When exits are larger, the net amount stays on AutresSorties and the other
                    // entries are cleared.
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = balisSortieAutresSorties - balisEntreeAutresSorties;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntreesSpecified = false;
                }
                else
                {
                    // When the two are equal, both are zeroed and marked unspecified, so neither
                    // tag is sent and the zero checks can drop the product.
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = false;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntrees = decimal.Zero;
                    produitDroitsSuspendus.BalanceStock.EntreesPeriode.AutresEntreesSpecified = false;
                }
            }
        }

        /// <summary>
        /// Controle le dictionnaire listant les balises réalisées avec BALAN.
        /// </summary>
        /// <param name="dicBalisesIterations">Dictionnaire des balises.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs.</param>
        /// <param name="estControleParametres">Indique que l'on est en mode "Contrôle paramétrage".</param>
        public static void ControlerDictionnaireBalisesIterationBALAN(Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> dicBalisesIterations, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Each tag is checked with its own list of iterations. An empty dictionary does
            // nothing.
            Requires.NotNull(dicBalisesIterations, "dicBalisesIterations");
            foreach (var balises in dicBalisesIterations)
            {
                // Le contrôle est réalisé par balise et équivaut à un contrôle par produit
                DematerialisationRules.ControlerVolumesNegatifs(rapportErreur, balises, estControleParametres);
            }
        }

        /// <summary>
        /// Assistant du traitement de la razLibelleCiel.
        /// </summary>
        /// <param name="dematDouane">Les mouvementsBalances.</param>
        /// <param name="listeDRMLibCielDouanes">La liste des DRM lib ciel.</param>
        /// <param name="nbDecimalesVolume">Le nb decimales des volumes.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales des TAV.</param>
        public static void AssistantRazLibelleCiel(MouvementsBalances dematDouane, List<DRMLibCielDouanes> listeDRMLibCielDouanes, int nbDecimalesVolume, int nbDecimalesTav)
        {
            Requires.NotNull(listeDRMLibCielDouanes, "listeDRMLibCielDouanes");
            Requires.NotNull(dematDouane, "dematDouane");
            // Each Ciel label row adds a new product without checking for an existing product with
            // the same label, so a label already in the lists gets a second product.
            foreach (DRMLibCielDouanes drmLibCielDouanes in listeDRMLibCielDouanes)
            {
                // A suspended row gets opening stock equal to the formatted previous month's end,
                // end stock zero, and one untaxed other exit of the same amount, so opening minus
                // exits equals zero. For example, 12.5 gives opening 12.5, AutresSorties 12.5 and
                // end 0. A duty-paid row does the same with a duty-paid other exit. A row with any
                // other detention code is skipped. TAV is sent only when Degre has a value.
                if (string.Equals(drmLibCielDouanes.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    // Droits suspendu
                    dematDouane.DroitsSuspendus.Add(new ProduitDroitsSuspendus
                    {
                        LibellePersonnalise = drmLibCielDouanes.LibelleCielSurPortail,
                        Libellefiscal = drmLibCielDouanes.LibelleFiscal,
                        LibellefiscalSpecified = true,
                        TAV = drmLibCielDouanes.Degre.HasValue ? Convert.ToDecimal(DematerialisationRules.FormaterTAV(drmLibCielDouanes.Degre.Value, nbDecimalesTav)) : 0,
                        TAVSpecified = drmLibCielDouanes.Degre.HasValue,
                        Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.MajDRMCielInformatique"),
                        BalanceStock = new DroitsSuspendus()
                        {
                            StockDebutPeriode = DematerialisationRules.FormaterVolumes(drmLibCielDouanes.StockFinMoisPrecedent, nbDecimalesVolume),
                            StockFinPeriode = decimal.Zero,
                            SortiesPeriode = new DroitsSuspendusSorties()
                            {
                                SortiesSansPaiementDroits = new DroitsSuspendusSortiesSansPaiementDroits()
                                {
                                    AutresSorties = DematerialisationRules.FormaterVolumes(drmLibCielDouanes.StockFinMoisPrecedent, nbDecimalesVolume),
                                    AutresSortiesSpecified = true,
                                }
                            }
                        }
                    });
                }
                else if (string.Equals(drmLibCielDouanes.DetentionDroitId, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.OrdinalIgnoreCase))
                {
                    // Droits acquittés
                    dematDouane.DroitsAcquittes.Add(new ProduitDroitsAcquittes
                    {
                        LibellePersonnalise = drmLibCielDouanes.LibelleCielSurPortail,
                        Libellefiscal = drmLibCielDouanes.LibelleFiscal,
                        LibellefiscalSpecified = true,
                        TAV = drmLibCielDouanes.Degre.HasValue ? Convert.ToDecimal(DematerialisationRules.FormaterTAV(drmLibCielDouanes.Degre.Value, nbDecimalesTav)) : 0,
                        TAVSpecified = drmLibCielDouanes.Degre.HasValue,
                        Observations = ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.MajDRMCielInformatique"),
                        BalanceStock = new DroitsAcquittes()
                        {
                            StockDebutPeriode = DematerialisationRules.FormaterVolumes(drmLibCielDouanes.StockFinMoisPrecedent, nbDecimalesVolume),
                            StockFinPeriode = decimal.Zero,
                            SortiesPeriode = new DroitsAcquittesSorties()
                            {
                                AutresSorties = DematerialisationRules.FormaterVolumes(drmLibCielDouanes.StockFinMoisPrecedent, nbDecimalesVolume),
                                AutresSortiesSpecified = true
                            }
                        }
                    });
                }
            }
        }
    }
}
