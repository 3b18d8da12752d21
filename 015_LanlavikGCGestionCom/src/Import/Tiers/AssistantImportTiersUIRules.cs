/*
 * Supports the tiers import wizard in two ways: writing error outputs after an import, and finding
 * code conflicts between annex entities being imported and existing ones. For error output, a
 * private generator first writes a CSV that holds only the failing source lines and records how
 * original line numbers map to new ones. It then adds the new line number to each line's messages
 * and moves the generated report next to that CSV. For conflicts, the imported representatives,
 * carriers, depots and families are reduced to new ones and checked against pre-existing ones.
 * Those that clash are removed from the import and described in the ErreurImport text of every
 * client or supplier that refers to them by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Tiers;
using System.IO;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    /// <summary>Règles UI utilisées par l'assistant d'import des tiers.</summary>
    public static class AssistantImportTiersUIRules
    {
        #region Méthodes publiques


        /// <summary>
        /// Génère 2 fichiers dans le dossier Import ( même chemin que l'import de tiers)
        ///     - Un fichier CSV contenant uniquement les lignes en erreur
        ///     - Un fichier Rapport d'erreurs
        ///     
        /// </summary>
        /// <param name="cheminFichierSourceImport"></param>
        /// <param name="listeMessageRapportErreur"></param>
        public static void GenererFichierCSVTiersEnErreurEtRapportErreur(string cheminFichierSourceImport, List<MessageRapportErreurUI> listeMessageRapportErreur)
        {
            // A new generator is created for each call because it holds the line-number map
            // between its two steps.
            GenerateurFichiersRapportAssistantImportTiers generateurRapport = new GenerateurFichiersRapportAssistantImportTiers();

            generateurRapport.GenererRapportErreurEtFichierCSVTiersEnErreur(cheminFichierSourceImport, listeMessageRapportErreur);
        }


        /// <summary>
        /// Recherche les conflits de codes entre les tiers en cours d'import et les tiers annexes existants,
        /// met à jour le rapport et supprime les tiers posant un conflit 
        /// si ces tiers sont des familles, transporteurs, représentants ou dépots, il les place dans le rapport comme une ligne posant erreur
        /// 
        /// modifie dans le rapports généré la ligne "postale" pour avoir une information sur ce qui était en conflit
        /// </summary>
        /// <param name="listeClientFournisseur"></param>
        /// <param name="importTiersDonneesAnnexesPreexistantes"></param>
        /// <param name="importTiersDonneesAnnexes"></param>
        public static void RechercherConflitsCodesEtAssocierAuxClients(List<ClientFournisseurUI> listeClientFournisseur
            , ImportTiersAnnexes importTiersDonneesAnnexesPreexistantes
            , ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            Requires.NotNull(importTiersDonneesAnnexes, "importTiersDonneesAnnexes");
            Requires.NotNull(listeClientFournisseur, "listeClientFournisseur");

            // Conflicts are sought only among annex entities not already existing, and are
            // compared with the pre-existing ones once their duplicates are removed.
            ImportTiersAnnexes importTiersDonneesAnnexesSansDousblons = AssistantImportTiersRules.DonnerImportTiersUniquementNouvellesEntitesAnnexes(importTiersDonneesAnnexesPreexistantes, importTiersDonneesAnnexes);

            ImportTiersIdentificateurConflitCode gestionageConflit = new ImportTiersIdentificateurConflitCode(AssistantImportTiersRules.DonnerImportTiersEntitesAnnexesPreexistantesSansDoublon(importTiersDonneesAnnexesPreexistantes), importTiersDonneesAnnexesSansDousblons);

            // Keys are entity ids, so clients can be matched through their family, representative,
            // depot or carrier ids. Each value carries the code, the types involved and whether
            // the clash is with a pre-existing entity.
            Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflitCode = gestionageConflit.DonnerConflits();

            if (dicoConflitCode.Any())
            {
                // Removal applies to the full annex set passed in, not the de-duplicated copy, so
                // conflicting codes are not created by the import. An empty dictionary leaves
                // everything untouched.
                RetirerDonneesAnnexesEnConflit(importTiersDonneesAnnexes, dicoConflitCode);

                ReporterConflitsDonneesAnnexesSurListeClientFournisseur(listeClientFournisseur, dicoConflitCode);
            }
        }

        private static void RetirerDonneesAnnexesEnConflit(ImportTiersAnnexes importTiersDonneesAnnexes
            , Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflitCode)
        {
            foreach (KeyValuePair<Guid, AssistantImportTiersInfoConflitCode> keyValuePair in dicoConflitCode)
            {
                // Entries are removed by code from the dictionary matching their type, and a code
                // already absent is ignored by Dictionary.Remove. Any other type throws
                // ArgumentException and stops the loop part-way, keeping removals already made.
                switch (keyValuePair.Value.TypeTiersACreer)
                {
                    case TypeTiersEnum.Representant:
                        importTiersDonneesAnnexes.DicoRepresentantParCode.Remove(keyValuePair.Value.Code);
                        break;
                    case TypeTiersEnum.Transporteur:
                        importTiersDonneesAnnexes.DicoTransporteurParCode.Remove(keyValuePair.Value.Code);
                        break;
                    case TypeTiersEnum.Depot:
                        importTiersDonneesAnnexes.DicoDepotParCode.Remove(keyValuePair.Value.Code);
                        break;
                    case TypeTiersEnum.Famille:
                        importTiersDonneesAnnexes.DicoFamilleTiersParCode.Remove(keyValuePair.Value.Code);
                        break;
                    default:
                        throw new ArgumentException("Ce type de tiers n'est pas pris en charge par l'import tiers");
                }
            }
        }

        private static void ReporterConflitsDonneesAnnexesSurListeClientFournisseur(List<ClientFournisseurUI> listeClientFournisseur, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflitCode)
        {
            foreach (ClientFournisseurUI clientFournisseurUI in listeClientFournisseur)
            {
                // Each client or supplier is checked for all four annex kinds; one that refers to
                // no conflicting id is left unchanged.
                ReporterConflitsDonneesAnnexesSurClientFournisseurUI(clientFournisseurUI, dicoConflitCode);
            }
        }

        private static void ReporterConflitsDonneesAnnexesSurClientFournisseurUI(ClientFournisseurUI clientFournisseurUI, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflits)
        {
            Requires.NotNull(clientFournisseurUI, "clientFournisseurUI");
            Requires.NotNull(dicoConflits, "dicoConflits");

            // The order of these calls sets the order of messages in ErreurImport: family,
            // carrier, representative, depot.
            ReporterConflitsFamilleSurClientFournisseurUI(clientFournisseurUI, dicoConflits);

            ReporterConflitsTransporteurSurClientFournisseurUI(clientFournisseurUI, dicoConflits);

            ReporterConflitsRepresentantSurClientFournisseurUI(clientFournisseurUI, dicoConflits);

            ReporterConflitsDepotSurClientFournisseurUI(clientFournisseurUI, dicoConflits);
        }

        private static void ReporterConflitsFamilleSurClientFournisseurUI(ClientFournisseurUI clientFournisseurUI, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflits)
        {
            AssistantImportTiersInfoConflitCode familleConflit;

            // The family id is always looked up, and TryGetValue leaves familleConflit null when
            // that id has no conflict.
            dicoConflits.TryGetValue(clientFournisseurUI.FamilleTiersId, out familleConflit);

            if (!(familleConflit is null))
            {
                // The message is appended to any text already in ErreurImport, so earlier import
                // errors on the line are kept.
                clientFournisseurUI.ErreurImport += AssistantImportTiersRules.ConstruireMessageConflit(familleConflit.TypeTiersACreer, familleConflit.Code, familleConflit.TypeTiersOrigine, familleConflit.EstPreexistant);
            }
        }

        private static void ReporterConflitsRepresentantSurClientFournisseurUI(ClientFournisseurUI clientFournisseurUI, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflits)
        {
            // A representative is optional on billing information; without an id there is nothing
            // to look up.
            if (clientFournisseurUI.InformationsFacturation.RepresentantId.HasValue)
            {
                AssistantImportTiersInfoConflitCode representantConflit;

                dicoConflits.TryGetValue(clientFournisseurUI.InformationsFacturation.RepresentantId.Value, out representantConflit);

                if (!(representantConflit is null))
                {
                    clientFournisseurUI.ErreurImport += AssistantImportTiersRules.ConstruireMessageConflit(representantConflit.TypeTiersACreer, representantConflit.Code, representantConflit.TypeTiersOrigine, representantConflit.EstPreexistant);
                }
            }
        }

        private static void ReporterConflitsDepotSurClientFournisseurUI(ClientFournisseurUI clientFournisseurUI, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflits)
        {
            // A depot is optional in the same way, so only a set DepotId is checked.
            if (clientFournisseurUI.InformationsFacturation.DepotId.HasValue)
            {
                AssistantImportTiersInfoConflitCode depotConflit;

                dicoConflits.TryGetValue(clientFournisseurUI.InformationsFacturation.DepotId.Value, out depotConflit);

                if (!(depotConflit is null))
                {
                    clientFournisseurUI.ErreurImport += AssistantImportTiersRules.ConstruireMessageConflit(depotConflit.TypeTiersACreer, depotConflit.Code, depotConflit.TypeTiersOrigine, depotConflit.EstPreexistant);
                }
            }
        }

        private static void ReporterConflitsTransporteurSurClientFournisseurUI(ClientFournisseurUI clientFournisseurUI, Dictionary<Guid, AssistantImportTiersInfoConflitCode> dicoConflits)
        {
            // One client can have several delivery addresses, each with its own carrier, so all
            // their messages are gathered and appended at once. Two addresses sharing a
            // conflicting carrier produce the message twice.
            StringBuilder conflitsTransporteur = new StringBuilder();

            foreach (AdresseLivraison adresse in clientFournisseurUI.ListeAdressesLivraisons.AdressesLivraisons)
            {
                if (adresse.TransporteurId.HasValue)
                {
                    AssistantImportTiersInfoConflitCode transporteur;
                    dicoConflits.TryGetValue(adresse.TransporteurId.Value, out transporteur);

                    if (!(transporteur is null))
                    {
                        conflitsTransporteur.Append(AssistantImportTiersRules.ConstruireMessageConflit(transporteur.TypeTiersACreer, transporteur.Code, transporteur.TypeTiersOrigine, transporteur.EstPreexistant));
                    }
                }
            }

            if (conflitsTransporteur.Length > 0)
            {
                // Concatenating a string with the StringBuilder uses its ToString, so the gathered
                // text is appended as it is.
                clientFournisseurUI.ErreurImport += conflitsTransporteur;
            }
        }

        #endregion Méthodes publiques

        #region Classes internes

        /// <summary>
        /// Classe qui permet de gérer les fichiers annexes nécessaires à la création du rapport d'erreurs
        /// </summary>
        private class GenerateurFichiersRapportAssistantImportTiers
        {
            /// <summary>
            /// Maps each original source line number to its line number in the error-only CSV.
            /// GenererFichierCSVTiersEnErreur fills it and message annotation reads it, so the CSV
            /// must be generated first.
            /// </summary>
            private Dictionary<int, int> _lignesErreursNouveauFichierParLignesFichierOrigine;

            public void GenererRapportErreurEtFichierCSVTiersEnErreur(string cheminFichierSourceImport, List<MessageRapportErreurUI> listeMessageRapportErreur)
            {
                // Order matters here: the CSV step fills the line map and yields the path the
                // report is named after.
                string cheminFichierTiersEnErreur = GenererFichierCSVTiersEnErreur(listeMessageRapportErreur, cheminFichierSourceImport);

                GenererFichierRapportErreur(cheminFichierTiersEnErreur, listeMessageRapportErreur);
            }


            private string GenererFichierCSVTiersEnErreur(
                List<MessageRapportErreurUI> listeMessagesRapportErreur
                , string cheminFichierSourceImport)
            {
                // These are all line numbers carrying errors, across every message; a line
                // reported in two messages appears twice.
                List<int> listeNumeroLigneEnErreur = DonnerListeNumerosLignesEnErreur(listeMessagesRapportErreur);
                Dictionary<int, int> dicoLignesErreursNouveauFichierParLignesFichierOrigine;

                string cheminFichierCSVTiersEnErreur = AssistantImportTiersRules.GenererFicherCSVTiersEnErreurs(
                    cheminFichierSourceImport
                    , listeNumeroLigneEnErreur
                    , out dicoLignesErreursNouveauFichierParLignesFichierOrigine);

                // Kept on the instance for
                // AjouterMessageNumeroLigneErreurCorrespondantFichierTiersEnErreur, which runs
                // later.
                this._lignesErreursNouveauFichierParLignesFichierOrigine = dicoLignesErreursNouveauFichierParLignesFichierOrigine;
                return cheminFichierCSVTiersEnErreur;
            }

            private static List<int> DonnerListeNumerosLignesEnErreur(List<MessageRapportErreurUI> listeMessagesRapportErreur)
            {
                List<int> listeNumerosLigneEnErreurs = new List<int>();
                foreach (MessageRapportErreurUI errreur in listeMessagesRapportErreur)
                {
                    listeNumerosLigneEnErreurs.AddRange(errreur.ErreursLigne.Keys.ToList());
                }
                return listeNumerosLigneEnErreurs;
            }

            private void GenererFichierRapportErreur(string cheminFichierCSVTiersEnErreur, List<MessageRapportErreurUI> listeMessageRapportErreur)
            {
                // The notes are added before the report is created so that they appear in it. This
                // changes the caller's message lists.
                this.AjouterMessageNumeroLigneErreurCorrespondantFichierTiersEnErreur(listeMessageRapportErreur);
                // The report is first written by the shared import report routine and then moved;
                // if no file results, nothing is moved.
                FileInfo fichierRapportErreur = new FileInfo(RapportImportUIRules.CreerFichiersRapportImport(listeMessageRapportErreur, CommonCst.DossierImport.NomDossierParam, CommonCst.NomRapportImport.NomRapportImportParam, false));

                if (fichierRapportErreur.Exists)
                {
                    // The report takes the CSV's folder and name with "_Rapport.txt" appended, so
                    // Import\Tiers_erreurs.csv gives Import\Tiers_erreurs_Rapport.txt.
                    string cheminFichierRapport = Path.Combine(Path.GetDirectoryName(cheminFichierCSVTiersEnErreur),
                                                    Path.GetFileNameWithoutExtension(cheminFichierCSVTiersEnErreur))
                                                    + "_Rapport.txt";

                    // FileInfo.MoveTo fails when the target already exists, so a report left by an
                    // earlier run is deleted first.
                    if (File.Exists(cheminFichierRapport))
                    {
                        File.Delete(cheminFichierRapport);
                    }

                    fichierRapportErreur.MoveTo(cheminFichierRapport);
                }
            }

            private void AjouterMessageNumeroLigneErreurCorrespondantFichierTiersEnErreur(List<MessageRapportErreurUI> listeMessagesRapportErreur)
            {
                foreach (MessageRapportErreurUI errreur in listeMessagesRapportErreur)
                {
                    foreach (KeyValuePair<int, List<string>> errLigne in errreur.ErreursLigne)
                    {
                        errLigne.Value.Add(
                            ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.NumeroLigneErreurCorrespondantFichierTiersEnErreur"
                                    , this._lignesErreursNouveauFichierParLignesFichierOrigine[errLigne.Key])
                            + Environment.NewLine + Environment.NewLine);
                    }
                }
            }

        }


        #endregion Classes internes
    }
}
