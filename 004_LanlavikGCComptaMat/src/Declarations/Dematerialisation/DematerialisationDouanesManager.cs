/*
 * Builds the customs (Douanes) monthly declaration (DRM) as XML. It fixes precision at 5 decimals
 * for volumes and 2 for alcohol strength, and turns off the INAO and interprofession code
 * handling. TraiterDRMDematerialisee loads reference data from the data provider and stops at the
 * first load that fails. It then fills a MouvementsBalances object through
 * DematerialisationDouanesRules and, when asked, serialises it against the "douanes.xsd" schema.
 * The inherited DictionnaireLibelleCielParMvtComptaDetailId is passed both to the completion step
 * and to RenseignerLibelleCielSurContratAchat. DonnerListeCodeBalise and the four Verifier*
 * predicates share one split of tag codes: acquitted or suspended duties, crossed with entries or
 * exits.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes;
using Lanlavik.GC.ComptaMat.Parametre;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public class DematerialisationDouanesManager : DematerialisationXMLManager
    {
        /// <summary>
        /// Number of decimals kept on volumes, passed to the post-completion processing and to the
        /// label reset assistant.
        /// </summary>
        internal override int NbDecimalesVolumes
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Number of decimals kept on the alcohol strength (TAV), passed to the completion step and
        /// to the label reset assistant.
        /// </summary>
        internal override int NbDecimalesTav
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// The customs variant answers false to all three format flags below: volumes not in
        /// litres, no INAO code, no interprofession code.
        /// </summary>
        public override bool EstVolumeEnLitre
        {
            get
            {
                return false;
            }
        }

        public override bool EstGestionCodeINAO
        {
            get
            {
                return false;
            }
        }

        public override bool EstGestionCodeInterpro
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the load, build, check and optional serialise sequence. With doitGenererFichier
        /// false the checks still run, but Value stays null. estControleParametres is forwarded to
        /// each rules step that takes it.
        /// </summary>
        public override BusinessResult<byte[]> TraiterDRMDematerialisee(IDematerialisationManagerDataProvider fournisseurDonnees, Guid entrFiscId, DateTime dtFinDeclaration, List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT, List<DRMBalanceIterationCONTRAT> iterationCONTRAT, RapportErreurDematerialisation rapportErreur, bool doitGenererFichier, bool estControleParametres)
        {
            Lanlavik.Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // The error trace is cleared only for a real generation, so a control-only run leaves
            // the previous trace in place.
            if (doitGenererFichier)
            {
                fournisseurDonnees.EffacerFichierTraceErreur();
            }
            MouvementsBalances mouvementsBalances;

            // Errors pile up through Merge; Value stays null unless an XML is actually produced.
            BusinessResult<byte[]> dematerialisationXml = new BusinessResult<byte[]> { Value = null };

            //on va chercher les vin_alc
            var vinAlc = fournisseurDonnees.DonnerListeVinAlc();
            dematerialisationXml.Merge(vinAlc);
            // An early return is needed after each provider load, because the later steps
            // dereference entrFisc.Value, vinAlc.Value and librairies.Value.
            if (!dematerialisationXml.IsSuccess)
            {
                return dematerialisationXml;
            }

            var entrFisc = fournisseurDonnees.DonnerEntrFisc(entrFiscId);
            dematerialisationXml.Merge(entrFisc);
            if (!dematerialisationXml.IsSuccess)
            {
                return dematerialisationXml;
            }

            var librairies = fournisseurDonnees.DonnerListeLibelleCiel();
            dematerialisationXml.Merge(librairies);
            if (!dematerialisationXml.IsSuccess)
            {
                return dematerialisationXml;
            }

            mouvementsBalances = DematerialisationDouanesRules.InitialiserDematDouanesMouvementsBalances();

            // The results of these two steps are merged but not checked here. Their failures
            // surface at the IsSuccess check further down, after the label reset assistant has
            // run.
            dematerialisationXml.Merge(DematerialisationDouanesRules.CompleterIdentificationRedevable(mouvementsBalances, entrFisc.Value.NrAccise, estControleParametres));
            dematerialisationXml.Merge(DematerialisationDouanesRules.PeriodeTaxationVersDematDouanesMouvementsBalances(mouvementsBalances, dtFinDeclaration));

            // This call returns nothing to merge. Its findings go into rapportErreur, and it fills
            // mouvementsBalances in place.
            DematerialisationDouanesRules.CompleterDematDouanesMouvementsBalances(iterationsBALAN, iterationsCAPSUDemat, iterationsNAPUR, iterationsTITREMVT, mouvementsBalances, vinAlc.Value.ToList(), librairies.Value.ToList(), rapportErreur, entrFisc.Value, NbDecimalesTav, estControleParametres, DictionnaireLibelleCielParMvtComptaDetailId);

            dematerialisationXml.Merge(DematerialisationDouanesRules.TraiterMouvementsBalancesApresCompletion(iterationsBALAN, mouvementsBalances, rapportErreur, dtFinDeclaration, NbDecimalesVolumes, estControleParametres));
            // Existing customs "libellé ciel" records. When there are none (null or empty), the
            // reset assistant is skipped entirely.
            var libelleCielExistants = fournisseurDonnees.DonnerListeDRMLibCielDouanes();

            if (!libelleCielExistants.IsNullOrEmpty())
            {
                DematerialisationDouanesRules.AssistantRazLibelleCiel(mouvementsBalances, libelleCielExistants, NbDecimalesVolumes, NbDecimalesTav);
            }

            // Placed after the reset assistant, so that assistant runs even when the
            // identification, period or post-completion steps failed.
            if (!dematerialisationXml.IsSuccess)
            {
                return dematerialisationXml;
            }

            if (doitGenererFichier)
            {
                // on contrôle la conformité au xsd à l'aide du xsd présent en local
                using (MemoryStream fichierXsd = new MemoryStream())
                {
                    // If the provider cannot supply the XSD, no XML is built. The result keeps
                    // Value null without any error being added here.
                    if (fournisseurDonnees.DonnerFichierXsd(NomFichierXsd, fichierXsd))
                    {

                        // Pour le fichier XML à générer, ne pas mettre les droits acquit
                        mouvementsBalances.DroitsAcquittes.Clear();
                        var xmlCree = CreerXml(typeof(MouvementsBalances), mouvementsBalances, fichierXsd, fournisseurDonnees);
                        dematerialisationXml.Merge(xmlCree);
                        if (!dematerialisationXml.IsSuccess)
                        {
                            return dematerialisationXml;
                        }

                        // Copied only once the creation result has merged successfully.
                        dematerialisationXml.Value = xmlCree.Value;
                    }
                }
            }


            // Reached whether or not a file was generated, but skipped whenever an earlier failure
            // returned. It relies on the dictionary handed to the completion step.
            RenseignerLibelleCielSurContratAchat(iterationCONTRAT);

            return dematerialisationXml;
        }

        /// <summary>
        /// Adds codes for every requested combination; the non-short-circuit &amp; gives the same
        /// result as &amp;&amp; on bools. For example, acquittes and sortie alone give 3 codes:
        /// ventes, replacement en suspension and autres sorties. Setting both entree and sortie
        /// with acquittes gives 5. The groups must match the Verifier* predicates below.
        /// </summary>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            List<CodeBaliseEnum> Declarationlist = new List<CodeBaliseEnum>();
            // For example, acquittes with entree adds the two acquitted entry codes: purchases and
            // other entries.
            if (acquittes & entree)
            {
                Declarationlist.Add(CodeBaliseEnum.Douanes_AchatsDroitsAcquittes);
                Declarationlist.Add(CodeBaliseEnum.Douanes_AutresEntreesDroitsAcquittes);
            }
            if (acquittes & sortie)
            {
                Declarationlist.Add(CodeBaliseEnum.Douanes_VentesDroitsAcquittes);
                Declarationlist.Add(CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsAcquittes);
                Declarationlist.Add(CodeBaliseEnum.Douanes_AutresSortiesDroitsAcquittes);
            }
            if (suspendus & entree)
            {
                Declarationlist.Add(CodeBaliseEnum.Douanes_VolumeProduitDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_EntreesDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_TravailAFaconDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_AutresEntreesDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_AchatsCapsules);
                Declarationlist.Add(CodeBaliseEnum.Douanes_RetoursCapsules);
                Declarationlist.Add(CodeBaliseEnum.Douanes_ExcedentsCapsules);
            }
            if (suspendus & sortie)
            {
                Declarationlist.Add(CodeBaliseEnum.Douanes_TravailAFaconSortieDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_SortiesAvecPaiementDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_SortiesDefinitivesDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_FabricationAutreProduitDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_LiesVinsDistillesDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_AutresSortiesDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_SortiesExonerationDroitsDroitsSuspendus);
                Declarationlist.Add(CodeBaliseEnum.Douanes_UtilisationsCapsules);
                Declarationlist.Add(CodeBaliseEnum.Douanes_DestructionsCapsules);
                Declarationlist.Add(CodeBaliseEnum.Douanes_ManquantsCapsules);
            }

            return Declarationlist;
        }
        /// <summary>
        /// Turns each code into its resource string inside one of four groups. The predicates are
        /// tried in this order: acquitted entries, suspended entries, acquitted exits, suspended
        /// exits. A code matching none is dropped.
        /// </summary>
        public override List<string> TrierCodesBalise(List<CodeBaliseEnum> listeATrier)
        {
            Lanlavik.Requires.NotNull(listeATrier, "listeATrier");
            List<string> ListeAcquittesEntrees = new List<string>();
            List<string> ListeSuspendusEntrees = new List<string>();
            List<string> ListeAcquittesSorties = new List<string>();
            List<string> ListeSuspendusSorties = new List<string>();

            foreach (CodeBaliseEnum Code in listeATrier)
            {
                if (VerifierAcquittesEntrees(Code))
                {
                    ListeAcquittesEntrees.Add(EnumHelper.GetResourceString(Code));
                }
                else if (VerifierSuspendusEntrees(Code))
                {
                    ListeSuspendusEntrees.Add(EnumHelper.GetResourceString(Code));
                }
                else if (VerifierAcquittesSorties(Code))
                {
                    ListeAcquittesSorties.Add(EnumHelper.GetResourceString(Code));
                }
                else if (VerifierSuspendusSorties(Code))
                {
                    ListeSuspendusSorties.Add(EnumHelper.GetResourceString(Code));
                }
            }

            // The groups are passed in the order acquitted entries, acquitted exits, suspended
            // entries, suspended exits, which differs from the order they were filled.
            return DematerialisationRules.CreerListeAAfficherCodeBalises(ListeAcquittesEntrees, ListeAcquittesSorties, ListeSuspendusEntrees, ListeSuspendusSorties);
        }

        /// <summary>
        /// Mirrors the suspendus &amp; sortie block of DonnerListeCodeBalise, including the capsule
        /// uses, destructions and shortfalls.
        /// </summary>
        private static bool VerifierSuspendusSorties(CodeBaliseEnum Code)
        {
            return Code == CodeBaliseEnum.Douanes_TravailAFaconSortieDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_SortiesAvecPaiementDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_SortiesDefinitivesDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_FabricationAutreProduitDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_LiesVinsDistillesDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_AutresSortiesDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_SortiesExonerationDroitsDroitsSuspendus
                || Code == CodeBaliseEnum.Douanes_UtilisationsCapsules
                || Code == CodeBaliseEnum.Douanes_DestructionsCapsules
                || Code == CodeBaliseEnum.Douanes_ManquantsCapsules;
        }

        /// <summary>
        /// Same three codes as the acquittes &amp; sortie block.
        /// </summary>
        private static bool VerifierAcquittesSorties(CodeBaliseEnum Code)
        {
            return Code == CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsAcquittes
            || Code == CodeBaliseEnum.Douanes_VentesDroitsAcquittes
            || Code == CodeBaliseEnum.Douanes_AutresSortiesDroitsAcquittes;
        }

        /// <summary>
        /// Same eight codes as the suspendus &amp; entree block, including the capsule purchases,
        /// returns and surpluses.
        /// </summary>
        private static bool VerifierSuspendusEntrees(CodeBaliseEnum Code)
        {
            return Code == CodeBaliseEnum.Douanes_VolumeProduitDroitsSuspendus
            || Code == CodeBaliseEnum.Douanes_EntreesDroitsSuspendus
            || Code == CodeBaliseEnum.Douanes_TravailAFaconDroitsSuspendus
            || Code == CodeBaliseEnum.Douanes_AutresEntreesDroitsSuspendus
            || Code == CodeBaliseEnum.Douanes_ReplacementSuspensionDroitsSuspendus
            || Code == CodeBaliseEnum.Douanes_AchatsCapsules
            || Code == CodeBaliseEnum.Douanes_RetoursCapsules
            || Code == CodeBaliseEnum.Douanes_ExcedentsCapsules
            ;
        }

        /// <summary>
        /// Same two codes as the acquittes &amp; entree block.
        /// </summary>
        private static bool VerifierAcquittesEntrees(CodeBaliseEnum Code)
        {
            return Code == CodeBaliseEnum.Douanes_AchatsDroitsAcquittes
                || Code == CodeBaliseEnum.Douanes_AutresEntreesDroitsAcquittes;
        }

        /// <summary>
        /// Name requested from the data provider when the generated XML is checked against its
        /// schema.
        /// </summary>
        internal override string NomFichierXsd
        {
            get
            {
                return "douanes.xsd";
            }
        }

        /// <summary>
        /// The customs portal adds no check on a VinAlc, so a fresh result is returned with nothing
        /// added.
        /// </summary>
        public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(Lanlavik.GC.ComptaMat.Parametre.VinAlc vinAlc)
        {
            var resultat = new BusinessResult();

            return resultat;
        }

        public override bool EstGereLibelleCiel()
        {
            return true;
        }

        /// <summary>
        /// Delegates to the shared rule, supplying the dictionary that was passed to the completion
        /// step during TraiterDRMDematerialisee.
        /// </summary>
        public override void RenseignerLibelleCielSurContratAchat(List<DRMBalanceIterationCONTRAT> iterationCONTRAT)
        {
            DematerialisationRules.RenseignerLibelleCielSurContratAchat(iterationCONTRAT, DictionnaireLibelleCielParMvtComptaDetailId);
        }
    }
}
