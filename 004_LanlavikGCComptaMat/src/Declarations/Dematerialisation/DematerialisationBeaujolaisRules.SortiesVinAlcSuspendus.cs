/*
 * Builds the suspended-wine exits section of a Beaujolais declaration by sorting each movement
 * iteration into one output element and adding its quantity there.
 * AjouterMouvementSortiesVinAlcSuspendus runs the iteration through an ordered chain of nature and
 * circulation tests, and the first test that matches decides where it is counted; it also records
 * the chosen tag in iteration.CodeBalise. Bulk movements are passed to AjouterSortieDAA, which
 * chooses among relogement, contract, export, CRD and France branches and sets the tag itself. The
 * document-based helpers fetch an accompanying document, look for an existing entry with the same
 * keys and either add to it or append a new one, so movements that share a document are summed
 * into one entry. Every quantity comes from DonnerQuantiteBeaujolais, and messages from document
 * lookups are merged into the BusinessResult returned to the caller.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
using Lanlavik.GC.DB;
using System.Collections.Generic;
using System;
using System.Linq;
using Elmeren.GC.WCF;
using Elmeren.GC.WCF.DataObjects;
using Lanlavik.GC.ComptaMat.Declarations.Item;
using Lanlavik.Data;
using Globales = Lanlavik.GC.ComptaMat.Globales;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Génération de l'XML à destination de veille réglementaire pour un établissement fiscal en Beaujolais.
    /// </summary>
    public static partial class DematerialisationBeaujolaisRules
    {
        /// <summary>
        /// Ajouter un mouvement sorties vin alc suspendus.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
        /// <param name="dicMouvementRepliRenoncement">Dictionnaire de mouvement pour suivre l'état repli renoncement.</param>
        /// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterMouvementSortiesVinAlcSuspendus(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, Dictionary<Guid, Boolean> dicMouvementRepliRenoncement, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            // Only branches that call a helper returning a BusinessResult put messages here; the
            // branches that sum a quantity directly add nothing, so for them an empty result is
            // returned.
            BusinessResult resultat = new BusinessResult();
            // The tests below are ordered and exclusive: an iteration is counted only in the first
            // element whose test matches. Reordering branches therefore changes where overlapping
            // movements are declared; for example, a repli that would also pass a later test is
            // only summed as repli.
            if (MvtComptaMatNatureRules.EstRepli(iteration))
            {
                Boolean isRenoncement;

                // A movement id missing from the dictionary leaves isRenoncement at its default of
                // false, so that repli is declared as a plain repli and not as a renunciation.
                dicMouvementRepliRenoncement.TryGetValue(iteration.MvtComptaMatId.Value, out isRenoncement);
                if (isRenoncement)
                {
                    // The quantity is added, not assigned, so several renunciation movements in
                    // one declaration accumulate: 12 then 8 give 20 in Renoncement.
                    sortiesVinSuspendus.Renoncement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                    // Setting the Specified flag marks Renoncement as present so the serializer
                    // writes the element, even when the running total happens to be zero.
                    sortiesVinSuspendus.RenoncementSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.SortieRenonciation;
                }
                else
                {
                    // Same accumulation as for renunciation, but into Repli; the two totals stay
                    // separate, so one movement never counts in both.
                    sortiesVinSuspendus.Repli += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                    sortiesVinSuspendus.RepliSpecified = true;
                    iteration.CodeBalise = CodeBaliseEnum.SortieRepli;
                }
            }
            else if (MvtComptaMatNatureRules.EstDeclassement(iteration))
            {
                // Declassement is tested after repli, so only movements that are not replis are
                // summed here.
                sortiesVinSuspendus.Declassement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.DeclassementSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortieDeclassement;
            }
            else if (String.Equals(iteration.NatureMvt, MvtComptaMatNature.ProduitFini.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // NatureMvt is a string, so it is compared with the enum's data value while
                // ignoring case; a nature stored in a different case still matches.
                sortiesVinSuspendus.TransfertProduit += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.TransfertProduitSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortieTransfertProduitFini;
            }
            else if (MvtComptaMatNatureRules.EstDegustationConsoFam(iteration))
            {
                // Tasting and family consumption movements share one total,
                // SortieConsommationDegustation.
                sortiesVinSuspendus.SortieConsommationDegustation += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.SortieConsommationDegustationSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortieConsommationDegust;
            }
            else if (String.Equals(iteration.NatureMvt, MvtComptaMatNature.TransfoCPetVPF.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // The TransfoCPetVPF nature is matched by string value, ignoring case, and its
                // quantity goes to TransformationEffervescent.
                sortiesVinSuspendus.TransformationEffervescent += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.TransformationEffervescentSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortieTransformationPF;
            }
            else if (MvtComptaMatNatureRules.EstInventaireDouane(iteration) || String.Equals(iteration.NatureMvt, MvtComptaMatNature.DiversSortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // The correction block is created on the first inventory or miscellaneous-exit
                // movement and reused after that, so all such movements share a single
                // QuantiteCorrection total.
                if (sortiesVinSuspendus.CorrectionInventaireSuspendus == null)
                {
                    sortiesVinSuspendus.CorrectionInventaireSuspendus = new CorrectionInventaire()
                    {
                        QuantiteCorrectionSpecified = true
                    };
                }

                // Inventory corrections and DiversSortie movements add to the same quantity, for
                // example 3 and 2 give a correction of 5.
                sortiesVinSuspendus.CorrectionInventaireSuspendus.QuantiteCorrection += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                // Observations are combined through CompleterObservations on each movement, so the
                // text of every counted movement is merged into the one correction entry and the
                // last movement does not replace the earlier ones.
                sortiesVinSuspendus.CorrectionInventaireSuspendus.Observations = DematerialisationRules.CompleterObservations(sortiesVinSuspendus.CorrectionInventaireSuspendus.Observations, iteration.Observations);
                iteration.CodeBalise = CodeBaliseEnum.SortieCorrectionInventaire;
            }
            else if (EstSortieCRD(iteration) || MvtComptaMatNatureRules.EstApposition(iteration))
            {
                // CRD exits and appositions both go into the CRD list, where AjouterSortieCRD
                // groups them by fiscality.
                AjouterSortieCRD(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, estControleParametres);
                iteration.CodeBalise = CodeBaliseEnum.SortieCRD;
            }
            else if (EstSortieDSAFacture(iteration))
            {
                // Any errors or alerts raised while fetching the accompanying document are carried
                // into this method's result.
                BusinessResult resultatDsaFacture = AjouterSortieDSAFacture(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatDsaFacture);
                iteration.CodeBalise = CodeBaliseEnum.SortieDSAFacture;
            }
            else if (Equals(iteration.ModeCircu, ModeCirculation.Vrac) && !DematerialisationRules.EstSortieSaisieMetierAvecTitreMvt(iteration))
            {
                // No tag is set here because AjouterSortieDAA assigns the DAA tag that matches the
                // branch it takes. Only bulk movements for which EstSortieSaisieMetierAvecTitreMvt
                // is false reach this call; bulk movements that matched an earlier test, such as a
                // repli, never do.
                resultat.Merge(AjouterSortieDAA(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration))
            {
                // This test and the ConditionneFini and distillation tests come after the bulk
                // test, so a bulk movement has already gone to AjouterSortieDAA and never reaches
                // them.
                resultat.Merge(AjouterSortieEmbouteillage(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
                iteration.CodeBalise = CodeBaliseEnum.SortieTravailAFaconEmbouteillage;
            }
            else if (String.Equals(iteration.NatureMvt, MvtComptaMatNature.ConditionneFini.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                resultat.Merge(AjouterSortieAutreTAF(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
                iteration.CodeBalise = CodeBaliseEnum.SortieTravailAFacon;
            }
            else if (MvtComptaMatNatureRules.EstSortieTravailAFaconDistil(iteration))
            {
                // Distillation movements get their own helper and tag; the messages it returns are
                // merged like the others.
                resultat.Merge(AjouterSortieDistillation(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
                iteration.CodeBalise = CodeBaliseEnum.SortieTravailAFaconDistillation;
            }
            else if (Equals(iteration.ModeCircu, ModeCirculation.DAERev))
            {
                // DAERev movements are counted here only when none of the nature tests above
                // matched.
                resultat.Merge(AjouterSortieDSAEx(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres));
                iteration.CodeBalise = CodeBaliseEnum.SortieDSAEx;
            }
            else if (String.Equals(iteration.NatureMvt, MvtComptaMatNature.PertesApresMvt.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // PertesApresMvt is matched by string value, ignoring case, and summed into
                // PertesLies.
                sortiesVinSuspendus.PertesLies += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.PertesLiesSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortiePertesLiees;
            }
            else if (EstMouvementManipulation(iteration))
            {
                // Manipulation is the last test checked, so a movement is counted here only if
                // every earlier test failed.
                sortiesVinSuspendus.SortieManipulation += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
                sortiesVinSuspendus.SortieManipulationSpecified = true;
                iteration.CodeBalise = CodeBaliseEnum.SortieManipulation;
            }
            else
            {
                // A movement that matches no test adds no quantity anywhere; the Neant tag is the
                // only trace it leaves.
                iteration.CodeBalise = CodeBaliseEnum.Neant;
            }
            return resultat;
        }

        /// <summary>
        /// Ajouter un mouvement sortie DAA.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterSortieDAA(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            // Gathers the document lookup messages from whichever branch is taken below.
            BusinessResult resultat = new BusinessResult();
            // Because && binds tighter than ||, this branch is taken when the iteration is a
            // relogement whose nature equals Relogement, or, on its own, when
            // EstRelogementSaisiDansMouvementDivers holds. It is tested first, so a relogement
            // that also has a purchase contract number is still declared as relogement.
            if (MvtComptaMatNatureRules.EstRelogement(iteration) && String.Equals(iteration.NatureMvt, MvtComptaMatNature.Relogement.GetDataValue(), StringComparison.OrdinalIgnoreCase) || MvtComptaMatNatureRules.EstRelogementSaisiDansMouvementDivers(iteration))
            {
                BusinessResult resultatRelogement = AjouterSortieRelogement(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatRelogement);
                iteration.CodeBalise = CodeBaliseEnum.SortieRelogement;
            }
            else if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.NrContratAchat))
            {
                // A non-blank NrContratAchat (whitespace-only counts as blank) sends the movement
                // to the contract list before any test on the country.
                BusinessResult resultatDaa = AjouterSortieDAAContrat(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatDaa);
                iteration.CodeBalise = CodeBaliseEnum.SortieDAAContrat;
            }
            else if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.PaysTaxation) && !PaysRules.EstCodeIsoFrance(iteration.PaysTaxation) && !String.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                // Reached when the taxation country is set, is not France and the fiscal state is
                // not SousCRD; a foreign country with SousCRD falls through to the next branch.
                BusinessResult resultatDaa = AjouterSortieDAAExport(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatDaa);
                iteration.CodeBalise = CodeBaliseEnum.SortieDAAExport;
            }
            else if (String.Equals(iteration.EtatFiscal, EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
            {
                // The SousCRD comparison ignores case, so every remaining movement under CRD lands
                // here, whatever its taxation country.
                BusinessResult resultatDaa = AjouterSortieDAACRD(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatDaa);
                iteration.CodeBalise = CodeBaliseEnum.SortieDAACRD;
            }
            else
            {
                // Fallback: a blank taxation country, or France, with a fiscal state other than
                // SousCRD ends up in the France list.
                BusinessResult resultatDaa = AjouterSortieDAAFrance(iteration, sortiesVinSuspendus, centilisation, vinAlc, rapportErreur, fournisseurDonnees, estControleParametres);
                resultat.Merge(resultatDaa);
                iteration.CodeBalise = CodeBaliseEnum.SortieDAAFrance;
            }
            return resultat;
        }

        /// <summary>
        /// Ajouter la sortie CRD.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="vinAlc">The vin alc.</param>
        /// <param name="centilisation">The centilisation.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        private static void AjouterSortieCRD(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, Boolean estControleParametres)
        {
            // The fiscality string is the grouping key: movements with the same fiscality,
            // compared ignoring case, add to one CRD entry, and others get an entry of their own.
            String fiscaliteCRD = DematerialisationFranceLinkRules.DonnerFiscaliteCRD(iteration);
            EchangeBeaujolaisSuspSortiesCrd sortieCRD =
                sortiesVinSuspendus.SortieCRD.FirstOrDefault(x => String.Equals(x.FiscaliteCRD, fiscaliteCRD, StringComparison.OrdinalIgnoreCase));
            // Example: two movements of 30 and 45 with the same fiscality make one entry of 75;
            // with different fiscalities they make two entries.
            if (sortieCRD == null)
            {
                sortieCRD = new EchangeBeaujolaisSuspSortiesCrd()
                {
                    QuantiteSortieCRDSpecified = true,
                    FiscaliteCRD = fiscaliteCRD
                };
                // New entries are appended in the order their fiscality is first met, so the list
                // follows the order in which movements are processed.
                sortiesVinSuspendus.SortieCRD.Add(sortieCRD);
            }

            sortieCRD.QuantiteSortieCRD += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
        }

        /// <summary>
        /// Ajouter la sortie DSA facture.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterSortieDSAFacture(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            BusinessResult resultat = new BusinessResult();
            // The document is fetched before the search because its number, type and recipient
            // excise number form the matching key.
            BusinessResult<DocAccompagnement> resultatDoc = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            resultat.Merge(resultatDoc);
            DocAccompagnement docAccompagnement = resultatDoc.Value;
            // Number and excise number are compared ignoring case and the type exactly, so a
            // second movement whose document number differs only in case is merged into the same
            // entry.
            EchangeBeaujolaisSuspSortiesDsaFactureVrac sortieDsa =
                sortiesVinSuspendus.SortieDSAFactureVrac.FirstOrDefault(x => String.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) &&
                                                                                        x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif &&
                                                                                        String.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            if (sortieDsa == null)
            {
                // The first movement for a document stores the DocAccompagnement returned by the
                // lookup, and later movements are matched against that stored object.
                sortieDsa = new EchangeBeaujolaisSuspSortiesDsaFactureVrac()
                {
                    QuantiteDSAFactureVracSpecified = true,
                    DocumentAccompagnement = docAccompagnement
                };
                sortiesVinSuspendus.SortieDSAFactureVrac.Add(sortieDsa);
            }

            // Movements on the same document accumulate, for example 100 then 50 give 150 for that
            // DSA entry.
            sortieDsa.QuantiteDSAFactureVrac += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);

            return resultat;
        }

        /// <summary>
        /// Ajouter la sortie relogement.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterSortieRelogement(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            BusinessResult resultat = new BusinessResult();
            // Same find-or-add pattern as for DSA invoices, applied to the relogement list.
            BusinessResult<DocAccompagnement> resultatDoc = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            resultat.Merge(resultatDoc);
            DocAccompagnement docAccompagnement = resultatDoc.Value;
            EchangeBeaujolaisSuspSortiesRelogement sortieRelogement =
                sortiesVinSuspendus.SortieRelogement.FirstOrDefault(x => String.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) &&
                                                                                        x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif &&
                                                                                        String.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase));
            // A relogement with a new document combination starts its own entry; a known
            // combination reuses the existing one.
            if (sortieRelogement == null)
            {
                sortieRelogement = new EchangeBeaujolaisSuspSortiesRelogement()
                {
                    QuantiteRelogementSpecified = true,
                    DocumentAccompagnement = docAccompagnement
                };
                sortiesVinSuspendus.SortieRelogement.Add(sortieRelogement);
            }

            // The quantity is added to the matched or newly created relogement entry.
            sortieRelogement.QuantiteRelogement += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return resultat;
        }

        /// <summary>
        /// Ajouter la sortie DAA contrat.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterSortieDAAContrat(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            BusinessResult resultat = new BusinessResult();
            // Country and visa are read once from the iteration; they serve as extra match keys
            // and, for a new entry, as its values. The visa number is the purchase contract
            // number.
            String pays = iteration.PaysTaxation;
            String numeroVisa = iteration.NrContratAchat;
            BusinessResult<DocAccompagnement> resultatDoc = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            resultat.Merge(resultatDoc);
            DocAccompagnement docAccompagnement = resultatDoc.Value;
            // Entries merge only when the document keys, the visa and the country all match,
            // ignoring case, so one document under two contracts yields two entries.
            EchangeBeaujolaisSuspSortiesDaaAvecContrat sortieDAAAvecContrat =
                sortiesVinSuspendus.SortieDAAAvecContrat.FirstOrDefault(x => String.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) &&
                                                                             x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif &&
                                                                             String.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase) &&
                                                                             String.Equals(x.NumeroVisa, numeroVisa, StringComparison.OrdinalIgnoreCase) &&
                                                                             String.Equals(x.Pays, pays, StringComparison.OrdinalIgnoreCase));
            if (sortieDAAAvecContrat == null)
            {
                // The new entry keeps the visa and country that were just matched, so later
                // movements with the same values find it.
                sortieDAAAvecContrat = new EchangeBeaujolaisSuspSortiesDaaAvecContrat()
                {
                    QuantiteDAAAvecContratSpecified = true,
                    DocumentAccompagnement = docAccompagnement,
                    NumeroVisa = numeroVisa,
                    Pays = pays
                };
                sortiesVinSuspendus.SortieDAAAvecContrat.Add(sortieDAAAvecContrat);
            }

            // Example: two movements of 20 and 15 on the same document, contract and country give
            // one entry of 35.
            sortieDAAAvecContrat.QuantiteDAAAvecContrat += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return resultat;
        }

        /// <summary>
        /// Ajouter la sortie DAA export.
        /// </summary>
        /// <param name="iteration">Iteration balan.</param>
        /// <param name="sortiesVinSuspendus">The sorties vin suspendus.</param>
        /// <param name="fournisseurDonnees">The fournisseur donnees.</param>
        /// <param name="centilisation">The centilisation.</param>
        /// <param name="vinAlc">The vin alc.</param>
	/// <param name="rapportErreur">Rapport d'erreurs de la dématerialisation.</param>
        /// <param name="estControleParametres">True si exécuté en contrôle, False si à l'envoi.</param>
        /// <returns>Business result containing list errors / alertes.</returns>
        private static BusinessResult AjouterSortieDAAExport(DRMBalanceIterationBALAN iteration, EchangeBeaujolaisSuspSorties sortiesVinSuspendus, Centilisation centilisation, Parametre.VinAlc vinAlc, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees, Boolean estControleParametres)
        {
            BusinessResult resultat = new BusinessResult();
            // The taxation country is part of the key, so one document used for two countries
            // gives two export entries.
            String pays = iteration.PaysTaxation;
            BusinessResult<DocAccompagnement> resultatDoc = DonnerDocAccompagnement(iteration, rapportErreur, fournisseurDonnees, estControleParametres);
            resultat.Merge(resultatDoc);
            DocAccompagnement docAccompagnement = resultatDoc.Value;
            // Matching follows the same rules as the other document lists, plus a country
            // comparison that ignores case.
            EchangeBeaujolaisSuspSortieDaaExport sortieDAA =
                sortiesVinSuspendus.SortieDAAExport.FirstOrDefault(x => String.Equals(x.DocumentAccompagnement.NumeroJustificatif, docAccompagnement.NumeroJustificatif, StringComparison.OrdinalIgnoreCase) &&
                                                                           x.DocumentAccompagnement.TypeJustificatif == docAccompagnement.TypeJustificatif &&
                                                                           String.Equals(x.DocumentAccompagnement.NumeroAcciseDestinataire, docAccompagnement.NumeroAcciseDestinataire, StringComparison.OrdinalIgnoreCase) &&
                                                                           String.Equals(x.Pays, pays, StringComparison.OrdinalIgnoreCase));
            if (sortieDAA == null)
            {
                // A new export entry stores the document and country used as its key.
                sortieDAA = new EchangeBeaujolaisSuspSortieDaaExport()
                {
                    QuantiteDAAExportSpecified = true,
                    DocumentAccompagnement = docAccompagnement,
                    Pays = pays
                };
                sortiesVinSuspendus.SortieDAAExport.Add(sortieDAA);
            }

            // The quantity is added to the matched or new export entry, so repeated movements on
            // one document and country are summed.
            sortieDAA.QuantiteDAAExport += DonnerQuantiteBeaujolais(iteration, centilisation, vinAlc, rapportErreur, estControleParametres);
            return resultat;
        }
    }
}
