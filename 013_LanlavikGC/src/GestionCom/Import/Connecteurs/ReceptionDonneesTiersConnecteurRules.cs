using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;

using Lanlavik.Data;
using Lanlavik.Data.Internal;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;

using Lanlavik.GC.GestionCom.Documents;

using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Classe de méthodes pour la réception des Tiers d'un connecteur en import.
    /// </summary>
    public static class ReceptionDonneesTiersConnecteurRules
    {
        #region Méthodes publiques

        #region Méthodes de transformation Tiers en Correspondance

        /// <summary>
        /// Méthode de convertion d'un TiersConnecteur Amporté en CorrespondanceClient
        /// </summary>
        /// <param name="listeTiersConnecteur">Les TiersConnecteur qui ont été exportés ou importés</param>
        /// <param name="modeCommunication">Mode de Communication du Connecteur</param>
        /// <returns>Liste de CorrespondanceClient</returns>
        public static List<CorrespondanceTiersConnecteur> ConvertirListeTiersConnecteurEnListeCorrespondanceTiersConnecteur(IEnumerable<TiersConnecteur> listeTiersConnecteur, ModeCommunicationConnecteurEnum modeCommunication)
        {
            // Only the list is required. An empty list gives an empty result.
            Requires.NotNull(listeTiersConnecteur, "listeTiersConnecteur");

            var listeCorrespondanceTiersConnecteurs = new List<CorrespondanceTiersConnecteur>();

            foreach (var tiersConnecteur in listeTiersConnecteur)
            {
                // Records without an external code cannot be linked and are skipped.
                // Whitespace-only codes count as empty.
                if (string.IsNullOrWhiteSpace(tiersConnecteur.Code))
                {
                    continue;
                }

                // A creation link is produced only in GrandsComptes mode for a record with no
                // CodeTiersMaj; it uses TiersId. Any other record needs a TiersIdMaj to produce an
                // update link. Records matching neither case produce no link.
                if (string.IsNullOrEmpty(tiersConnecteur.CodeTiersMaj) && modeCommunication == ModeCommunicationConnecteurEnum.GrandsComptes)
                {
                    listeCorrespondanceTiersConnecteurs.Add(ConvertirTiersCreerConnecteurEnCorrespondanceTiersConnecteur(tiersConnecteur));
                }
                else if (!GuidHelper.IsNullOrEmpty(tiersConnecteur.TiersIdMaj))
                {
                    listeCorrespondanceTiersConnecteurs.Add(ConvertirTiersMAJConnecteurEnCorrespondanceTiersConnecteur(tiersConnecteur));
                }
            }

            return listeCorrespondanceTiersConnecteurs;
        }

        /// <summary>
        /// Méthode de convertion d'un TiersConnecteur Amporté de type MAJ en CorrespondanceTiersConnecteur
        /// </summary>
        /// <param name="tiersConnecteur">Le TiersConnecteur qui a été exporté</param>
        /// <returns>Le CorrespondanceTiersConnecteur associé</returns>
        private static CorrespondanceTiersConnecteur ConvertirTiersMAJConnecteurEnCorrespondanceTiersConnecteur(TiersConnecteur tiersConnecteur)
        {
            return new CorrespondanceTiersConnecteur
            {
                CodeExterne = tiersConnecteur.Code,
                TiersId = tiersConnecteur.TiersIdMaj
            };
        }

        /// <summary>
        /// Méthode de convertion d'un TiersConnecteur Amporté de type Création en CorrespondanceTiersConnecteur
        /// </summary>
        /// <param name="tiersConnecteur">Le TiersConnecteur qui a été exporté</param>
        /// <returns>Le CorrespondanceTiersConnecteur associé</returns>
        private static CorrespondanceTiersConnecteur ConvertirTiersCreerConnecteurEnCorrespondanceTiersConnecteur(TiersConnecteur tiersConnecteur)
        {
            return new CorrespondanceTiersConnecteur
            {
                CodeExterne = tiersConnecteur.Code,
                TiersId = tiersConnecteur.TiersId
            };
        }

        #endregion Méthodes de transformation Tiers en Correspondance

        #region Méthodes de transformation Csv en Tiers

        /// <summary>
        /// Récupération du fichier Csv contenant les TiersConnecteur  en COM et les transformer en Tiers
        /// </summary>
        /// <param name="fichierCsv">Le fichier Csv contenant les Tiers à utiliser</param>
        /// <param name="encodageFichier">L'encodage du fichier Csv</param>
        /// <param name="moteurImport">L'objet contenant le moteur d'import</param>
        /// <param name="importTiersDonneesAnnexes">L'objet contenant les informations pour l'import Tiers Connecteur</param>
        /// <param name="paysAppli">Le code du pays de l'application</param>
        /// <param name="dicoTiersConnecteur">La liste des tiers indexé par leur code externe</param>
        /// <param name="dicoRapportErreur">La liste des rapports de synchro avec connecteurs répertoriant des erreurs survenues lors de l'import CSV</param>
        /// <param name="fournisseur">Le fournisseur de données à utiliser.</param>
        /// <param name="cptNouveauTiersSansCode">Le compteur de nouveaux tiers sans code en entrée (par ref)</param>
        /// <param name="possedeModuleAchatActif">Vérifie si le module achat est actif lors de la réception des contacts Tiers</param>
        /// <returns>Le résultat avec la liste de TiersConnecteur à importer</returns>
        public static BusinessResult<List<TiersConnecteur>> ReceptionnerTiersConnecteur(
            FileSystemInfo fichierCsv,
            Encoding encodageFichier,
            ImportDonneesManager moteurImport,
            ImportTiersAnnexes importTiersDonneesAnnexes,
            string paysAppli,
            Dictionary<string, TiersAImporter> dicoTiersConnecteur,
            Dictionary<string, RapportSynchroConnecteur> dicoRapportErreur,
            IFournisseurDonneesImportTiers fournisseur,
            ref int cptNouveauTiersSansCode,
            bool possedeModuleAchatActif)
        {
            Requires.NotNull(fichierCsv, "fichierCsv");
            Requires.NotNull(moteurImport, "moteurImport");
            Requires.NotNull(importTiersDonneesAnnexes, "importTiersDonneesAnnexes");

            BusinessResult<List<TiersConnecteur>> resultat = new BusinessResult<List<TiersConnecteur>>();
            resultat.Value = new List<TiersConnecteur>();

            // On alimente les information du moteur d'import dans la méthode plutôt qu'en dur dans la requête
            AlimenterMoteurImportTiers(moteurImport);

            // On fait la clientèle avant la fournisseur, ceci est en dur partout, il ne faut surtout pas changer cette partie
            List<ColumnDest> nouvelleListeZoneLibre = DonnerListeColonneZoneLibre(TypeTiersEnum.Cli, importTiersDonneesAnnexes, moteurImport);
            // Client free-zone columns must be built before supplier ones. The supplier set comes
            // back with every column marked NePasPrendreEnCompte, which matches the starting value
            // of dernierTypeTiers below.
            List<ColumnDest> nouvelleListeZoneLibreFourn = DonnerListeColonneZoneLibre(TypeTiersEnum.Four, importTiersDonneesAnnexes, moteurImport);

            // Ajout des nouvelles colonnes pour les zones libres
            moteurImport.ListColumnDest.AddRange(nouvelleListeZoneLibre);
            moteurImport.ListColumnDest.AddRange(nouvelleListeZoneLibreFourn);

            Dictionary<string, List<TiersConnecteur>> dicoTiersConnecteurParFamille = new Dictionary<string, List<TiersConnecteur>>();

            // Fields are parsed with the current culture and the given file encoding.
            using (CSVDataReader reader = new CSVDataReader(fichierCsv.FullName, CultureInfo.CurrentCulture, encodageFichier))
            {
                reader.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;

                // On ignore la première ligne qui correspond au noms de colonnes
                reader.Read();

                // On initialise à deux, car la première ligne est l'entête
                int numLigne = 2;
                // Starts at Client because only the client free-zone columns are active after
                // setup. The two sets are swapped only when the type changes from one line to the
                // next.
                TypeTiersEnum dernierTypeTiers = TypeTiersEnum.Cli;

                while (reader.Read())
                {
                    TiersConnecteur tiersConnecteur = LireTiersConnecteur(
                        new InformationsTiersConvertion
                            {
                                DicoTiersConnecteur = dicoTiersConnecteur,
                                ListeColumnZoneLibreClient = nouvelleListeZoneLibre,
                                ListeColumnZoneLibreFourn = nouvelleListeZoneLibreFourn,
                                FournisseurDonnees = fournisseur,
                                DicoTiersConnecteurParFamille = dicoTiersConnecteurParFamille,
                                ImportTiersDonneesAnnexes = importTiersDonneesAnnexes
                            },
                        reader,
                        fichierCsv.Name,
                        moteurImport,
                        paysAppli,
                        numLigne,
                        ref dernierTypeTiers,
                        dicoRapportErreur,
                        ref cptNouveauTiersSansCode,
                        possedeModuleAchatActif);

                    if (tiersConnecteur != null)
                    {
                        resultat.Value.Add(tiersConnecteur);
                    }

                    numLigne++;
                }
            }

            // This runs after the whole file is read, because every record of a family must be
            // known before the family can be rejected as a group.
            ControlerListeNouveauCodeFamille(dicoTiersConnecteurParFamille, importTiersDonneesAnnexes, fichierCsv.Name, dicoRapportErreur, resultat.Value);

            return resultat;
        }

        /// <summary>
        /// Contrôler que les Tiers à importer d'une même famille d'un Connecteur ne possède pas une Famille Tiers dont le code est unique.
        /// </summary>
        /// <param name="dicoTiersConnecteurParFamille">La liste des tiers indexé par le code de leur famille externe</param>
        /// <param name="importTiersDonneesAnnexes">Le dictionnaire contenant les informations des Tiers permettant de vérifier que le l'identifiant d'une famille existante n'a pas été fournit par un Connecteur</param>
        /// <param name="nomFichierCSV">Le nom du fichier CSV initiant l'import</param>
        /// <param name="dicoRapportErreur">La liste des rapports de synchro avec connecteurs répertoriant des erreurs survenues lors de l'import CSV</param>
        /// <param name="listeTiersConnecteur">La liste des tiers connecteurs à traiter.</param>
        private static void ControlerListeNouveauCodeFamille(
            Dictionary<string, List<TiersConnecteur>> dicoTiersConnecteurParFamille,
            ImportTiersAnnexes importTiersDonneesAnnexes,
            string nomFichierCSV,
            Dictionary<string, RapportSynchroConnecteur> dicoRapportErreur,
            List<TiersConnecteur> listeTiersConnecteur)
        {
            foreach (string codeFamille in dicoTiersConnecteurParFamille.Keys)
            {
                // A new family whose code equals an existing tiers code is refused. Every record
                // placed in that family gets an error report and is removed from the result.
                if (importTiersDonneesAnnexes.ListeCodeTiers.Contains(codeFamille))
                {
                    foreach (TiersConnecteur tiersConnecteur in dicoTiersConnecteurParFamille[codeFamille])
                    {
                        RapportSynchroConnecteur rapportSynchroConnecteur = ConnecteurRules.CreerRapportSynchroConnecteur(
                            ConnecteurRules.GenererIdentifiantRapportTiers(tiersConnecteur),
                            nomFichierCSV,
                            true,
                            tiersConnecteur.TypeTiers == TypeTiersEnum.Cli ? TypeDonneesSynchroConnecteurEnum.Client : TypeDonneesSynchroConnecteurEnum.Fournisseur,
                            new List<string> { ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.CodeFamilleCorrespondACodeTiers, codeFamille) });

                        ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(dicoRapportErreur, rapportSynchroConnecteur);

                        // Removal targets the result list, while iteration runs over the
                        // per-family list, so no collection is modified while it is being
                        // enumerated.
                        listeTiersConnecteur.Remove(tiersConnecteur);
                    }

                    // The family is also dropped from the lookup, so later steps using
                    // DicoFamilleTiersParCode no longer see it.
                    importTiersDonneesAnnexes.DicoFamilleTiersParCode.Remove(codeFamille);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de lire la ligne issue d'un fichier csv et l'envoyer dans la méthode qui crée le tiers objet.
        /// </summary>
        /// <param name="infosTiers">Les informations issues du dictionnaire. Permet de dimininuer le nombre de param sur la méthode, la même info étant utilisée plusieurs fois/boucles.</param>
        /// <param name="readerCSV">Le lecteur DataReader issue du fichier.</param>
        /// <param name="nomFichier">Le nom du fichier source</param>
        /// <param name="moteurImport">Le moteur d'import contenant les données MAJ par rapport à la ligne lue.</param>
        /// <param name="paysAppli">Le pays de l'application</param>
        /// <param name="numLigne">Le numéro de ligne du fichier importé</param>
        /// <param name="dernierTypeTiers">(par ref) Le type du dernier tiers importé</param>
        /// <param name="dicoRapportErreur">La liste des rapports de synchro avec connecteurs répertoriant des erreurs survenues lors de l'import CSV</param>
        /// <param name="cptNouveauTiersSansCode">(par ref) Le compteur de nouveaux tiers sans code en entrée</param>
        /// <param name="possedeModuleAchatActif">Vérifie si le module achat est actif lors de la réception des contacts Tiers.</param>
        /// <returns>L'objet Tiers créé selon les données contenues dans le fichier.</returns>
        private static TiersConnecteur LireTiersConnecteur(
            InformationsTiersConvertion infosTiers,
            CSVDataReader readerCSV,
            string nomFichier,
            ImportDonneesManager moteurImport,
            string paysAppli,
            int numLigne,
            ref TypeTiersEnum dernierTypeTiers,
            Dictionary<string, RapportSynchroConnecteur> dicoRapportErreur,
            ref int cptNouveauTiersSansCode,
            bool possedeModuleAchatActif)
        {
            TiersConnecteur tiersConnecteur = null;
            string[] ligneAImporter = readerCSV.Fields;
            BusinessResult<TypeTiersEnum?> resultatControler =
                ControlerTiersConnecteur(ligneAImporter, infosTiers.ImportTiersDonneesAnnexes);
            string identifiantRapportTiersConnecteur = string.Empty;
            // The report identifier is built from the line only when the column count is right and
            // the line is not flagged as an import error. Otherwise the fields cannot be relied
            // on, and reports for this line carry an empty code.
            if (!resultatControler.HasViolations(BusinessErrorKindsCommon.ErreursImport.NombreProprietesIncorrect) &&
                !resultatControler.HasViolations(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur))
            {
                identifiantRapportTiersConnecteur = ConnecteurRules.GenererIdentifiantRapportTiers(ligneAImporter);
            }

            // A line that fails the control is not transformed, but its violations are still
            // reported below.
            if (resultatControler.IsSuccess)
            {
                TiersAImporter tiersAImporter = null;

                // Récupère le type de tiers à importer
                if (resultatControler.Value == TypeTiersEnum.Cli)
                {
                    // The free-zone ColumnDest objects are the same instances added to
                    // moteurImport.ListColumnDest. Toggling NePasPrendreEnCompte here changes what
                    // the engine maps for this line and for every following line until the type
                    // changes again.
                    if (dernierTypeTiers == TypeTiersEnum.Four)
                    {
                        infosTiers.ListeColumnZoneLibreClient.ForEach(x => x.NePasPrendreEnCompte = false);
                        infosTiers.ListeColumnZoneLibreFourn.ForEach(x => x.NePasPrendreEnCompte = true);
                    }

                    tiersAImporter = ImportTiersRules.AppliquerTransformationLigneSource(
                        readerCSV,
                        infosTiers.ImportTiersDonneesAnnexes,
                        moteurImport,
                        paysAppli,
                        TypeTiersEnum.Cli,
                        infosTiers.FournisseurDonnees,
                        numLigne);
                    dernierTypeTiers = TypeTiersEnum.Cli;
                }
                else if (resultatControler.Value == TypeTiersEnum.Four && possedeModuleAchatActif)  // Import du fournisseur si le module achat est actif
                {
                    // This mirrors the client branch. Supplier columns are switched on and client
                    // columns switched off only on a Client to Fournisseur transition.
                    if (dernierTypeTiers == TypeTiersEnum.Cli)
                    {
                        infosTiers.ListeColumnZoneLibreFourn.ForEach(x => x.NePasPrendreEnCompte = false);
                        infosTiers.ListeColumnZoneLibreClient.ForEach(x => x.NePasPrendreEnCompte = true);
                    }

                    tiersAImporter = ImportTiersRules.AppliquerTransformationLigneSource(
                        readerCSV,
                        infosTiers.ImportTiersDonneesAnnexes,
                        moteurImport,
                        paysAppli,
                        TypeTiersEnum.Four,
                        infosTiers.FournisseurDonnees,
                        numLigne);
                    dernierTypeTiers = TypeTiersEnum.Four;
                }

                if (tiersAImporter != null)
                {
                    tiersConnecteur = AjoutTiersDicoTiers(tiersAImporter, paysAppli, moteurImport, numLigne, nomFichier, infosTiers.ImportTiersDonneesAnnexes, ref cptNouveauTiersSansCode, infosTiers.DicoTiersConnecteur, infosTiers.DicoTiersConnecteurParFamille);
                }
            }

            // Runs for every line, including one that produced no record, so that each line's
            // errors reach the reports.
            GererErreursEtAvertissementsTiersConnecteur(moteurImport, resultatControler, dicoRapportErreur, identifiantRapportTiersConnecteur, numLigne, nomFichier, dernierTypeTiers);

            return tiersConnecteur;
        }

        /// <summary>
        /// Gère les erreurs et avertissements du tiers à importer.
        /// </summary>
        /// <param name="moteurImport">Le moteur d'import de tiers.</param>
        /// <param name="businessResult">Le résultat du contrôle CSV</param>
        /// <param name="dicoRapportErreur">Le dictionnaire des rapport de synchro.</param>
        /// <param name="identifiantRapportTiersConnecteur">La valeur identifiante permettant de lier un rapport à un Tiers d'un connecteur.s</param>
        /// <param name="numLigne">Le numéro de ligne courante.</param>
        /// <param name="nomFichier">Le nom du fichier.</param>
        /// <param name="typeTiers">Le type de tiers.</param>
        private static void GererErreursEtAvertissementsTiersConnecteur(
            ImportDonneesManager moteurImport,
            BusinessResult businessResult,
            Dictionary<string, RapportSynchroConnecteur> dicoRapportErreur,
            string identifiantRapportTiersConnecteur,
            int numLigne,
            string nomFichier,
            TypeTiersEnum typeTiers)
        {
            // This is computed before the violations are copied into ListErreursImport. A line
            // whose control result holds only warnings therefore gets reports that are not flagged
            // as errors, unless the engine had already logged errors for it.
            bool estEnErreur = moteurImport.ListErreursImport.Any() || !businessResult.IsSuccess;

            if (businessResult.Violations.Any())
            {
                foreach (BusinessViolation violation in businessResult.Violations)
                {
                    AjouterErreurImport(moteurImport, numLigne, violation.Message);
                }
            }

            if (moteurImport.ListErreursImport.Any())
            {
                AlimenterRapportErreurTiers(moteurImport.ListErreursImport, nomFichier, identifiantRapportTiersConnecteur, dicoRapportErreur, typeTiers, estEnErreur);
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter la description de l'erreur à la liste de messages d'erreurs du moteur d'import pour chaque erreur
        /// </summary>
        /// <param name="moteurImport">Le moteur d'import</param>
        /// <param name="numLigne">Le numéro de ligne</param>
        /// <param name="erreur">La description de l'erreur</param>
        private static void AjouterErreurImport(ImportDonneesManager moteurImport, int numLigne, string erreur)
        {
            string libelleErreur = ApplicationResources.Instance.GetString("Common.Import.ErreursImport.LigneErreurs", numLigne, erreur);

            moteurImport.ListErreursImport.Add(new ErreurImport { Id = numLigne, LibelleErreur = libelleErreur });
        }

        /// <summary>
        /// Méthode permettant d'ajouter une ligne de rapport d'erreur.
        /// </summary>
        /// <param name="listErreursImport">La liste des erreurs d'import à transformer en lignes de rapport d'erreur.</param>
        /// <param name="nomFichier">Le nom du fichier d'import</param>
        /// <param name="identifiantRapportTiersConnecteur">La valeur identifiante permettant de lier un rapport à un Tiers d'un connecteur.</param>
        /// <param name="dicoRapportErreur">Liste des rapports de synchro entre connecteur contenant des erreurs bloquantes.</param>
        /// <param name="typeTiers">Le type du tiers</param>
        /// <param name="estEnErreur">Définit si on ajoute la ligne en erreur ou non.</param>
        private static void AlimenterRapportErreurTiers(List<ErreurImport> listErreursImport, string nomFichier, string identifiantRapportTiersConnecteur, Dictionary<string, RapportSynchroConnecteur> dicoRapportErreur, TypeTiersEnum typeTiers, bool estEnErreur)
        {
            if (!EnumerableHelper.IsNullOrEmpty(listErreursImport))
            {
                foreach (ErreurImport erreurImport in listErreursImport)
                {
                    // Every error of the line takes the line's report identifier as its code, so
                    // reports group per tiers.
                    erreurImport.Code = identifiantRapportTiersConnecteur;

                    List<string> listeLibelleErreur = new List<string> { erreurImport.LibelleErreur };

                    RapportSynchroConnecteur rapportSynchroConnecteur = ConnecteurRules.CreerRapportSynchroConnecteur(erreurImport.Code, nomFichier, estEnErreur, typeTiers == TypeTiersEnum.Four ? TypeDonneesSynchroConnecteurEnum.Fournisseur : TypeDonneesSynchroConnecteurEnum.Client, listeLibelleErreur);

                    ConnecteurRules.AlimenterDictionnaireRapportsSynchroConnecteur(dicoRapportErreur, rapportSynchroConnecteur);
                }

                // The engine's error list is emptied after each line is reported.
                // AjoutTiersDicoTiers only converts a line when this list is empty, so errors must
                // not carry over to the next line.
                listErreursImport.Clear();
            }
        }

        /// <summary>
        /// Méthode permettant d'ajouter au dictionnaire de tiers les données du Tiers à synchroniser selon le type du tiers (Client ou Fournisseur).
        /// </summary>
        /// <param name="tiersAImporter">Le tiers issue du fichier import convertis en TiersConnecteur.</param>
        /// <param name="paysAppli">Le pays de l'application</param>
        /// <param name="moteurImport">Le moteur d'import</param>
        /// <param name="numLigne">Le numéro de ligne issu du fichier d'import.</param>
        /// <param name="nomFichier">Le nom du fichier source.</param>
        /// <param name="importTiersDonneesAnnexes">Le dictionnaire contenant les informations utilisées lors de l'import d'un Tiers.</param>
        /// <param name="cptNouveauTiersSansCode">(par ref) Le compteur de nouveaux tiers sans code en entrée.</param>
        /// <param name="dicoTiersConnecteur">Le dictionnaire de tiers a importer de type Connecteur. Sera mis a jour avec le Tiers.</param>
        /// <param name="dicoTiersConnecteurParFamille">Le dictionnaire des tiers à importer par code de famille de tiers externe.</param>
        /// <returns>Le Tiers créé.</returns>
        private static TiersConnecteur AjoutTiersDicoTiers(TiersAImporter tiersAImporter, string paysAppli, ImportDonneesManager moteurImport, int numLigne, string nomFichier, ImportTiersAnnexes importTiersDonneesAnnexes, ref int cptNouveauTiersSansCode, Dictionary<string, TiersAImporter> dicoTiersConnecteur, Dictionary<string, List<TiersConnecteur>> dicoTiersConnecteurParFamille)
        {
            TiersConnecteur tiersConnecteur = null;

            // A missing country on the address defaults to the application's country.
            if (tiersAImporter.Adresse != null && string.IsNullOrEmpty(tiersAImporter.Adresse.Pays))
            {
                tiersAImporter.Adresse.Pays = paysAppli;
            }

            if (!string.IsNullOrEmpty(tiersAImporter.ErreurImport))
            {
                AjouterErreurImport(moteurImport, numLigne, tiersAImporter.ErreurImport);
            }
            else if (moteurImport.ListErreursImport.Count == 0)
            {
                tiersConnecteur = ImportTiersTransformation.TiersAImporterVersTiersConnecteur(
                    tiersAImporter,
                    nomFichier,
                    importTiersDonneesAnnexes.DicoTypeTelParCode,
                    ref cptNouveauTiersSansCode);

                // When the same code appears on several lines, the last line read replaces earlier
                // ones in the dictionary. Each line still produces its own TiersConnecteur in the
                // returned list.
                if (dicoTiersConnecteur.ContainsKey(tiersAImporter.Code))
                {
                    dicoTiersConnecteur[tiersAImporter.Code] = tiersAImporter;
                }
                else
                {
                    dicoTiersConnecteur.Add(tiersAImporter.Code, tiersAImporter);
                }

                AjouterTiersConnecteurDansDicoTiersConnecteurParFamille(importTiersDonneesAnnexes, tiersAImporter, tiersConnecteur, dicoTiersConnecteurParFamille);
            }

            return tiersConnecteur;
        }

        /// <summary>
        /// Ajoute le tiers connecteur dans la liste des tiers connecteurs à trier par famille.
        /// </summary>
        /// <param name="importTiersDonneesAnnexes">Dictionnaire contenant les informations des Tiers permetant de récupérer la famille Tiers appliquée au tiers.</param>
        /// <param name="tiersAImporter">Le tiers converti.</param>
        /// <param name="tiersConnecteur">Le tiers connecteur de base.</param>
        /// <param name="dicoTiersConnecteurParFamille">Le dictionnaire à mettre à jour des tiers connecteurs par famille.</param>
        private static void AjouterTiersConnecteurDansDicoTiersConnecteurParFamille(ImportTiersAnnexes importTiersDonneesAnnexes, TiersAImporter tiersAImporter, TiersConnecteur tiersConnecteur, Dictionary<string, List<TiersConnecteur>> dicoTiersConnecteurParFamille)
        {
            // The family is found by Id through a linear scan of the known families. Records
            // without a matching family are not grouped and so escape the check in
            // ControlerListeNouveauCodeFamille.
            FamilleTiers familleTiers = importTiersDonneesAnnexes.DicoFamilleTiersParCode.Values.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, tiersAImporter.FamilleTiersId));

            if (familleTiers != null)
            {
                // The first record of a family creates that family's list.
                if (!dicoTiersConnecteurParFamille.ContainsKey(familleTiers.Code))
                {
                    dicoTiersConnecteurParFamille.Add(familleTiers.Code, new List<TiersConnecteur>());
                }

                dicoTiersConnecteurParFamille[familleTiers.Code].Add(tiersConnecteur);
            }
        }

        #endregion Méthodes de transformation Csv en Tiers

        #region Méthodes d'alimentation du moteur d'import Tiers

        /// <summary>
        /// Permet d'alimenter le moteur d'import des Tiers pour l'import CSV
        /// </summary>
        /// <param name="moteurImport">Le moteur d'import</param>
        private static void AlimenterMoteurImportTiers(ImportDonneesManager moteurImport)
        {
            moteurImport.TypeImport = ImportCst.TypeChoixImport.ImportStandardTiers;
            moteurImport.SeparerNomPrenom = false;
            moteurImport.SeparerTitre = false;
            // Each contact occupies 17 columns. Contacts are named by a two-digit suffix, from
            // "01" for the first contact column to "03" for the last.
            moteurImport.NombreColonneContact = 17;
            moteurImport.PremierContactColonne = CommonCst.ImportTiers.ContactTitreLib + "01";
            moteurImport.DernierContactColonne = CommonCst.ImportTiers.ContactResponsableLivraison + "03";

            foreach (ColumnDest columnDest in moteurImport.ListColumnDest)
            {
                string nomColonne = columnDest.Name;

                // On dit que le premier contact a l'indice de 1 à 3
                if (string.Equals(columnDest.GroupeInformation, CommonCst.ImportTiers.Contacts, StringComparison.Ordinal))
                {
                    // Contact destination columns are stored without a suffix. Source columns are
                    // matched against contact number 01 first, compared without case.
                    nomColonne = nomColonne + "01";
                }

                ColumnSource colonneSource = moteurImport.ListColumnSource.Where(col => col.Name.Equals(nomColonne, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                // A destination with no source column of the same name gets no transformation and
                // stays empty on import.
                if (colonneSource != null)
                {
                    CopyTransformation transformation = new CopyTransformation
                    {
                        ColonneSource = colonneSource
                    };
                    columnDest.ListeTransformationsAssociees.Add(transformation);
                }
            }

            // The loop bound is exclusive, so AjouterContact is called with 1 and 2 only.
            for (int i = 1; i < 3; i++)
            {
                moteurImport.AjouterContact(i);
            }

            // This must come after the copy transformations above are attached, since it builds on
            // the engine's column setup.
            FichierSourceCSV.ReprendreTransformationPourContactEtAdresseLivraison(moteurImport);
        }

        #endregion Méthodes d'alimentation du moteur d'import Tiers

        #region Méthodes de contrôle

        /// <summary>
        /// Contrôle les infos de la ligne contenant les données lièes à un tiers connecteur.
        /// </summary>
        /// <param name="ligneAImporter">Ligne contenant les données issues du fichier csv pour un Tiers Connecteur.</param>
        /// <param name="importTiersDonneesAnnexes">Un dictionnaire contenant les informations en doublon a récupérer et utiliser.</param>
        /// <returns>Le business result contenant les données et le résultat du traitement.</returns>
        internal static BusinessResult<TypeTiersEnum?> ControlerTiersConnecteur(string[] ligneAImporter, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            BusinessResult<TypeTiersEnum?> result = new BusinessResult<TypeTiersEnum?>();

            BusinessResult<string[]> tiersConnecteurControle = ImportEntitesRules.VerifierLigne(
                ligneAImporter,
                ImportCst.NombreProprietesImportees.NOMBRE_PROPRIETES_CONNECTEUR_CSV);
            result.Merge(tiersConnecteurControle);

            if (result.IsSuccess)
            {
                // Column 0 holds the family code, up to 5 characters. Only a successful, non-empty
                // value is used to infer the tiers type when column 1 is blank or invalid.
                BusinessResult<string> controleString = ImportEntitesRules.VerifierProprieteCodeReference(ligneAImporter[0], 5, CommonCst.ImportTiers.Famille, false);
                result.Merge(controleString);

                string codeFamille = string.Empty;

                if (controleString.IsSuccess && !string.IsNullOrEmpty(controleString.Value))
                {
                    codeFamille = controleString.Value;
                }

                // Column 1 holds the type, one character. Its value is read even when the length
                // check failed.
                controleString = ImportEntitesRules.VerifierProprieteCodeReference(ligneAImporter[1], 1, CommonCst.ImportTiers.TypeTiers, false);

                result.Merge(controleString);

                BusinessResult<TypeTiersEnum?> resultatRecupererTypeTiers = RecupererTypeTiers(controleString.Value, codeFamille, importTiersDonneesAnnexes);

                result.Merge(resultatRecupererTypeTiers);

                result.Value = resultatRecupererTypeTiers.Value;

                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[2], 30, CommonCst.ImportTiers.TitreLib, false);
                result.Merge(controleString);

                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[3], 40, CommonCst.ImportTiers.Nom, true);
                result.Merge(controleString);

                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[5], ConnecteurCst.TailleDonnees.TailleCodeTiersAutoriserCSV, CommonCst.ImportTiers.Code, false);
                result.Merge(controleString);

                // Column 31 must be 14 digits. Anything else, for example 13 digits or a letter,
                // only raises a warning and does not reject the line.
                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[31], 14, CommonCst.ImportTiers.EntrepriseNrSiret, false);
                result.Merge(controleString);

                if (!string.IsNullOrEmpty(controleString.Value))
                {
                    if (controleString.Value.Length != 14 || controleString.Value.Any(c => !char.IsDigit(c) || c == '-'))
                    {
                        result.AddWarning(BusinessErrorKindsGestionCom.Connecteur.NumeroSiretInvalide, BusinessErrorResGestionCom.Connecteur.NumeroSiretInvalide, controleString.Value);
                    }
                }

                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[37], 10, CommonCst.ImportTiers.CompteCentralisateur, false);
                result.Merge(controleString);

                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[55], 7, CommonCst.ImportTiers.LivraisonTransporteur, false);
                result.Merge(controleString);

                // Lookups upper-case the value with the current culture, so transporter codes must
                // be stored upper-case as dictionary keys. An unknown transporter only raises a
                // warning.
                if (!string.IsNullOrWhiteSpace(controleString.Value) && !importTiersDonneesAnnexes.DicoTransporteurParCode.ContainsKey(controleString.Value.ToUpper(CultureInfo.CurrentCulture)))
                {
                    result.AddWarning(BusinessErrorKindsGestionCom.Connecteur.TransporteurAbsentOuInvalide, BusinessErrorResGestionCom.Connecteur.TransporteurInexistant, controleString.Value);
                }

                // Column 29 is checked against the depot codes, with the same upper-casing. An
                // unknown depot only raises a warning.
                controleString = ImportEntitesRules.VerifierProprieteLibelle(ligneAImporter[29], 7, CommonCst.ImportTiers.LivraisonTransporteur, false);
                result.Merge(controleString);

                if (!string.IsNullOrWhiteSpace(controleString.Value) && !importTiersDonneesAnnexes.DicoDepotParCode.ContainsKey(controleString.Value.ToUpper(CultureInfo.CurrentCulture)))
                {
                    result.AddWarning(BusinessErrorKindsGestionCom.Connecteur.DepotAbsentOuInvalide, BusinessErrorResGestionCom.Connecteur.DepotTiersInexistant, controleString.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle le type de tiers de la ligne source avec le dictrionnaire.
        /// </summary>
        /// <param name="valeurFichier">Valeur du type de Tiers passé dans le fichier.</param>
        /// <param name="codeFamille">La code de la famille de tiers.</param>
        /// <param name="importTiersDonneesAnnexes">Dictionnaire contenant le code de la Famille en clé et les informations du tiers associés en valeur.</param>
        /// <returns>Le resultat.</returns>
        private static BusinessResult<TypeTiersEnum?> RecupererTypeTiers(string valeurFichier, string codeFamille, ImportTiersAnnexes importTiersDonneesAnnexes)
        {
            BusinessResult<TypeTiersEnum?> result = new BusinessResult<TypeTiersEnum?>();

            // "C" and "F" are accepted in any case. Any other non-blank value adds a warning, and
            // the type then falls back to the family.
            if (!string.IsNullOrWhiteSpace(valeurFichier))
            {
                if (string.Equals(valeurFichier, "C", StringComparison.OrdinalIgnoreCase))
                {
                    result.Value = TypeTiersEnum.Cli;
                }
                else if (string.Equals(valeurFichier, "F", StringComparison.OrdinalIgnoreCase))
                {
                    result.Value = TypeTiersEnum.Four;
                }
                else
                {
                    result.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, CommonCst.ImportTiers.TypeTiers, valeurFichier);
                }
            }

            if (!result.Value.HasValue)
            {
                if (!string.IsNullOrEmpty(codeFamille) && importTiersDonneesAnnexes.DicoFamilleTiersParCode.ContainsKey(codeFamille))
                {
                    FamilleTiers familleTiers = importTiersDonneesAnnexes.DicoFamilleTiersParCode[codeFamille];

                    // Only a family that is for suppliers and not for clients gives Fournisseur. A
                    // family marked for both gives Client, as does an unknown or empty family
                    // code.
                    result.Value = familleTiers.FamilleFournisseur && !familleTiers.FamilleClient ? TypeTiersEnum.Four : TypeTiersEnum.Cli;
                }
                else
                {
                    result.Value = TypeTiersEnum.Cli;
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant d'obtenir la liste pour import des zones libres client et fournisseur
        /// </summary>
        /// <param name="typeTiers">Le type de tiers en cours d'import</param>
        /// <param name="importTiersDonneesAnnexes">Dictionnaire contenant les informations utilisées lors de l'import d'un Tiers</param>
        /// <param name="moteurImport">L'objet contenant le moteur d'import</param>
        /// <returns>La nouvelle liste de ZL</returns>
        private static List<ColumnDest> DonnerListeColonneZoneLibre(TypeTiersEnum typeTiers, ImportTiersAnnexes importTiersDonneesAnnexes, ImportDonneesManager moteurImport)
        {
            // On prend en compte Type Libre (soit 1,2,3 ou 4)
            List<ColumnDest> nouvelleListeZoneLibre = new List<ColumnDest>();

            // Lists and texts take 90 characters, numbers 29 and dates 10. The last constructor
            // argument is the rank used for zone matching further down.
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe01, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 1, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe02, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 2, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe03, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 3, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe04, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 4, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe05, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 5, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreListe06, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 6, TypeChampEnum.ZoneLibreListe));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreAlpha01, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 1, TypeChampEnum.ZoneLibreAlphanumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreAlpha02, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 2, TypeChampEnum.ZoneLibreAlphanumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreAlpha03, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 3, TypeChampEnum.ZoneLibreAlphanumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreAlpha04, 90, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 4, TypeChampEnum.ZoneLibreAlphanumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreNum01, 29, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 1, TypeChampEnum.ZoneLibreNumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreNum02, 29, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 2, TypeChampEnum.ZoneLibreNumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreNum03, 29, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 3, TypeChampEnum.ZoneLibreNumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreNum04, 29, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 4, TypeChampEnum.ZoneLibreNumerique));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreDate01, 10, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 1, TypeChampEnum.ZoneLibreDate));
            nouvelleListeZoneLibre.Add(new ColumnDest(ConnecteurCst.NomColonneTiers.ZLibreDate02, 10, string.Empty, string.Empty, CommonCst.ImportTiers.InfosAjoutees, 2, TypeChampEnum.ZoneLibreDate));

            foreach (ColumnDest columnDest in nouvelleListeZoneLibre)
            {
                if (typeTiers == TypeTiersEnum.Four)
                {
                    // Supplier columns start disabled, so the first line read is mapped with
                    // client columns only.
                    columnDest.NePasPrendreEnCompte = true;
                }

                ColumnSource colonneSource = moteurImport.ListColumnSource.Where(col => col.Name.Equals(columnDest.Name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (colonneSource != null)
                {
                    CopyTransformation transformation = new CopyTransformation
                    {
                        ColonneSource = colonneSource
                    };
                    columnDest.ListeTransformationsAssociees.Add(transformation);
                }

                // A TypeChamp outside the four handled cases leaves the enum default, which then
                // filters the zones by that value.
                TypeZoneLibreTiersEnum typeZoneLibre = default(TypeZoneLibreTiersEnum);
                switch (columnDest.TypeChamp)
                {
                    case TypeChampEnum.ZoneLibreListe:
                        typeZoneLibre = TypeZoneLibreTiersEnum.Liste;
                        break;
                    case TypeChampEnum.ZoneLibreDate:
                        typeZoneLibre = TypeZoneLibreTiersEnum.Date;
                        break;
                    case TypeChampEnum.ZoneLibreAlphanumerique:
                        typeZoneLibre = TypeZoneLibreTiersEnum.Alpha;
                        break;
                    case TypeChampEnum.ZoneLibreNumerique:
                        typeZoneLibre = TypeZoneLibreTiersEnum.Num;
                        break;
                }

                TiersZoneLibre tiersZoneLibre = null;

                IEnumerable<TiersZoneLibre> listeTiersZoneLibreClientOuFourn;

                if (typeTiers == TypeTiersEnum.Cli)
                {
                    listeTiersZoneLibreClientOuFourn = importTiersDonneesAnnexes.DicoZoneLibreClientParCode.Values.Where(zl => zl.TypeZoneLibre == typeZoneLibre).OrderBy(zl => zl.Ordre);
                }
                else
                {
                    listeTiersZoneLibreClientOuFourn = importTiersDonneesAnnexes.DicoZoneLibreFournParCode.Values.Where(zl => zl.TypeZoneLibre == typeZoneLibre).OrderBy(zl => zl.Ordre);
                }

                // S'il n'y a pas de zone libre de ce nom, on distribue la colonne à la zone libre de même rang
                if (!listeTiersZoneLibreClientOuFourn.Any(zl => string.Equals(zl.Libelle, columnDest.Name, StringComparison.Ordinal)))
                {
                    // When no free zone carries the column's name, the column is given the free
                    // zone of the same rank, counting from 1 by Ordre among zones of the same
                    // type. Example: ZLibreNum02 with numeric zones of Ordre 3 and 7 takes the
                    // zone of Ordre 7. With fewer zones than the rank, ElementAtOrDefault returns
                    // null and the column keeps its name.
                    tiersZoneLibre = listeTiersZoneLibreClientOuFourn.ElementAtOrDefault(columnDest.NumeroColonne - 1);
                }

                // On le met à 0 pour ne pas avoir de soucis avec le moteur d'import CSV
                columnDest.NumeroColonne = 0;

                if (tiersZoneLibre != null)
                {
                    columnDest.Name = tiersZoneLibre.Libelle;
                }
            }

            return nouvelleListeZoneLibre;
        }

        #endregion Méthodes de contrôle

        /// <summary>
        /// Transformation d'un <see cref="TiersAImporter"/> vers un <see cref="ClientSaisie"/>
        /// </summary>
        /// <param name="connecteur">Le connecteur concerne le traitement.</param>
        /// <param name="tiersAImporter">Le tiers à importer à transformer</param>
        /// <param name="tiersConnecteur">Le tiers de liaison du connecteur.</param>
        /// <param name="familleClientDefaut">La famille client par défaut (parametre Connecteur)</param>
        /// <param name="listeClientSaisieExistant">Liste des clients saisies contenant les clients existant en base de données.</param>
        /// <param name="listeContacts">La liste des contacts.</param>
        /// <param name="paysSocieteCourante">Le pays de la société courante</param>
        /// <param name="dataProvider">Le fournisseur de datas.</param>
        /// <returns>Le business result.</returns>
        public static BusinessResult<ClientSaisie> ConvertirTiersAImporterEnClientSaisie(
            Connecteur connecteur,
            TiersAImporter tiersAImporter,
            TiersConnecteur tiersConnecteur,
            FamilleTiers familleClientDefaut,
            List<ClientSaisie> listeClientSaisieExistant,
            List<ContactTiersGC> listeContacts,
            string paysSocieteCourante,
            ITiersConnecteurDataProvider dataProvider)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(tiersAImporter, "tiersAImporter");
            Requires.NotNull(tiersConnecteur, "tiersConnecteur");
            Requires.NotNull(listeContacts, "listeContacts");

            // Copie du Client
            BusinessResult<ClientSaisie> resultat = InitialiserClientFournisseur(tiersAImporter, tiersConnecteur, listeClientSaisieExistant, familleClientDefaut, connecteur.TypeConnecteur.Value, dataProvider);

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            ClientSaisie clientSaisie = resultat.Value;

            BusinessResult<IEnumerable<ProfilCommercial>> resultatProfilCommercial = dataProvider.DonnerListeProfilCommercial();
            resultat.Merge(resultatProfilCommercial);

            if (resultat.IsSuccess)
            {
                ClientAImporterVersClientSaisie((ClientAImporter)tiersAImporter, clientSaisie, paysSocieteCourante, connecteur.TypeConnecteur.Value, listeContacts);
                resultat.Merge(VerifierProfilsCommercial(resultatProfilCommercial.Value, clientSaisie));

                // In Hub mode the account is the default family's radical followed by the update
                // code. For example "411" and "C0042" give "411C0042". This overrides any imported
                // CompteComptable.
                if (connecteur.TypeConnecteur.Value == TypeConnecteurEnum.Hub && familleClientDefaut != null && tiersConnecteur.CodeTiersMaj != null)
                {
                    clientSaisie.InformationsComptables.CompteComptable =
                        familleClientDefaut.RadicalCpteClient +
                        tiersConnecteur.CodeTiersMaj;
                }
                else if (connecteur.TypeConnecteur.Value != TypeConnecteurEnum.Hub && !GuidHelper.IsNullOrEmpty(clientSaisie.FamilleTiersId) && clientSaisie.InformationsComptables.CompteCentralisateur.IsNullOrEmpty())
                {
                    BusinessResult<FamilleTiers> resFamilleTiers = dataProvider.DonnerFamille(clientSaisie.FamilleTiersId);
                    resultat.Merge(resFamilleTiers);

                    if (!resFamilleTiers.IsSuccess)
                    {
                        return resultat;
                    }

                    clientSaisie.InformationsComptables.CompteCentralisateur = resFamilleTiers.Value.CompteClient;
                }
            }

            // Reached only if initialisation succeeded. The state is set even when the profile or
            // family steps above added warnings.
            clientSaisie.EtatSynchroId = EnumHelper.GetDataValue(CommonCst.EtatSynchro.SYNCHRONISE);

            GestionInfosClientFournisseurPourTiersConnecteur(tiersAImporter, tiersConnecteur, clientSaisie, connecteur.ModeCommunication);

            return resultat;
        }

        /// <summary>
        /// Transformation d'un <see cref="TiersAImporter"/> vers un <see cref="FournisseurSaisie"/>
        /// </summary>
        /// <param name="connecteur">Le connecteur concerne le traitement.</param>
        /// <param name="tiersAImporter">Le tiers à importer à transformer</param>
        /// <param name="tiersConnecteur">Le tiers de liaison du connecteur.</param>
        /// <param name="familleFournisseurDefaut">La famille fournisseur par défaut (parametre Connecteur)</param>
        /// <param name="listeFournisseurSaisieExistant">Liste des fournisseurs saisis contenant les fournisseurs existant en base de données.</param>
        /// <param name="paysSocieteCourante">Le pays de la société courante, sera utilisé si aucun pays trouver dans le fichier.</param>
        /// <param name="dataProvider">Le fournisseur de données.</param>
        /// <returns>Le business result.</returns>
        public static BusinessResult<FournisseurSaisie> ConvertirTiersAImporterEnFournisseurSaisie(
            Connecteur connecteur,
            TiersAImporter tiersAImporter,
            TiersConnecteur tiersConnecteur,
            FamilleTiers familleFournisseurDefaut,
            List<FournisseurSaisie> listeFournisseurSaisieExistant,
            string paysSocieteCourante,
            ITiersConnecteurDataProvider dataProvider)
        {
            Requires.NotNull(connecteur, "connecteur");
            Requires.NotNull(dataProvider, "dataProvider");
            Requires.NotNull(tiersAImporter, "tiersAImporter");
            Requires.NotNull(tiersConnecteur, "tiersConnecteur");

            // Copie du fournisseur
            BusinessResult<FournisseurSaisie> resultat = InitialiserClientFournisseur(tiersAImporter, tiersConnecteur, listeFournisseurSaisieExistant, familleFournisseurDefaut, connecteur.TypeConnecteur.Value, dataProvider);

            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            FournisseurSaisie fournisseurSaisie = resultat.Value;

            FournisseurAImporterVersFournisseurSaisie((FournisseurAImporter)tiersAImporter, fournisseurSaisie, paysSocieteCourante, connecteur.TypeConnecteur.Value);

            if (!GuidHelper.IsNullOrEmpty(fournisseurSaisie.FamilleTiersId) && fournisseurSaisie.InformationsComptables.CompteCentralisateur.IsNullOrEmpty())
            {
                BusinessResult<FamilleTiers> resFamilleTiers = dataProvider.DonnerFamille(fournisseurSaisie.FamilleTiersId);
                resultat.Merge(resFamilleTiers);

                if (!resFamilleTiers.IsSuccess)
                {
                    return resultat;
                }

                fournisseurSaisie.InformationsComptables.CompteCentralisateur = resFamilleTiers.Value.CompteFournisseur;
            }

            GestionInfosClientFournisseurPourTiersConnecteur(tiersAImporter, tiersConnecteur, fournisseurSaisie, connecteur.ModeCommunication);

            return resultat;
        }

        /// <summary>
        /// Retravaille les infos du Client ou Fournisseur suivant la TiersAImporter et TiersConnecteur.
        /// </summary>
        /// <param name="tiersAImporter">Le Tiers à Importer transformé par le moteur d'import.</param>
        /// <param name="tiersConnecteur">Le Tiers connecteur associé.</param>
        /// <param name="clientFournisseur">Le Client ou Fournisseur à mettre à jour.</param>
        /// <param name="modeCommunicationConnecteur">Le mode de communication du connecteur.</param>
        private static void GestionInfosClientFournisseurPourTiersConnecteur(TiersAImporter tiersAImporter, TiersConnecteur tiersConnecteur, IClientFournisseurSaisie clientFournisseur, ModeCommunicationConnecteurEnum modeCommunicationConnecteur)
        {
            // In update mode every key of the client or supplier is forced to TiersIdMaj,
            // including the private-person, company and export records, so that saving updates the
            // existing tiers. The imported row's Id is aligned as well.
            if (!string.IsNullOrWhiteSpace(tiersConnecteur.CodeTiersMaj))
            {
                // Dans le cas ou il y a un tiers connecteur avec MAJ renseigné le tiers à MAJ ce passe ici
                // On met les clés du Tiers à jour avec la clé du Tiers Connecteur
                clientFournisseur.StatutReceptionTiersConnecteur = StatutReceptionTiersEnum.MAJ;

                clientFournisseur.Code = tiersConnecteur.CodeTiersMaj;
                clientFournisseur.Id = tiersConnecteur.TiersIdMaj;

                clientFournisseur.PersonnePhysique.Id = tiersConnecteur.TiersIdMaj;
                clientFournisseur.PersonnePhysique.TiersExport.Id = tiersConnecteur.TiersIdMaj;

                clientFournisseur.Entreprise.Id = tiersConnecteur.TiersIdMaj;
                clientFournisseur.Entreprise.TiersExport.Id = tiersConnecteur.TiersIdMaj;

                tiersAImporter.Id = tiersConnecteur.TiersIdMaj;
            }
            else
            {
                var regexControlerCode = new System.Text.RegularExpressions.Regex(CommonCst.REGEX_VALIDER_CODE_TIERS);

                if (clientFournisseur.Code != null)
                {
                    // Outside update mode, a code longer than 7 characters or not matching
                    // CommonCst.REGEX_VALIDER_CODE_TIERS is cleared only in GrandsComptes mode.
                    // Other modes keep the code as received.
                    if (clientFournisseur.Code.Length > 7
                        || !regexControlerCode.IsMatch(clientFournisseur.Code))
                    {
                        if (modeCommunicationConnecteur == ModeCommunicationConnecteurEnum.GrandsComptes)
                        {
                            clientFournisseur.Code = null;
                        }
                    }
                }

                clientFournisseur.StatutReceptionTiersConnecteur = StatutReceptionTiersEnum.Aucun;
            }
        }

        /// <summary>
        /// Méthode permettant de récupérer de choisir si on crée un nouveau Client ou on prend un Client créé précédemment
        /// </summary>
        /// <typeparam name="T">Le type du tiers : Client ou Fournisseur</typeparam>
        /// <param name="tiersAImporter">Le tiers à importer pour vérifier s'il est dans le dictionnaire des Tiers</param>
        /// <param name="tiersConnecteur">Le Tiers provenant du Connecteur</param>
        /// <param name="listeTiersSaisieExistant">Le Dictionnaire contenant les clients en base de données</param>
        /// <param name="familleTiers">La famille tiers client par défaut</param>
        /// <param name="typeConnecteur">Le type du connecteur</param>
        /// <param name="dataProvider">Le fournisseur de données.</param>
        /// <returns>Le business result </returns>
        private static BusinessResult<T> InitialiserClientFournisseur<T>(TiersAImporter tiersAImporter, TiersConnecteur tiersConnecteur, List<T> listeTiersSaisieExistant, FamilleTiers familleTiers, TypeConnecteurEnum typeConnecteur, ITiersConnecteurDataProvider dataProvider) where T : IClientFournisseurSaisie, new()
        {
            BusinessResult<T> resultat = new BusinessResult<T>();

            T clientFournisseur = default(T);

            // An existing tiers is looked up only when an update code is present, matched by
            // TiersIdMaj. A null list or no match gives a new instance initialised from its
            // family.
            if (listeTiersSaisieExistant != null && !string.IsNullOrWhiteSpace(tiersConnecteur.CodeTiersMaj))
            {
                clientFournisseur = listeTiersSaisieExistant.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, tiersConnecteur.TiersIdMaj));
            }

            if (clientFournisseur == null)
            {
                clientFournisseur = new T();
                resultat.Merge(InitialiserTiersAvecFamille(tiersAImporter, clientFournisseur, familleTiers, typeConnecteur, dataProvider));
            }

            resultat.Value = clientFournisseur;

            return resultat;
        }

        /// <summary>
        /// Initialise un nouveau tiers saisi à partir de sa famille ou, à défaut, de la famille par défaut du connecteur.
        /// </summary>
        /// <param name="tiersAImporter">Le tiers à importer.</param>
        /// <param name="tiersSaisie">Le client ou fournisseur à initialiser.</param>
        /// <param name="familleTiersDefaut">La famille tiers par défaut.</param>
        /// <param name="typeConnecteur">Le type du connecteur.</param>
        /// <param name="dataProvider">Le fournisseur de données.</param>
        /// <returns>Le business result.</returns>
        private static BusinessResult InitialiserTiersAvecFamille(TiersAImporter tiersAImporter, IClientFournisseurSaisie tiersSaisie, FamilleTiers familleTiersDefaut, TypeConnecteurEnum typeConnecteur, ITiersConnecteurDataProvider dataProvider)
        {
            BusinessResult resultat = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(tiersAImporter.FamilleTiersId))
            {
                BusinessResult<FamilleTiers> resFamilleTiers = dataProvider.DonnerFamille(tiersAImporter.FamilleTiersId);
                resultat.Merge(resFamilleTiers);

                if (resFamilleTiers.IsSuccess && resFamilleTiers.Value != null)
                {
                    // On conserve le type de dénomination du tiers à importer
                    TypeDenomination typeDenomination = tiersAImporter.TypeDenomination;
                    ClientFournisseurRules.InitialiserAvecFamille(tiersSaisie, resFamilleTiers.Value, TypeTiersEnum.Cli, dataProvider.DonnerRepresentant);
                    tiersSaisie.FamilleTiersId = tiersAImporter.FamilleTiersId;
                    tiersAImporter.TypeDenomination = typeDenomination;
                }
            }

            // The connector's default family applies only when no family was set from the imported
            // row, for example when that family could not be read.
            if (GuidHelper.IsNullOrEmpty(tiersSaisie.FamilleTiersId) && familleTiersDefaut != null)
            {
                TypeDenomination typeDenomination = tiersAImporter.TypeDenomination;
                ClientFournisseurRules.InitialiserTiers(tiersAImporter, typeConnecteur, tiersSaisie, familleTiersDefaut, TypeTiersEnum.Cli, dataProvider.DonnerRepresentant);
                tiersSaisie.FamilleTiersId = familleTiersDefaut.Id;
                tiersAImporter.TypeDenomination = typeDenomination;
            }

            return resultat;
        }

        #region Méthodes de transformation ClientAImporter vers InfosClient
        /// <summary>
        /// Permet d'intégrer les données du client à importer dans le client destination
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client destination déjà existant ou non</param>
        /// <param name="codePaysSocieteCourante">Le code pays de la société courante</param>
        /// <param name="typeConnecteur">Le type du connecteur</param>
        /// <param name="listeContacts">La liste des contacts.</param>
        internal static void ClientAImporterVersClientSaisie(ClientAImporter client, ClientSaisie clientSaisie, string codePaysSocieteCourante, TypeConnecteurEnum typeConnecteur, List<ContactTiersGC> listeContacts)
        {
            // A new client takes the imported Id. For an existing client, the imported contacts
            // are re-pointed from the imported Id to the existing one.
            if (GuidHelper.IsNullOrEmpty(clientSaisie.Id))
            {
                clientSaisie.Id = client.Id;
            }
            else
            {
                MettreAJourContactsClient(clientSaisie, client, listeContacts);
            }

            // Code and works council are filled only when empty. An existing value is never
            // replaced here.
            if (string.IsNullOrEmpty(clientSaisie.Code))
            {
                clientSaisie.Code = client.Code;
            }

            if (GuidHelper.IsNullOrEmpty(clientSaisie.ComiteEntrepriseId))
            {
                clientSaisie.ComiteEntrepriseId = client.ComiteEntrepriseId;
            }

            // Emails are merged, and an address already present, compared without case, is not
            // added again.
            foreach (Email email in client.Emails)
            {
                if (!clientSaisie.Emails.Any(x => string.Equals(x.Adresse, email.Adresse, StringComparison.OrdinalIgnoreCase)))
                {
                    clientSaisie.Emails.Add(email);
                }
            }

            MettreAJourEntrepriseClient(client, clientSaisie);
            MettreAJourInformationComptableClient(client, clientSaisie);
            MettreAJourInformationFacturationClient(client, clientSaisie, codePaysSocieteCourante, typeConnecteur);
            MettreAJourPersonnePhysiqueClient(client, clientSaisie);
            MettreAJourRegroupementsTransfertsDocumentsClient(client, clientSaisie);
            MettreAJourInformationsEDIClient(client, clientSaisie);
            MettreAJourInformationsAccisesClient(client, clientSaisie);
            // Must run before MettreAJourLesTelephones, because it creates the Coordonnees object
            // that the phone step writes into.
            MettreAJourCompteBancaireClientFournisseur(client, clientSaisie);
            MettreAJourListeFormesDocumentsClient(client, clientSaisie);
            // In Hub mode an existing family is kept. Otherwise a non-empty imported family
            // replaces it.
            RenseignerFamilleTiers(client, clientSaisie, typeConnecteur);
            clientSaisie.Inutilisable = client.Inutilisable;

            if (!GuidHelper.IsNullOrEmpty(client.ParrainId))
            {
                clientSaisie.ParrainId = client.ParrainId;
            }

            MettreAJourLesTelephones(client, clientSaisie);

            clientSaisie.Visibilite = client.Visibilite;

            if (client.Etablissement != null)
            {
                // The establishment is replaced only when its code differs, compared without case,
                // or when none is set.
                if (clientSaisie.Etablissement == null || !string.Equals(client.Etablissement.Code, clientSaisie.Etablissement.Code, StringComparison.OrdinalIgnoreCase))
                {
                    clientSaisie.Etablissement = client.Etablissement;
                }
            }

            clientSaisie.ListeValeursZonesLibresTiers = MettreAJourZonesLibreTiers(client.ListeValeursZonesLibresTiers, clientSaisie.ListeValeursZonesLibresTiers);

            if (!string.IsNullOrEmpty(client.Commentaire))
            {
                clientSaisie.BlocNotes = client.Commentaire;
            }

            // Taxes are merged by code without duplicates. Existing taxes are never removed.
            foreach (Taxe taxe in client.ListeTaxes)
            {
                if (!clientSaisie.Taxes.Contains(taxe.Code))
                {
                    clientSaisie.Taxes.Add(taxe.Code);
                }
            }

            // Imported delivery addresses take over. When there are none, an address built from
            // the client is added only if the client had no delivery address at all.
            if (client.AdressesLivraisons.Any())
            {
                MettreAJourAdresseLivraison(clientSaisie.AdressesLivraison, client.AdressesLivraisons);
            }
            else if (!clientSaisie.AdressesLivraison.Any())
            {
                clientSaisie.AdressesLivraison.Add(ImportTiersTransformation.CreerAdresseLivraison(client));
                clientSaisie.LivrerAAdresseFact = GestionMultiAdressesEnum.Local;
            }

            clientSaisie.LivrerAAdresseFact = client.LivrerAAdresseFact;

            if (client.GestionRolesTiers != null)
            {
                clientSaisie.GestionRolesTiers = client.GestionRolesTiers;
            }

            clientSaisie.InformationsGRC = MettreAJourInformationsGRC(client.InformationsGRC, clientSaisie.InformationsGRC, typeConnecteur);
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les informations liées aux zones libres du tiers.
        /// </summary>
        /// <param name="listeValeursZoneLibresTiersAImporter">Liste des valeurs des zones libres du tiers à importer.</param>
        /// <param name="listeValeursZoneLibresTiersExistant">Liste des valeurs des zones libres du tiers à mettre à jour.</param>
        /// <returns>La liste des valeurs des zones libres mise à jour.</returns>
        private static ListeValeursZonesLibresTiers MettreAJourZonesLibreTiers(ListeValeursZonesLibresTiers listeValeursZoneLibresTiersAImporter, ListeValeursZonesLibresTiers listeValeursZoneLibresTiersExistant)
        {
            if (listeValeursZoneLibresTiersAImporter != null)
            {
                if (listeValeursZoneLibresTiersExistant == null)
                {
                    listeValeursZoneLibresTiersExistant = new ListeValeursZonesLibresTiers();
                    listeValeursZoneLibresTiersExistant.ValeursZonesLibres.AddRange(listeValeursZoneLibresTiersAImporter.ValeursZonesLibres);
                }
                else
                {
                    // Values are merged by ZoneLibreId. An empty imported value keeps the existing
                    // one, and zones unknown to the existing tiers are appended.
                    foreach (ValeurZoneLibreTiers valeurZoneLibreTiersAImporter in listeValeursZoneLibresTiersAImporter.ValeursZonesLibres)
                    {
                        ValeurZoneLibreTiers valeurZoneLibreTiers = listeValeursZoneLibresTiersExistant.ValeursZonesLibres.FirstOrDefault(x => GuidHelper.IsEqual(x.ZoneLibreId, valeurZoneLibreTiersAImporter.ZoneLibreId));
                        if (valeurZoneLibreTiers != null)
                        {
                            switch (valeurZoneLibreTiersAImporter.TypeZoneLibre)
                            {
                                case TypeZoneLibreTiersEnum.Liste:
                                    valeurZoneLibreTiers.ValeurListeId = DonnerValeurOuDefaut(valeurZoneLibreTiersAImporter.ValeurListeId, valeurZoneLibreTiers.ValeurListeId);
                                    break;
                                case TypeZoneLibreTiersEnum.Alpha:
                                    valeurZoneLibreTiers.ValeurTexte = DonnerValeurOuDefaut(valeurZoneLibreTiersAImporter.ValeurTexte, valeurZoneLibreTiers.ValeurTexte);
                                    break;
                                case TypeZoneLibreTiersEnum.Num:
                                    valeurZoneLibreTiers.ValeurNumerique = DonnerValeurOuDefaut(valeurZoneLibreTiersAImporter.ValeurNumerique, valeurZoneLibreTiers.ValeurNumerique);
                                    break;
                                case TypeZoneLibreTiersEnum.Date:
                                    valeurZoneLibreTiers.ValeurDate = DonnerValeurOuDefaut(valeurZoneLibreTiersAImporter.ValeurDate, valeurZoneLibreTiers.ValeurDate);
                                    break;
                            }
                        }
                        else
                        {
                            listeValeursZoneLibresTiersExistant.ValeursZonesLibres.Add(valeurZoneLibreTiersAImporter);
                        }
                    }
                }
            }

            return listeValeursZoneLibresTiersExistant;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les contacts du Client avec les informations venant du fichier CSV
        /// </summary>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        /// <param name="client">Le client à importer</param>
        /// <param name="listeContactsAImporter">La liste des contacts à importer</param>
        private static void MettreAJourContactsClient(ClientSaisie clientSaisie, ClientAImporter client, List<ContactTiersGC> listeContactsAImporter)
        {
            // Only contacts attached to the imported client's Id are moved to the existing
            // client's Id.
            foreach (ContactTiersGC contact in listeContactsAImporter.Where(x => GuidHelper.IsEqual(x.ContactTiersCFGIP.TiersId, client.Id)))
            {
                contact.ContactTiersCFGIP.TiersId = clientSaisie.Id;
            }
        }

        /// <summary>
        /// Renseigne la Famille Tiers si on n'est pas en HUB ou si le tiers n'a pas de famille.
        /// </summary>
        /// <param name="client">Le client.</param>
        /// <param name="clientSaisie">Le client saisie a mettre à jour.</param>
        /// <param name="typeConnecteur">Le type du connecteur.</param>
        private static void RenseignerFamilleTiers(ClientAImporter client, ClientSaisie clientSaisie, TypeConnecteurEnum typeConnecteur)
        {
            if (!GuidHelper.IsNullOrEmpty(client.FamilleTiersId))
            {
                if (typeConnecteur != TypeConnecteurEnum.Hub || GuidHelper.IsNullOrEmpty(clientSaisie.FamilleTiersId))
                {
                    clientSaisie.FamilleTiersId = client.FamilleTiersId;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les informations liées au GRC du client à importer
        /// </summary>
        /// <param name="informationsGRCTiersAImporter">Les informations liées au GRC du client à importer</param>
        /// <param name="informationsGRCTiersExistant">Les informations liées au GRC du client dans lequel importer les données</param>
        /// <param name="typeConnecteur">Le type du connecteur</param>
        /// <returns>Les nouvelles informations liées au GRC du client</returns>
        private static InformationsGRC MettreAJourInformationsGRC(InformationsGRC informationsGRCTiersAImporter, InformationsGRC informationsGRCTiersExistant, TypeConnecteurEnum typeConnecteur)
        {
            if (informationsGRCTiersExistant != null)
            {
                // In Hub mode the existing consent to commercial contacts is kept. Otherwise it is
                // always taken from the import, even when false.
                if (typeConnecteur != TypeConnecteurEnum.Hub)
                {
                    informationsGRCTiersExistant.AccepteContactsCommerciaux = informationsGRCTiersAImporter.AccepteContactsCommerciaux;
                }

                if (!string.IsNullOrEmpty(informationsGRCTiersAImporter.MoyenContactPreferentiel))
                {
                    informationsGRCTiersExistant.MoyenContactPreferentiel = informationsGRCTiersAImporter.MoyenContactPreferentiel;
                }

                if (!GuidHelper.IsNullOrEmpty(informationsGRCTiersAImporter.ProfilCommercialId))
                {
                    informationsGRCTiersExistant.ProfilCommercialId = informationsGRCTiersAImporter.ProfilCommercialId;
                }

                // Trade fairs are merged, and existing ones are never removed.
                if (informationsGRCTiersAImporter.FoiresSalon.Any())
                {
                    foreach (var foireSalonId in informationsGRCTiersAImporter.FoiresSalon)
                    {
                        if (!informationsGRCTiersExistant.FoiresSalon.Exists(x => GuidHelper.IsEqual(x, foireSalonId)))
                        {
                            informationsGRCTiersExistant.FoiresSalon.Add(foireSalonId);
                        }
                    }
                }
            }
            else
            {
                // With no existing GRC data, the imported object itself is used, which may be
                // null.
                informationsGRCTiersExistant = informationsGRCTiersAImporter;
            }

            return informationsGRCTiersExistant;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les adresses de livraison du client à importer
        /// </summary>
        /// <param name="listeAdressesLivraisonTiersExistant">La liste des adresses de livraison du client dans lequel importer les données</param>
        /// <param name="listeAdressesLivraisonTiersAImporter">La liste des adresses de livraison du client à importer</param>
        private static void MettreAJourAdresseLivraison(List<AdresseLivraison> listeAdressesLivraisonTiersExistant, List<AdresseLivraison> listeAdressesLivraisonTiersAImporter)
        {
            // Only the first imported delivery address is used, and the existing list is replaced
            // by that single address.
            var adresseLivraison = listeAdressesLivraisonTiersAImporter.FirstOrDefault();
            if (adresseLivraison != null)
            {
                // Default phone numbers and the default email are copied into the address details.
                // A missing default keeps whatever those fields held.
                var telephoneFixe = adresseLivraison.Telephones.FirstOrDefault(x => x.DefautFixe);
                if (telephoneFixe != null)
                {
                    adresseLivraison.Coordonnees.TelephoneFixe = telephoneFixe.Numero;
                }

                var telephoneFax = adresseLivraison.Telephones.FirstOrDefault(x => x.DefautFax);
                if (telephoneFax != null)
                {
                    adresseLivraison.Coordonnees.TelephoneFax = telephoneFax.Numero;
                }

                var telephonePortable = adresseLivraison.Telephones.FirstOrDefault(x => x.DefautMobile);
                if (telephonePortable != null)
                {
                    adresseLivraison.Coordonnees.TelephonePortable = telephonePortable.Numero;
                }

                var emailLivraison = adresseLivraison.Emails.FirstOrDefault(x => x.Defaut);
                if (emailLivraison != null)
                {
                    adresseLivraison.Coordonnees.Email = emailLivraison.Adresse;
                }

                if (!EnumerableHelper.IsNullOrEmpty(listeAdressesLivraisonTiersExistant))
                {
                    var adresseLivraisonExistante = listeAdressesLivraisonTiersExistant.FirstOrDefault();

                    // S'il existe une adresse de livraison et qu'il faut mettre à jour
                    if (ComparerAdresseLivraison(adresseLivraison, adresseLivraisonExistante))
                    {
                        adresseLivraison.Adresse.Id = adresseLivraisonExistante.Adresse.Id;
                    }

                    // An empty transporter is inherited from the first existing delivery address.
                    if (GuidHelper.IsNullOrEmpty(adresseLivraison.TransporteurId))
                    {
                        adresseLivraison.TransporteurId = adresseLivraisonExistante.TransporteurId;
                    }
                }

                listeAdressesLivraisonTiersExistant.Clear();
                listeAdressesLivraisonTiersExistant.Add(adresseLivraison);
            }
        }

        /// <summary>
        /// Méthode pretant dde comparer 2 Adresses de livraisons entre elle et renvoit le résultat de sa comparaison (True ou False).
        /// </summary>
        /// <param name="premiereAdresseLivraison">Premiere adresse Livraison à comparée.</param>
        /// <param name="deuxiemeAdresseLivraison">Deuxieme adresse Livraison à comparée.</param>
        /// <returns>True ou False suivant la comparaison.</returns>
        private static bool ComparerAdresseLivraison(AdresseLivraison premiereAdresseLivraison, AdresseLivraison deuxiemeAdresseLivraison)
        {
            // Any single field that differs makes the addresses different. Two null values count
            // as equal.
            bool adresseIdentique = true;

            if (!string.Equals(premiereAdresseLivraison.Adresse.BoitePostale, deuxiemeAdresseLivraison.Adresse.BoitePostale, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Cedex, deuxiemeAdresseLivraison.Adresse.Cedex, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.CodeInseeCommune, deuxiemeAdresseLivraison.Adresse.CodeInseeCommune, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.CodePostal, deuxiemeAdresseLivraison.Adresse.CodePostal, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.CodePostalBureauDistrib, deuxiemeAdresseLivraison.Adresse.CodePostalBureauDistrib, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Commune, deuxiemeAdresseLivraison.Adresse.Commune, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.CommuneBureauDistrib, deuxiemeAdresseLivraison.Adresse.CommuneBureauDistrib, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Complement, deuxiemeAdresseLivraison.Adresse.Complement, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Departement, deuxiemeAdresseLivraison.Adresse.Departement, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.LibelleAdresse, deuxiemeAdresseLivraison.Adresse.LibelleAdresse, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Pays, deuxiemeAdresseLivraison.Adresse.Pays, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            if (!string.Equals(premiereAdresseLivraison.Adresse.Province, deuxiemeAdresseLivraison.Adresse.Province, StringComparison.Ordinal))
            {
                adresseIdentique = false;
            }

            return adresseIdentique;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Entreprise"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourEntrepriseClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.Entreprise == null)
            {
                return;
            }

            if (clientSaisie.Entreprise == null)
            {
                clientSaisie.Entreprise = client.Entreprise;
                return;
            }

            // An existing company without an Id gets a fresh one before its fields are merged.
            if (GuidHelper.IsNullOrEmpty(clientSaisie.Entreprise.Id))
            {
                clientSaisie.Entreprise.Id = Guid.NewGuid();
            }

            if (GuidHelper.IsNullOrEmpty(clientSaisie.Entreprise.AssocieSignataireId))
            {
                clientSaisie.Entreprise.AssocieSignataireId = client.Entreprise.AssocieSignataireId;
            }

            if (client.Entreprise.CessationDate.HasValue)
            {
                clientSaisie.Entreprise.CessationDate = client.Entreprise.CessationDate;
            }

            MettreAJourCompteBancaireEntrepriseTiers(client, clientSaisie);

            // Company contact details are replaced as a whole, not merged field by field.
            if (client.Entreprise.Coordonnees != null)
            {
                clientSaisie.Entreprise.Coordonnees = client.Entreprise.Coordonnees;
            }

            if (client.Entreprise.CreationDate.HasValue)
            {
                clientSaisie.Entreprise.CreationDate = client.Entreprise.CreationDate;
            }

            if (client.Entreprise.DateInscriptionRCS.HasValue)
            {
                clientSaisie.Entreprise.DateInscriptionRCS = client.Entreprise.DateInscriptionRCS;
            }

            if (client.Entreprise.DateInscriptionRM.HasValue)
            {
                clientSaisie.Entreprise.DateInscriptionRM = client.Entreprise.DateInscriptionRM;
            }

            if (clientSaisie.Entreprise.Description == null)
            {
                clientSaisie.Entreprise.Description = client.Entreprise.Description;
            }
            else
            {
                MettreAJourEntrepriseDescription(client.Entreprise.Description, clientSaisie.Entreprise.Description);

                // Mise à jour du type de l'entreprise pour le tiers
                client.TypeDenomination = clientSaisie.Entreprise.Description.TypeEntreprise;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.Ics))
            {
                clientSaisie.Entreprise.Ics = client.Entreprise.Ics;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.LieuInscriptionRCS))
            {
                clientSaisie.Entreprise.LieuInscriptionRCS = client.Entreprise.LieuInscriptionRCS;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.LieuInscriptionRM))
            {
                clientSaisie.Entreprise.LieuInscriptionRM = client.Entreprise.LieuInscriptionRM;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.NrFiscal))
            {
                clientSaisie.Entreprise.NrFiscal = client.Entreprise.NrFiscal;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.NrNationalEmetteur))
            {
                clientSaisie.Entreprise.NrNationalEmetteur = client.Entreprise.NrNationalEmetteur;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.NrRCS))
            {
                clientSaisie.Entreprise.NrRCS = client.Entreprise.NrRCS;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.NrRM))
            {
                clientSaisie.Entreprise.NrRM = client.Entreprise.NrRM;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.NrTvaIntracommunautaire))
            {
                clientSaisie.Entreprise.NrTvaIntracommunautaire = client.Entreprise.NrTvaIntracommunautaire;
            }

            if (!string.IsNullOrEmpty(client.Entreprise.Siren))
            {
                clientSaisie.Entreprise.Siren = client.Entreprise.Siren;
            }

            if (client.Entreprise.TiersExport != null)
            {
                clientSaisie.Entreprise.TiersExport = client.Entreprise.TiersExport;
            }
            else if (clientSaisie.Entreprise.TiersExport == null)
            {
                // L'entreprise possède automatiquement un tiersExport à la création
                clientSaisie.Entreprise.TiersExport = new TiersExport();
            }
        }

        /// <summary>
        /// Permet de mettre à jour une description d'entreprise à partir d'une autre description d'entreprise.
        /// </summary>
        /// <param name="entrepriseDescriptionSource">Description de l'entreprise source</param>
        /// <param name="entrepriseDescriptionAMettreAJour">Description de l'entreprise à mettre à jour</param>
        private static void MettreAJourEntrepriseDescription(EntrepriseDescription entrepriseDescriptionSource, EntrepriseDescription entrepriseDescriptionAMettreAJour)
        {
            if (entrepriseDescriptionAMettreAJour.AdresseCorrespondance != null)
            {
                entrepriseDescriptionAMettreAJour.AdresseCorrespondance = DupliquerAdresse(entrepriseDescriptionSource.AdresseCorrespondance, entrepriseDescriptionAMettreAJour.AdresseCorrespondance);
            }
            else
            {
                entrepriseDescriptionAMettreAJour.AdresseCorrespondance = entrepriseDescriptionSource.AdresseCorrespondance;
            }

            if (entrepriseDescriptionAMettreAJour.AdresseSiegeSocial != null)
            {
                entrepriseDescriptionAMettreAJour.AdresseSiegeSocial = DupliquerAdresse(entrepriseDescriptionSource.AdresseSiegeSocial, entrepriseDescriptionAMettreAJour.AdresseSiegeSocial);
            }
            else
            {
                entrepriseDescriptionAMettreAJour.AdresseSiegeSocial = entrepriseDescriptionSource.AdresseSiegeSocial;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.CategorieJuridique))
            {
                entrepriseDescriptionAMettreAJour.CategorieJuridique = entrepriseDescriptionSource.CategorieJuridique;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.CategorieRevenu))
            {
                entrepriseDescriptionAMettreAJour.CategorieRevenu = entrepriseDescriptionSource.CategorieRevenu;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.CodeApe2))
            {
                entrepriseDescriptionAMettreAJour.CodeApe2 = entrepriseDescriptionSource.CodeApe2;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.CodeCPF))
            {
                entrepriseDescriptionAMettreAJour.CodeCPF = entrepriseDescriptionSource.CodeCPF;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.CodeNAFU))
            {
                entrepriseDescriptionAMettreAJour.CodeNAFU = entrepriseDescriptionSource.CodeNAFU;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.Commentaire))
            {
                entrepriseDescriptionAMettreAJour.Commentaire = entrepriseDescriptionSource.Commentaire;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.Denomination))
            {
                entrepriseDescriptionAMettreAJour.Denomination = entrepriseDescriptionSource.Denomination;
            }

            // Accounting, tax, social and VAT blocks are only filled when missing and are never
            // overwritten.
            if (entrepriseDescriptionAMettreAJour.InformationsComptables == null)
            {
                entrepriseDescriptionAMettreAJour.InformationsComptables = entrepriseDescriptionSource.InformationsComptables;
            }

            if (entrepriseDescriptionAMettreAJour.InformationsFiscales == null)
            {
                entrepriseDescriptionAMettreAJour.InformationsFiscales = entrepriseDescriptionSource.InformationsFiscales;
            }

            if (entrepriseDescriptionAMettreAJour.InformationsSociales == null)
            {
                entrepriseDescriptionAMettreAJour.InformationsSociales = entrepriseDescriptionSource.InformationsSociales;
            }

            if (entrepriseDescriptionAMettreAJour.InformationsTva == null)
            {
                entrepriseDescriptionAMettreAJour.InformationsTva = entrepriseDescriptionSource.InformationsTva;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.LibelleActivite))
            {
                entrepriseDescriptionAMettreAJour.LibelleActivite = entrepriseDescriptionSource.LibelleActivite;
            }

            if (entrepriseDescriptionSource.MentionsLegales != null)
            {
                entrepriseDescriptionAMettreAJour.MentionsLegales = entrepriseDescriptionSource.MentionsLegales;
            }

            if (entrepriseDescriptionSource.MontantCapital.HasValue)
            {
                entrepriseDescriptionAMettreAJour.MontantCapital = entrepriseDescriptionSource.MontantCapital;
            }

            if (entrepriseDescriptionSource.NbPartsSociales.HasValue)
            {
                entrepriseDescriptionAMettreAJour.NbPartsSociales = entrepriseDescriptionSource.NbPartsSociales;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.Nom))
            {
                entrepriseDescriptionAMettreAJour.Nom = entrepriseDescriptionSource.Nom;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.NomCommercial))
            {
                entrepriseDescriptionAMettreAJour.NomCommercial = entrepriseDescriptionSource.NomCommercial;
            }

            if (!string.IsNullOrEmpty(entrepriseDescriptionSource.Prenom))
            {
                entrepriseDescriptionAMettreAJour.Prenom = entrepriseDescriptionSource.Prenom;
            }

            if (entrepriseDescriptionSource.RegimeFiscal.HasValue)
            {
                entrepriseDescriptionAMettreAJour.RegimeFiscal = entrepriseDescriptionSource.RegimeFiscal;
            }

            if (!GuidHelper.IsNullOrEmpty(entrepriseDescriptionSource.Titre))
            {
                entrepriseDescriptionAMettreAJour.Titre = entrepriseDescriptionSource.Titre;
            }

            // The correspondence address type is always taken from the source, even when it is its
            // default value.
            entrepriseDescriptionAMettreAJour.TypeAdresseCorrespondance = entrepriseDescriptionSource.TypeAdresseCorrespondance;
        }

        /// <summary>
        /// Permet de mettre à jour une adresse à partir d'une autre adresse.
        /// </summary>
        /// <param name="adresseSource">Adresse source</param>
        /// <param name="adresseAMettreAJour">Adresse à mettre à jour</param>
        /// <returns>L'adresse mise à jour</returns>
        private static Adresse DupliquerAdresse(Adresse adresseSource, Adresse adresseAMettreAJour)
        {
            // A non-null source replaces the target object itself and takes over the target's Id
            // when that Id is set. A null source keeps the target unchanged.
            Adresse adresseRetour = adresseAMettreAJour;

            if (adresseSource != null)
            {
                adresseRetour = adresseSource;

                if (!GuidHelper.IsNullOrEmpty(adresseAMettreAJour.Id))
                {
                    adresseRetour.Id = adresseAMettreAJour.Id;
                }
            }

            return adresseRetour;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Infos Comptables"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourInformationComptableClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.InformationsComptables != null)
            {
                if (clientSaisie.InformationsComptables == null)
                {
                    clientSaisie.InformationsComptables = client.InformationsComptables;
                }
                else
                {
                    // Self-liquidation is always taken from the import. Account fields change only
                    // when the imported value is not empty.
                    clientSaisie.InformationsComptables.AutoLiquidation = client.InformationsComptables.AutoLiquidation;

                    if (!string.IsNullOrEmpty(client.InformationsComptables.CompteCentralisateur))
                    {
                        clientSaisie.InformationsComptables.CompteCentralisateur = client.InformationsComptables.CompteCentralisateur;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsComptables.CompteCentralisateurPrimeur))
                    {
                        clientSaisie.InformationsComptables.CompteCentralisateurPrimeur = client.InformationsComptables.CompteCentralisateurPrimeur;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsComptables.CompteComptable))
                    {
                        clientSaisie.InformationsComptables.CompteComptable = client.InformationsComptables.CompteComptable;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Infos Facturation"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        /// <param name="codePaysSocieteCourante">Le code pays de la société courante</param>
        /// <param name="typeConnecteur">Le type du connecteur</param>
        private static void MettreAJourInformationFacturationClient(ClientAImporter client, ClientSaisie clientSaisie, string codePaysSocieteCourante, TypeConnecteurEnum typeConnecteur)
        {
            if (client.InformationsFacturation != null)
            {
                if (clientSaisie.InformationsFacturation == null)
                {
                    clientSaisie.InformationsFacturation = client.InformationsFacturation;
                }
                else
                {
                    // Each field keeps the existing value when the imported one is empty or null.
                    clientSaisie.InformationsFacturation.CategorieTarifaire = DonnerValeurOuDefaut(client.InformationsFacturation.CategorieTarifaire, clientSaisie.InformationsFacturation.CategorieTarifaire);
                    clientSaisie.InformationsFacturation.DelaiReglement = DonnerValeurOuDefaut(client.InformationsFacturation.DelaiReglement, clientSaisie.InformationsFacturation.DelaiReglement);
                    clientSaisie.InformationsFacturation.DepotId = DonnerValeurOuDefaut(client.InformationsFacturation.DepotId, clientSaisie.InformationsFacturation.DepotId);
                    clientSaisie.InformationsFacturation.EncoursAutorise = DonnerValeurOuDefaut(client.InformationsFacturation.EncoursAutorise, clientSaisie.InformationsFacturation.EncoursAutorise);
                    clientSaisie.InformationsFacturation.ModeReglement = DonnerValeurOuDefaut(client.InformationsFacturation.ModeReglement, clientSaisie.InformationsFacturation.ModeReglement);
                    clientSaisie.InformationsFacturation.RemiseLigne = DonnerValeurOuDefaut(client.InformationsFacturation.RemiseLigne, clientSaisie.InformationsFacturation.RemiseLigne);
                    clientSaisie.InformationsFacturation.RemisePied = DonnerValeurOuDefaut(client.InformationsFacturation.RemisePied, clientSaisie.InformationsFacturation.RemisePied);
                    clientSaisie.InformationsFacturation.RepresentantId = DonnerValeurOuDefaut(client.InformationsFacturation.RepresentantId, clientSaisie.InformationsFacturation.RepresentantId);
                    clientSaisie.InformationsFacturation.SituationTVA = DonnerValeurOuDefaut(client.InformationsFacturation.SituationTVA, clientSaisie.InformationsFacturation.SituationTVA);
                    clientSaisie.InformationsFacturation.Taux = DonnerValeurOuDefaut(client.InformationsFacturation.Taux, clientSaisie.InformationsFacturation.Taux);

                    if (!string.IsNullOrEmpty(client.InformationsFacturation.PaysTaxationId))
                    {
                        clientSaisie.InformationsFacturation.PaysTaxationId = client.InformationsFacturation.PaysTaxationId;
                    }
                    else if (string.IsNullOrEmpty(clientSaisie.InformationsFacturation.PaysTaxationId))
                    {
                        clientSaisie.InformationsFacturation.PaysTaxationId = codePaysSocieteCourante;
                    }

                    // The billing type changes only when the file supplied it and the connector is
                    // not Hub.
                    if (typeConnecteur != TypeConnecteurEnum.Hub && client.TypeFacturationPresent)
                    {
                        clientSaisie.InformationsFacturation.TypeFacturation = client.InformationsFacturation.TypeFacturation;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Personne Physique"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourPersonnePhysiqueClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.PersonnePhysique == null)
            {
                return;
            }

            // Les compte bancaires n'étant pas nullables si la personne physique est nulle ca veut dire elle ne contient pas de compte bancaire
            if (clientSaisie.PersonnePhysique == null)
            {
                clientSaisie.PersonnePhysique = client.PersonnePhysique;
                return;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.CleControleNir))
            {
                clientSaisie.PersonnePhysique.CleControleNir = client.PersonnePhysique.CleControleNir;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.CodeInseeCommuneNaissance))
            {
                clientSaisie.PersonnePhysique.CodeInseeCommuneNaissance = client.PersonnePhysique.CodeInseeCommuneNaissance;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.CommuneNaissance))
            {
                clientSaisie.PersonnePhysique.CommuneNaissance = client.PersonnePhysique.CommuneNaissance;
            }

            // Bank accounts are merged by IBAN compared without case.
            foreach (var compteBancaire in client.PersonnePhysique.ComptesBancaires)
            {
                if (!clientSaisie.PersonnePhysique.ComptesBancaires.Any(x => string.Equals(x.Iban, compteBancaire.Iban, StringComparison.OrdinalIgnoreCase)))
                {
                    clientSaisie.PersonnePhysique.ComptesBancaires.Add(compteBancaire);
                }
            }

            MettreAJourDescriptionPersonnePhysique(client.PersonnePhysique, clientSaisie.PersonnePhysique);
            MettreAJourCoordonneesPersonnePhysique(client.PersonnePhysique, clientSaisie.PersonnePhysique);

            if (client.PersonnePhysique.DateNaissance.HasValue)
            {
                clientSaisie.PersonnePhysique.DateNaissance = client.PersonnePhysique.DateNaissance;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.DepartementNaissance))
            {
                clientSaisie.PersonnePhysique.DepartementNaissance = client.PersonnePhysique.DepartementNaissance;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.DepartementNaissanceId))
            {
                clientSaisie.PersonnePhysique.DepartementNaissanceId = client.PersonnePhysique.DepartementNaissanceId;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.Nir))
            {
                clientSaisie.PersonnePhysique.Nir = client.PersonnePhysique.Nir;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.NomNaissance))
            {
                clientSaisie.PersonnePhysique.NomNaissance = client.PersonnePhysique.NomNaissance;
            }

            if (client.PersonnePhysique.PaysNaissance != null)
            {
                clientSaisie.PersonnePhysique.PaysNaissance = client.PersonnePhysique.PaysNaissance;
            }

            if (client.PersonnePhysique.Photo != null)
            {
                clientSaisie.PersonnePhysique.Photo = client.PersonnePhysique.Photo;
            }

            if (!string.IsNullOrEmpty(client.PersonnePhysique.Prenom))
            {
                clientSaisie.PersonnePhysique.Prenom = client.PersonnePhysique.Prenom;
            }

            if (client.PersonnePhysique.Sexe.HasValue)
            {
                clientSaisie.PersonnePhysique.Sexe = client.PersonnePhysique.Sexe;
            }

            if (clientSaisie.PersonnePhysique.TiersExport == null && client.PersonnePhysique.TiersExport != null)
            {
                clientSaisie.PersonnePhysique.TiersExport = client.PersonnePhysique.TiersExport;
            }

            if (clientSaisie.PersonnePhysique.Utilisateur == null && client.PersonnePhysique.Utilisateur != null)
            {
                clientSaisie.PersonnePhysique.Utilisateur = client.PersonnePhysique.Utilisateur;
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données d'une Personne Physique dans l'onglet "Description"
        /// </summary>
        /// <param name="personnePhysiqueTiersAImporter">La PP à importer</param>
        /// <param name="personnePhysiqueTiersExistant">La PP dans lequel on importe les données</param>
        private static void MettreAJourDescriptionPersonnePhysique(PersonnePhysique personnePhysiqueTiersAImporter, PersonnePhysique personnePhysiqueTiersExistant)
        {
            if (personnePhysiqueTiersExistant.Description == null)
            {
                personnePhysiqueTiersExistant.Description = personnePhysiqueTiersAImporter.Description;
                return;
            }

            if (personnePhysiqueTiersAImporter.Description != null)
            {
                personnePhysiqueTiersExistant.Description.NomUsage = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.NomUsage, personnePhysiqueTiersExistant.Description.NomUsage);
                // An empty Guid counts as no title, so it never erases an existing one.
                personnePhysiqueTiersExistant.Description.Titre = DonnerValeurOuDefaut<Guid?>(personnePhysiqueTiersAImporter.Description.Titre, personnePhysiqueTiersExistant.Description.Titre, t => !GuidHelper.IsNullOrEmpty(t));
                personnePhysiqueTiersExistant.Description.SituationFamiliale = DonnerValeurOuDefaut<SituationFamiliale?>(personnePhysiqueTiersAImporter.Description.SituationFamiliale, personnePhysiqueTiersExistant.Description.SituationFamiliale, t => t != null);

                // An existing description without an address takes the imported one and ends the
                // update there.
                if (personnePhysiqueTiersExistant.Description.Adresse == null)
                {
                    personnePhysiqueTiersExistant.Description.Adresse = personnePhysiqueTiersAImporter.Description.Adresse;
                    return;
                }

                // From here the imported description's address must be non-null, since its fields
                // are read directly.
                personnePhysiqueTiersExistant.Description.Adresse.CodePostal = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.CodePostal, personnePhysiqueTiersExistant.Description.Adresse.CodePostal);
                personnePhysiqueTiersExistant.Description.Adresse.Commune = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.Commune, personnePhysiqueTiersExistant.Description.Adresse.Commune);
                personnePhysiqueTiersExistant.Description.Adresse.Complement = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.Complement, personnePhysiqueTiersExistant.Description.Adresse.Complement);
                personnePhysiqueTiersExistant.Description.Adresse.Departement = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.Departement, personnePhysiqueTiersExistant.Description.Adresse.Departement);
                personnePhysiqueTiersExistant.Description.Adresse.LibelleAdresse = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.LibelleAdresse, personnePhysiqueTiersExistant.Description.Adresse.LibelleAdresse);
                personnePhysiqueTiersExistant.Description.Adresse.Pays = DonnerValeurOuDefaut(personnePhysiqueTiersAImporter.Description.Adresse.Pays, personnePhysiqueTiersExistant.Description.Adresse.Pays);
            }
        }

        /// <summary>
        /// Méthode permettant de retourner la nouvelle valeur ou celle par défaut
        /// </summary>
        /// <typeparam name="T">Le type de la valeur</typeparam>
        /// <param name="valeur">La valeur de la nouvelle valeur</param>
        /// <param name="valeurDefaut">La valeur par défaut</param>
        /// <returns>La valeur de renvoyer</returns>
        private static T? DonnerValeurOuDefaut<T>(T? valeur, T? valeurDefaut) where T : struct
        {
            // A null new value gives the default. For example, null and 5 give 5, while 3 and 5
            // give 3.
            return DonnerValeurOuDefaut<T?>(valeur, valeurDefaut, v => v.HasValue);
        }

        /// <summary>
        /// Méthode permettant de retourner la nouvelle valeur ou celle par défaut
        /// </summary>
        /// <param name="valeur">La valeur de la nouvelle valeur</param>
        /// <param name="valeurDefaut">La valeur par défaut</param>
        /// <returns>La valeur de renvoyer</returns>
        private static string DonnerValeurOuDefaut(string valeur, string valeurDefaut)
        {
            // An empty string counts as missing. For example, "" and "A" give "A".
            return DonnerValeurOuDefaut(valeur, valeurDefaut, s => !string.IsNullOrEmpty(s));
        }

        /// <summary>
        /// Méthode permettant de retourner la nouvelle valeur ou celle par défaut
        /// </summary>
        /// <typeparam name="T">Le type de la valeur</typeparam>
        /// <param name="valeur">La valeur de la nouvelle valeur</param>
        /// <param name="valeurDefaut">La valeur par défaut</param>
        /// <param name="predicat">le prédicat utilisé dans le cadre du test</param>
        /// <returns>La valeur de renvoyer</returns>
        private static T DonnerValeurOuDefaut<T>(T valeur, T valeurDefaut, Predicate<T> predicat)
        {
            // The predicate decides what counts as a real value. A value it rejects, such as an
            // empty Guid for a title, gives the default.
            if (!predicat(valeur))
            {
                return valeurDefaut;
            }

            return valeur;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données d'une Personne Physique dans l'onglet "Coordonnées"
        /// </summary>
        /// <param name="personnePhysiqueTiersAImporter">La PP à importer</param>
        /// <param name="personnePhysiqueTiersExistant">La PP dans lequel on importe les données</param>
        private static void MettreAJourCoordonneesPersonnePhysique(PersonnePhysique personnePhysiqueTiersAImporter, PersonnePhysique personnePhysiqueTiersExistant)
        {
            if (personnePhysiqueTiersExistant.Coordonnees == null)
            {
                personnePhysiqueTiersExistant.Coordonnees = personnePhysiqueTiersAImporter.Coordonnees;
                return;
            }

            if (personnePhysiqueTiersAImporter.Coordonnees != null)
            {
                // Each contact field is overwritten only by a non-empty imported value.
                if (!personnePhysiqueTiersAImporter.Coordonnees.Email.IsNullOrEmpty())
                {
                    personnePhysiqueTiersExistant.Coordonnees.Email = personnePhysiqueTiersAImporter.Coordonnees.Email;
                }

                if (!personnePhysiqueTiersAImporter.Coordonnees.SiteWeb.IsNullOrEmpty())
                {
                    personnePhysiqueTiersExistant.Coordonnees.SiteWeb = personnePhysiqueTiersAImporter.Coordonnees.SiteWeb;
                }

                if (!personnePhysiqueTiersAImporter.Coordonnees.TelephoneFax.IsNullOrEmpty())
                {
                    personnePhysiqueTiersExistant.Coordonnees.TelephoneFax = personnePhysiqueTiersAImporter.Coordonnees.TelephoneFax;
                }

                if (!personnePhysiqueTiersAImporter.Coordonnees.TelephoneFixe.IsNullOrEmpty())
                {
                    personnePhysiqueTiersExistant.Coordonnees.TelephoneFixe = personnePhysiqueTiersAImporter.Coordonnees.TelephoneFixe;
                }

                if (!personnePhysiqueTiersAImporter.Coordonnees.TelephonePortable.IsNullOrEmpty())
                {
                    personnePhysiqueTiersExistant.Coordonnees.TelephonePortable = personnePhysiqueTiersAImporter.Coordonnees.TelephonePortable;
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Regroupes/Transferts Docs"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourRegroupementsTransfertsDocumentsClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.RegroupementsTransfertsDocuments != null)
            {
                if (clientSaisie.RegroupementsTransfertsDocuments == null)
                {
                    clientSaisie.RegroupementsTransfertsDocuments = client.RegroupementsTransfertsDocuments;
                }
                else
                {
                    if (!string.IsNullOrEmpty(clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL))
                    {
                        clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL = client.RegroupementsTransfertsDocuments.TypeRegroupementBL;
                    }

                    if (!string.IsNullOrEmpty(clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementCM))
                    {
                        clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementCM = client.RegroupementsTransfertsDocuments.TypeRegroupementCM;
                    }

                    if (!string.IsNullOrEmpty(clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL))
                    {
                        clientSaisie.RegroupementsTransfertsDocuments.TypeRegroupementRS = client.RegroupementsTransfertsDocuments.TypeRegroupementRS;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Infos EDI"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourInformationsEDIClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.InformationsEDI != null)
            {
                if (clientSaisie.InformationsEDI == null)
                {
                    clientSaisie.InformationsEDI = client.InformationsEDI;
                }
                else
                {
                    clientSaisie.InformationsEDI.DematerialisationFactures = client.InformationsEDI.DematerialisationFactures;

                    if (!string.IsNullOrEmpty(client.InformationsEDI.FormeEtiquetteColis))
                    {
                        clientSaisie.InformationsEDI.FormeEtiquetteColis = client.InformationsEDI.FormeEtiquetteColis;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsEDI.FormeEtiquettePalette))
                    {
                        clientSaisie.InformationsEDI.FormeEtiquettePalette = client.InformationsEDI.FormeEtiquettePalette;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsEDI.GLNCommande))
                    {
                        clientSaisie.InformationsEDI.GLNCommande = client.InformationsEDI.GLNCommande;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsEDI.GLNFacturation))
                    {
                        clientSaisie.InformationsEDI.GLNFacturation = client.InformationsEDI.GLNFacturation;
                    }

                    if (!string.IsNullOrEmpty(client.InformationsEDI.GLNLivraison))
                    {
                        clientSaisie.InformationsEDI.GLNLivraison = client.InformationsEDI.GLNLivraison;
                    }

                    if (client.InformationsEDI.NbExemplairesEtiquetteColis != null)
                    {
                        clientSaisie.InformationsEDI.NbExemplairesEtiquetteColis = client.InformationsEDI.NbExemplairesEtiquetteColis;
                    }

                    if (client.InformationsEDI.NbExemplairesEtiquettePalette != null)
                    {
                        clientSaisie.InformationsEDI.NbExemplairesEtiquettePalette = client.InformationsEDI.NbExemplairesEtiquettePalette;
                    }
                }
            }
        }

        /// <summary>   Méthode permettant de mettre à jour les données du Client dans l'onglet "Accises". </summary>
        /// <param name="client">       Le client à importer. </param>
        /// <param name="clientSaisie"> Le client dans lequel on importe les données. </param>
        private static void MettreAJourInformationsAccisesClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.InformationsAccises == null)
            {
                return;
            }

            if (clientSaisie.InformationsAccises == null)
            {
                clientSaisie.InformationsAccises = client.InformationsAccises;
            }
            else
            {
                if (!string.IsNullOrEmpty(client.InformationsAccises.CodeInterprofessionnel))
                {
                    clientSaisie.InformationsAccises.CodeInterprofessionnel = client.InformationsAccises.CodeInterprofessionnel;
                }

                // Communes are merged without duplicates. The two boolean flags and the movement
                // status are always taken from the import.
                foreach (Guid commune in client.InformationsAccises.Communes)
                {
                    if (!clientSaisie.InformationsAccises.Communes.Contains(commune))
                    {
                        clientSaisie.InformationsAccises.Communes.Add(commune);
                    }
                }

                clientSaisie.InformationsAccises.EstDebitantBoissons = client.InformationsAccises.EstDebitantBoissons;
                clientSaisie.InformationsAccises.EstSoumisDSAExo = client.InformationsAccises.EstSoumisDSAExo;

                if (!string.IsNullOrEmpty(client.InformationsAccises.NrAcciseDeclarant))
                {
                    clientSaisie.InformationsAccises.NrAcciseDeclarant = client.InformationsAccises.NrAcciseDeclarant;
                }

                if (!string.IsNullOrEmpty(client.InformationsAccises.NrAcciseEntrepot))
                {
                    clientSaisie.InformationsAccises.NrAcciseEntrepot = client.InformationsAccises.NrAcciseEntrepot;
                }

                if (!string.IsNullOrEmpty(client.InformationsAccises.NrCVIEVV))
                {
                    clientSaisie.InformationsAccises.NrCVIEVV = client.InformationsAccises.NrCVIEVV;
                }

                if (!string.IsNullOrEmpty(client.InformationsAccises.NrEORI))
                {
                    clientSaisie.InformationsAccises.NrEORI = client.InformationsAccises.NrEORI;
                }

                if (!string.IsNullOrEmpty(client.InformationsAccises.NrUT))
                {
                    clientSaisie.InformationsAccises.NrUT = client.InformationsAccises.NrUT;
                }

                clientSaisie.InformationsAccises.StatutMvtProduitSoumisAccises = client.InformationsAccises.StatutMvtProduitSoumisAccises;
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Comptes Bancaires"
        /// </summary>
        /// <param name="tiers">Le client à importer</param>
        /// <param name="tiersSaisie">Le client dans lequel on importe les données</param>
        internal static void MettreAJourCompteBancaireClientFournisseur(ClientFournisseurAImporter tiers, IClientFournisseurSaisie tiersSaisie)
        {
            // Temporary bank accounts go to the private person or to the company depending on the
            // denomination. Both targets must already exist.
            if (tiers.TypeDenomination == TypeDenomination.Personne)
            {
                foreach (CompteBancaire compteBancaire in tiers.ListeCompteBancaireTemporaire)
                {
                    if (!tiersSaisie.PersonnePhysique.ComptesBancaires.Any(x => string.Equals(x.Iban, compteBancaire.Iban, StringComparison.Ordinal)))
                    {
                        tiersSaisie.PersonnePhysique.ComptesBancaires.Add(compteBancaire);
                    }
                }

                // S'il n'y a pas de coordonnées, on les initialise
                if (tiersSaisie.PersonnePhysique.Coordonnees == null)
                {
                    tiersSaisie.PersonnePhysique.Coordonnees = new Coordonnees();
                }
            }
            else
            {
                foreach (CompteBancaire compteBancaire in tiers.ListeCompteBancaireTemporaire)
                {
                    if (!tiersSaisie.Entreprise.ComptesBancaires.Any(x => string.Equals(x.Iban, compteBancaire.Iban, StringComparison.Ordinal)))
                    {
                        tiersSaisie.Entreprise.ComptesBancaires.Add(compteBancaire);
                    }
                }

                // S'il n'y a pas de coordonnées, on les initialise
                if (tiersSaisie.Entreprise.Coordonnees == null)
                {
                    tiersSaisie.Entreprise.Coordonnees = new Coordonnees();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du Client dans l'onglet "Formes de Documents"
        /// </summary>
        /// <param name="client">Le client à importer</param>
        /// <param name="clientSaisie">Le client dans lequel on importe les données</param>
        private static void MettreAJourListeFormesDocumentsClient(ClientAImporter client, ClientSaisie clientSaisie)
        {
            if (client.ListeFormesDocuments != null)
            {
                if (clientSaisie.ListeFormesDocuments == null)
                {
                    clientSaisie.ListeFormesDocuments = client.ListeFormesDocuments;
                }
                else
                {
                    foreach (FormeDocumentTiers formeDocumentTiers in client.ListeFormesDocuments.FormesDocuments)
                    {
                        // Document forms are merged by mail model Id, and existing ones are kept.
                        if (!clientSaisie.ListeFormesDocuments.FormesDocuments.Any(x => object.Equals(x.FormModeleMailId, formeDocumentTiers.FormModeleMailId)))
                        {
                            clientSaisie.ListeFormesDocuments.FormesDocuments.Add(formeDocumentTiers);
                        }
                    }

                    // The EDI compatibility flag is always taken from the import.
                    clientSaisie.ListeFormesDocuments.EstDocCompatibleEDI = client.ListeFormesDocuments.EstDocCompatibleEDI;

                    if (!string.IsNullOrEmpty(client.ListeFormesDocuments.LangageId))
                    {
                        clientSaisie.ListeFormesDocuments.LangageId = client.ListeFormesDocuments.LangageId;
                    }
                }
            }
        }

        #endregion Méthodes de transformation ClientAImporter vers InfosClient

        #region Méthodes de transformation FournisseurAImporter vers InfosFournisseur

        /// <summary>
        /// Permet d'intégrer les données du fournisseur à importer dans le fournisseur destination
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur destination déjà existant ou non</param>
        /// <param name="codePaysSocieteCourante">Le code pays de la société courante</param>
        /// <param name="typeConnecteur">Le type du connecteur</param>
        private static void FournisseurAImporterVersFournisseurSaisie(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie, string codePaysSocieteCourante, TypeConnecteurEnum typeConnecteur)
        {
            if (GuidHelper.IsNullOrEmpty(fournisseurSaisie.Id))
            {
                // A supplier has no contact re-pointing, unlike a client. Only a missing Id or
                // code is filled.
                fournisseurSaisie.Id = fournisseur.Id;
            }

            if (string.IsNullOrEmpty(fournisseurSaisie.Code))
            {
                fournisseurSaisie.Code = fournisseur.Code;
            }

            foreach (Email email in fournisseur.Emails)
            {
                if (!fournisseurSaisie.Emails.Any(x => string.Equals(x.Adresse, email.Adresse, StringComparison.OrdinalIgnoreCase)))
                {
                    fournisseurSaisie.Emails.Add(email);
                }
            }

            MettreAJourEntrepriseFournisseur(fournisseur, fournisseurSaisie);
            MettreAjourInformationsComptablesFournisseur(fournisseur, fournisseurSaisie);
            MettreAJourInformationsFacturationFournisseur(fournisseur, fournisseurSaisie, codePaysSocieteCourante);
            MettreAJourPersonnePhysiqueFournisseur(fournisseur, fournisseurSaisie);
            MettreAJourRegroupementsTransfertsDocumentsFournisseur(fournisseur, fournisseurSaisie);
            MettreAJourListeFormesDocumentsFournisseur(fournisseur, fournisseurSaisie);
            MettreAJourInformationsAccisesFournisseur(fournisseur, fournisseurSaisie);
            MettreAJourCompteBancaireClientFournisseur(fournisseur, fournisseurSaisie);

            // Unlike clients, a non-empty imported family always replaces the supplier's family,
            // whatever the connector type.
            if (!GuidHelper.IsNullOrEmpty(fournisseur.FamilleTiersId))
            {
                fournisseurSaisie.FamilleTiersId = fournisseur.FamilleTiersId;
            }

            fournisseurSaisie.Inutilisable = fournisseur.Inutilisable;
            MettreAJourLesTelephones(fournisseur, fournisseurSaisie);

            fournisseurSaisie.Visibilite = fournisseur.Visibilite;

            if (fournisseur.Etablissement != null)
            {
                if (fournisseurSaisie.Etablissement == null || !string.Equals(fournisseur.Etablissement.Code, fournisseurSaisie.Etablissement.Code, StringComparison.OrdinalIgnoreCase))
                {
                    fournisseurSaisie.Etablissement = fournisseur.Etablissement;
                }
            }

            // Without an existing list, the imported free-zone values are copied into a new list
            // before the merge below; an existing list is kept and merged.
            if (fournisseur.ListeValeursZonesLibresTiers != null && fournisseurSaisie.ListeValeursZonesLibresTiers == null)
            {
                fournisseurSaisie.ListeValeursZonesLibresTiers = new ListeValeursZonesLibresTiers();
                fournisseurSaisie.ListeValeursZonesLibresTiers.ValeursZonesLibres.AddRange(fournisseur.ListeValeursZonesLibresTiers.ValeursZonesLibres);
            }

            fournisseurSaisie.ListeValeursZonesLibresTiers = MettreAJourZonesLibreTiers(fournisseur.ListeValeursZonesLibresTiers, fournisseurSaisie.ListeValeursZonesLibresTiers);

            if (!string.IsNullOrEmpty(fournisseur.Commentaire))
            {
                fournisseurSaisie.BlocNotes = fournisseur.Commentaire;
            }

            foreach (Taxe taxe in fournisseur.ListeTaxes)
            {
                if (!fournisseurSaisie.Taxes.Contains(taxe.Code))
                {
                    fournisseurSaisie.Taxes.Add(taxe.Code);
                }
            }

            // Without imported delivery addresses, an address built from the supplier is always
            // added, even when addresses exist.
            if (fournisseur.AdressesLivraisons.Any())
            {
                MettreAJourAdresseLivraison(fournisseurSaisie.AdressesLivraison, fournisseur.AdressesLivraisons);
            }
            else
            {
                fournisseurSaisie.AdressesLivraison.Add(ImportTiersTransformation.CreerAdresseLivraison(fournisseur));
                fournisseurSaisie.LivrerAAdresseFact = GestionMultiAdressesEnum.Local;
            }

            fournisseurSaisie.LivrerAAdresseFact = fournisseur.LivrerAAdresseFact;

            if (fournisseur.GestionRolesTiers != null)
            {
                fournisseurSaisie.GestionRolesTiers = fournisseur.GestionRolesTiers;
            }

            fournisseurSaisie.InformationsGRC = MettreAJourInformationsGRC(fournisseur.InformationsGRC, fournisseurSaisie.InformationsGRC, typeConnecteur);
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Entreprise"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        private static void MettreAJourEntrepriseFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.Entreprise == null)
            {
                return;
            }

            if (fournisseurSaisie.Entreprise == null)
            {
                fournisseurSaisie.Entreprise = fournisseur.Entreprise;
                return;
            }

            if (GuidHelper.IsNullOrEmpty(fournisseurSaisie.Entreprise.Id))
            {
                fournisseurSaisie.Entreprise.Id = Guid.NewGuid();
            }

            if (GuidHelper.IsNullOrEmpty(fournisseurSaisie.Entreprise.AssocieSignataireId))
            {
                fournisseurSaisie.Entreprise.AssocieSignataireId = fournisseur.Entreprise.AssocieSignataireId;
            }

            if (fournisseur.Entreprise.CessationDate.HasValue)
            {
                fournisseurSaisie.Entreprise.CessationDate = fournisseur.Entreprise.CessationDate;
            }

            MettreAJourCompteBancaireEntrepriseTiers(fournisseur, fournisseurSaisie);

            if (fournisseur.Entreprise.Coordonnees != null)
            {
                fournisseurSaisie.Entreprise.Coordonnees = fournisseur.Entreprise.Coordonnees;
            }

            if (fournisseur.Entreprise.CreationDate.HasValue)
            {
                fournisseurSaisie.Entreprise.CreationDate = fournisseur.Entreprise.CreationDate;
            }

            if (fournisseur.Entreprise.DateInscriptionRCS.HasValue)
            {
                fournisseurSaisie.Entreprise.DateInscriptionRCS = fournisseur.Entreprise.DateInscriptionRCS;
            }

            if (fournisseur.Entreprise.DateInscriptionRM.HasValue)
            {
                fournisseurSaisie.Entreprise.DateInscriptionRM = fournisseur.Entreprise.DateInscriptionRM;
            }

            if (fournisseurSaisie.Entreprise.Description == null)
            {
                fournisseurSaisie.Entreprise.Description = fournisseur.Entreprise.Description;
            }
            else
            {
                MettreAJourEntrepriseDescription(fournisseur.Entreprise.Description, fournisseurSaisie.Entreprise.Description);
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.Ics))
            {
                fournisseurSaisie.Entreprise.Ics = fournisseur.Entreprise.Ics;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.LieuInscriptionRCS))
            {
                fournisseurSaisie.Entreprise.LieuInscriptionRCS = fournisseur.Entreprise.LieuInscriptionRCS;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.LieuInscriptionRM))
            {
                fournisseurSaisie.Entreprise.LieuInscriptionRM = fournisseur.Entreprise.LieuInscriptionRM;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.NrFiscal))
            {
                fournisseurSaisie.Entreprise.NrFiscal = fournisseur.Entreprise.NrFiscal;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.NrNationalEmetteur))
            {
                fournisseurSaisie.Entreprise.NrNationalEmetteur = fournisseur.Entreprise.NrNationalEmetteur;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.NrRCS))
            {
                fournisseurSaisie.Entreprise.NrRCS = fournisseur.Entreprise.NrRCS;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.NrRM))
            {
                fournisseurSaisie.Entreprise.NrRM = fournisseur.Entreprise.NrRM;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.NrTvaIntracommunautaire))
            {
                fournisseurSaisie.Entreprise.NrTvaIntracommunautaire = fournisseur.Entreprise.NrTvaIntracommunautaire;
            }

            if (!string.IsNullOrEmpty(fournisseur.Entreprise.Siren))
            {
                fournisseurSaisie.Entreprise.Siren = fournisseur.Entreprise.Siren;
            }

            if (fournisseur.Entreprise.TiersExport != null)
            {
                fournisseurSaisie.Entreprise.TiersExport = fournisseur.Entreprise.TiersExport;
            }
            else if (fournisseurSaisie.Entreprise.TiersExport == null)
            {
                // L'entreprise possède automatiquement un tiersExport à la création
                fournisseurSaisie.Entreprise.TiersExport = new TiersExport();
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les coordonnées bancaires du Tiers.
        /// </summary>
        /// <param name="tiers">Le client ou le fournisseur à importer.</param>
        /// <param name="tiersSaisie">Le client ou le fournisseur dans lequel on importe les données</param>
        private static void MettreAJourCompteBancaireEntrepriseTiers(ClientFournisseurAImporter tiers, IClientFournisseurSaisie tiersSaisie)
        {
            // An empty imported list changes nothing. An empty or null existing list is replaced
            // by the imported one.
            if (!EnumerableHelper.IsNullOrEmpty(tiers.Entreprise.ComptesBancaires))
            {
                if (tiersSaisie.Entreprise.ComptesBancaires == null || !tiersSaisie.Entreprise.ComptesBancaires.Any())
                {
                    tiersSaisie.Entreprise.ComptesBancaires = tiers.Entreprise.ComptesBancaires;
                }
                else
                {
                    foreach (CompteBancaire compteBancaire in tiers.Entreprise.ComptesBancaires)
                    {
                        // Company bank accounts are merged by IBAN compared exactly, case
                        // included.
                        if (!tiersSaisie.Entreprise.ComptesBancaires.Any(x => string.Equals(x.Iban, compteBancaire.Iban, StringComparison.Ordinal)))
                        {
                            tiersSaisie.Entreprise.ComptesBancaires.Add(compteBancaire);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Infos Comptables"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        private static void MettreAjourInformationsComptablesFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.InformationsComptables != null)
            {
                if (fournisseurSaisie.InformationsComptables == null)
                {
                    fournisseurSaisie.InformationsComptables = fournisseur.InformationsComptables;
                }
                else
                {
                    fournisseurSaisie.InformationsComptables.AutoLiquidation = fournisseur.InformationsComptables.AutoLiquidation;

                    if (!string.IsNullOrEmpty(fournisseur.InformationsComptables.CompteCentralisateur))
                    {
                        fournisseurSaisie.InformationsComptables.CompteCentralisateur = fournisseur.InformationsComptables.CompteCentralisateur;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsComptables.CompteCentralisateurPrimeur))
                    {
                        fournisseurSaisie.InformationsComptables.CompteCentralisateurPrimeur = fournisseur.InformationsComptables.CompteCentralisateurPrimeur;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsComptables.CompteComptable))
                    {
                        fournisseurSaisie.InformationsComptables.CompteComptable = fournisseur.InformationsComptables.CompteComptable;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Infos Facturation"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        /// <param name="codePaysSocieteCourante">Le code pays de la société courante</param>
        private static void MettreAJourInformationsFacturationFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie, string codePaysSocieteCourante)
        {
            if (fournisseur.InformationsFacturation != null)
            {
                if (fournisseurSaisie.InformationsFacturation == null)
                {
                    fournisseurSaisie.InformationsFacturation = fournisseur.InformationsFacturation;
                }
                else
                {
                    // Each billing field is overwritten only by a non-empty imported value. The
                    // billing type follows the file whatever the connector type.
                    if (!string.IsNullOrEmpty(fournisseur.InformationsFacturation.CategorieTarifaire))
                    {
                        fournisseurSaisie.InformationsFacturation.CategorieTarifaire = fournisseur.InformationsFacturation.CategorieTarifaire;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsFacturation.DelaiReglement))
                    {
                        fournisseurSaisie.InformationsFacturation.DelaiReglement = fournisseur.InformationsFacturation.DelaiReglement;
                    }

                    if (!GuidHelper.IsNullOrEmpty(fournisseur.InformationsFacturation.DepotId))
                    {
                        fournisseurSaisie.InformationsFacturation.DepotId = fournisseur.InformationsFacturation.DepotId;
                    }

                    if (fournisseur.InformationsFacturation.EncoursAutorise.HasValue)
                    {
                        fournisseurSaisie.InformationsFacturation.EncoursAutorise = fournisseur.InformationsFacturation.EncoursAutorise;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsFacturation.ModeReglement))
                    {
                        fournisseurSaisie.InformationsFacturation.ModeReglement = fournisseur.InformationsFacturation.ModeReglement;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsFacturation.PaysTaxationId))
                    {
                        fournisseurSaisie.InformationsFacturation.PaysTaxationId = fournisseur.InformationsFacturation.PaysTaxationId;
                    }
                    else if (string.IsNullOrEmpty(fournisseurSaisie.InformationsFacturation.PaysTaxationId))
                    {
                        fournisseurSaisie.InformationsFacturation.PaysTaxationId = codePaysSocieteCourante;
                    }

                    if (fournisseur.InformationsFacturation.RemiseLigne.HasValue)
                    {
                        fournisseurSaisie.InformationsFacturation.RemiseLigne = fournisseur.InformationsFacturation.RemiseLigne;
                    }

                    if (fournisseur.InformationsFacturation.RemisePied.HasValue)
                    {
                        fournisseurSaisie.InformationsFacturation.RemisePied = fournisseur.InformationsFacturation.RemisePied;
                    }

                    if (!GuidHelper.IsNullOrEmpty(fournisseur.InformationsFacturation.RepresentantId))
                    {
                        fournisseurSaisie.InformationsFacturation.RepresentantId = fournisseur.InformationsFacturation.RepresentantId;
                    }

                    if (!string.IsNullOrEmpty(fournisseur.InformationsFacturation.SituationTVA))
                    {
                        fournisseurSaisie.InformationsFacturation.SituationTVA = fournisseur.InformationsFacturation.SituationTVA;
                    }

                    if (fournisseur.InformationsFacturation.Taux.HasValue)
                    {
                        fournisseurSaisie.InformationsFacturation.Taux = fournisseur.InformationsFacturation.Taux;
                    }

                    if (fournisseur.TypeFacturationPresent)
                    {
                        fournisseurSaisie.InformationsFacturation.TypeFacturation = fournisseur.InformationsFacturation.TypeFacturation;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Personne Physique"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        private static void MettreAJourPersonnePhysiqueFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.PersonnePhysique == null)
            {
                return;
            }

            if (fournisseurSaisie.PersonnePhysique == null)
            {
                fournisseurSaisie.PersonnePhysique = fournisseur.PersonnePhysique;
                return;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.CleControleNir))
            {
                fournisseurSaisie.PersonnePhysique.CleControleNir = fournisseur.PersonnePhysique.CleControleNir;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.CodeInseeCommuneNaissance))
            {
                fournisseurSaisie.PersonnePhysique.CodeInseeCommuneNaissance = fournisseur.PersonnePhysique.CodeInseeCommuneNaissance;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.CommuneNaissance))
            {
                fournisseurSaisie.PersonnePhysique.CommuneNaissance = fournisseur.PersonnePhysique.CommuneNaissance;
            }

            foreach (var compteBancaire in fournisseur.PersonnePhysique.ComptesBancaires)
            {
                if (!fournisseurSaisie.PersonnePhysique.ComptesBancaires.Any(x => string.Equals(x.Iban, compteBancaire.Iban, StringComparison.OrdinalIgnoreCase)))
                {
                    fournisseurSaisie.PersonnePhysique.ComptesBancaires.Add(compteBancaire);
                }
            }

            MettreAJourDescriptionPersonnePhysique(fournisseur.PersonnePhysique, fournisseurSaisie.PersonnePhysique);
            MettreAJourCoordonneesPersonnePhysique(fournisseur.PersonnePhysique, fournisseurSaisie.PersonnePhysique);

            if (fournisseur.PersonnePhysique.DateNaissance.HasValue)
            {
                fournisseurSaisie.PersonnePhysique.DateNaissance = fournisseur.PersonnePhysique.DateNaissance;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.DepartementNaissance))
            {
                fournisseurSaisie.PersonnePhysique.DepartementNaissance = fournisseur.PersonnePhysique.DepartementNaissance;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.DepartementNaissanceId))
            {
                fournisseurSaisie.PersonnePhysique.DepartementNaissanceId = fournisseur.PersonnePhysique.DepartementNaissanceId;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.Nir))
            {
                fournisseurSaisie.PersonnePhysique.Nir = fournisseur.PersonnePhysique.Nir;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.NomNaissance))
            {
                fournisseurSaisie.PersonnePhysique.NomNaissance = fournisseur.PersonnePhysique.NomNaissance;
            }

            if (fournisseur.PersonnePhysique.PaysNaissance != null)
            {
                fournisseurSaisie.PersonnePhysique.PaysNaissance = fournisseur.PersonnePhysique.PaysNaissance;
            }

            if (fournisseur.PersonnePhysique.Photo != null)
            {
                fournisseurSaisie.PersonnePhysique.Photo = fournisseur.PersonnePhysique.Photo;
            }

            if (!string.IsNullOrEmpty(fournisseur.PersonnePhysique.Prenom))
            {
                fournisseurSaisie.PersonnePhysique.Prenom = fournisseur.PersonnePhysique.Prenom;
            }

            if (fournisseur.PersonnePhysique.Sexe.HasValue)
            {
                fournisseurSaisie.PersonnePhysique.Sexe = fournisseur.PersonnePhysique.Sexe;
            }

            // For suppliers, a non-null imported export record or user replaces the existing one.
            // For clients, these are only filled when missing.
            if (fournisseur.PersonnePhysique.TiersExport != null)
            {
                fournisseurSaisie.PersonnePhysique.TiersExport = fournisseur.PersonnePhysique.TiersExport;
            }

            if (fournisseur.PersonnePhysique.Utilisateur != null)
            {
                fournisseurSaisie.PersonnePhysique.Utilisateur = fournisseur.PersonnePhysique.Utilisateur;
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Regroupes/Transferts Docs"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        private static void MettreAJourRegroupementsTransfertsDocumentsFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.RegroupementsTransfertsDocuments != null)
            {
                if (fournisseurSaisie.RegroupementsTransfertsDocuments == null)
                {
                    fournisseurSaisie.RegroupementsTransfertsDocuments = fournisseur.RegroupementsTransfertsDocuments;
                }
                else
                {
                    if (!string.IsNullOrEmpty(fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL))
                    {
                        fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL = fournisseur.RegroupementsTransfertsDocuments.TypeRegroupementBL;
                    }

                    if (!string.IsNullOrEmpty(fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementCM))
                    {
                        fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementCM = fournisseur.RegroupementsTransfertsDocuments.TypeRegroupementCM;
                    }

                    if (!string.IsNullOrEmpty(fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementBL))
                    {
                        fournisseurSaisie.RegroupementsTransfertsDocuments.TypeRegroupementRS = fournisseur.RegroupementsTransfertsDocuments.TypeRegroupementRS;
                    }
                }
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Formes de Documents"
        /// </summary>
        /// <param name="fournisseur">Le fournisseur à importer</param>
        /// <param name="fournisseurSaisie">Le fournisseur dans lequel on importe les données</param>
        private static void MettreAJourListeFormesDocumentsFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.ListeFormesDocuments != null)
            {
                if (fournisseurSaisie.ListeFormesDocuments == null)
                {
                    fournisseurSaisie.ListeFormesDocuments = fournisseur.ListeFormesDocuments;
                }
                else
                {
                    foreach (FormeDocumentTiers formeDocumentTiers in fournisseur.ListeFormesDocuments.FormesDocuments)
                    {
                        if (!fournisseurSaisie.ListeFormesDocuments.FormesDocuments.Any(x => object.Equals(x.FormModeleMailId, formeDocumentTiers.FormModeleMailId)))
                        {
                            fournisseurSaisie.ListeFormesDocuments.FormesDocuments.Add(formeDocumentTiers);
                        }
                    }

                    if (!string.IsNullOrEmpty(fournisseur.ListeFormesDocuments.LangageId))
                    {
                        fournisseurSaisie.ListeFormesDocuments.LangageId = fournisseur.ListeFormesDocuments.LangageId;
                    }
                }
            }
        }

        /// <summary>   Méthode permettant de mettre à jour les données du fournisseur dans l'onglet "Accises". </summary>
        /// <param name="fournisseur">      Le fournisseur à importer. </param>
        /// <param name="fournisseurSaisie">L'objet contenant les informations saisies. </param>
        private static void MettreAJourInformationsAccisesFournisseur(FournisseurAImporter fournisseur, FournisseurSaisie fournisseurSaisie)
        {
            if (fournisseur.InformationsAccises == null)
            {
                return;
            }

            if (fournisseurSaisie.InformationsAccises == null)
            {
                fournisseurSaisie.InformationsAccises = fournisseur.InformationsAccises;
            }
            else
            {
                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.CodeInterprofessionnel))
                {
                    fournisseurSaisie.InformationsAccises.CodeInterprofessionnel = fournisseur.InformationsAccises.CodeInterprofessionnel;
                }

                foreach (Guid commune in fournisseur.InformationsAccises.Communes)
                {
                    if (!fournisseurSaisie.InformationsAccises.Communes.Contains(commune))
                    {
                        fournisseurSaisie.InformationsAccises.Communes.Add(commune);
                    }
                }

                fournisseurSaisie.InformationsAccises.EstDebitantBoissons = fournisseur.InformationsAccises.EstDebitantBoissons;
                fournisseurSaisie.InformationsAccises.EstSoumisDSAExo = fournisseur.InformationsAccises.EstSoumisDSAExo;

                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.NrAcciseDeclarant))
                {
                    fournisseurSaisie.InformationsAccises.NrAcciseDeclarant = fournisseur.InformationsAccises.NrAcciseDeclarant;
                }

                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.NrAcciseEntrepot))
                {
                    fournisseurSaisie.InformationsAccises.NrAcciseEntrepot = fournisseur.InformationsAccises.NrAcciseEntrepot;
                }

                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.NrCVIEVV))
                {
                    fournisseurSaisie.InformationsAccises.NrCVIEVV = fournisseur.InformationsAccises.NrCVIEVV;
                }

                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.NrEORI))
                {
                    fournisseurSaisie.InformationsAccises.NrEORI = fournisseur.InformationsAccises.NrEORI;
                }

                if (!string.IsNullOrEmpty(fournisseur.InformationsAccises.NrUT))
                {
                    fournisseurSaisie.InformationsAccises.NrUT = fournisseur.InformationsAccises.NrUT;
                }

                fournisseurSaisie.InformationsAccises.StatutMvtProduitSoumisAccises =
                    fournisseur.InformationsAccises.StatutMvtProduitSoumisAccises;
            }
        }

        /// <summary>
        /// Méthode permettant de mettre à jour les telephones des clients ou fournisseurs.
        /// </summary>
        /// <param name="clientFournisseurAImporter">le client ou founisseur à importer.</param>
        /// <param name="clientFournisseurSaisie">le client ou founisseur à mettre à jour.</param>
        internal static void MettreAJourLesTelephones(ClientFournisseurAImporter clientFournisseurAImporter, IClientFournisseurSaisie clientFournisseurSaisie)
        {
            foreach (Telephone telephone in clientFournisseurAImporter.Telephones)
            {
                // A phone is added unless the same number, compared without case, exists with the
                // same phone type.
                if (!clientFournisseurSaisie.Telephones.Any(x => string.Equals(x.Numero, telephone.Numero, StringComparison.OrdinalIgnoreCase) && GuidHelper.IsEqual(x.TypeTelephoneId, telephone.TypeTelephoneId)))
                {
                    clientFournisseurSaisie.Telephones.Add(telephone);
                }

                if (telephone.DefautMobile)
                {
                    // A default flag on an imported phone clears that flag on every other number.
                    // When several imported phones carry the same flag, the last one read ends up
                    // as the only default.
                    clientFournisseurSaisie.Telephones.FindAll(x => !string.Equals(x.Numero, telephone.Numero, StringComparison.OrdinalIgnoreCase)).ForEach(x => x.DefautMobile = false);
                }

                if (telephone.DefautFixe)
                {
                    clientFournisseurSaisie.Telephones.FindAll(x => !string.Equals(x.Numero, telephone.Numero, StringComparison.OrdinalIgnoreCase)).ForEach(x => x.DefautFixe = false);
                }

                if (telephone.DefautFax)
                {
                    clientFournisseurSaisie.Telephones.FindAll(x => !string.Equals(x.Numero, telephone.Numero, StringComparison.OrdinalIgnoreCase)).ForEach(x => x.DefautFax = false);
                }
            }

            // S'il y a des téléphones, on reporte ceux par défaut dans les coordonnées du tiers
            if (clientFournisseurSaisie.Telephones.Any())
            {
                // The denomination type chooses whether the defaults go to the private person's
                // coordinates or to the company's.
                if (clientFournisseurSaisie.TypeDenomination == TypeDenomination.Personne)
                {
                    AjouterTelParDefaut(clientFournisseurSaisie.PersonnePhysique.Coordonnees, clientFournisseurSaisie.Telephones);
                }
                else
                {
                    AjouterTelParDefaut(clientFournisseurSaisie.Entreprise.Coordonnees, clientFournisseurSaisie.Telephones);
                }
            }
        }

        /// <summary>
        /// Ajoute les téléphone par défaut lors du vidage des coordonnées du client.
        /// </summary>
        /// <param name="coordonnees">Les coordonées par défaut du client.</param>
        /// <param name="listeTelephones">La liste des téléphones du client.</param>
        private static void AjouterTelParDefaut(Coordonnees coordonnees, List<Telephone> listeTelephones)
        {
            // The first phone carrying each default flag wins, and a missing default sets the
            // field to null.
            coordonnees.TelephoneFixe = listeTelephones.Where(client => client.DefautFixe).Select(client => client.Numero).FirstOrDefault();
            coordonnees.TelephonePortable = listeTelephones.Where(client => client.DefautMobile).Select(client => client.Numero).FirstOrDefault();
            coordonnees.TelephoneFax = listeTelephones.Where(client => client.DefautFax).Select(client => client.Numero).FirstOrDefault();
        }

        #endregion Méthodes de transformation FournisseurAImporter vers InfosFournisseur

        #region Méthodes privées

        /// <summary>Vérifie si le profil commercial est bien paramétrer dans l'architecture des profils commerciaux.</summary>
        /// <param name="listeProfilCommercial">Liste des profils commerciaux configurables de l'ensemble des profils commerciaux.</param>
        /// <param name="clientSaisie">         Le client à traiter pour le contrôle de son profil commercial.</param>
        /// <returns>   Le résultat du/des controles.</returns>
        private static BusinessResult VerifierProfilsCommercial(IEnumerable<ProfilCommercial> listeProfilCommercial, ClientSaisie clientSaisie)
        {
            BusinessResult businessResult = new BusinessResult();

            // A commercial profile unknown to the configured list is cleared, with a warning
            // instead of an error.
            if (clientSaisie != null && clientSaisie.InformationsGRC != null && !GuidHelper.IsNullOrEmpty(clientSaisie.InformationsGRC.ProfilCommercialId) && !listeProfilCommercial.Any(x => GuidHelper.IsEqual(x.Id, clientSaisie.InformationsGRC.ProfilCommercialId)))
            {
                clientSaisie.InformationsGRC.ProfilCommercialId = null;
                businessResult.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ProfilCommercialInexistant, BusinessErrorResGestionCom.Connecteur.ProfilCommercialInexistant);
            }

            return businessResult;
        }

        #endregion Méthodes privées

        #endregion Méthodes publiques

        #region Classe pivot InformationsTiersConvertion

        /// <summary>
        /// Classe contenant les informations xtraites du dictionnaire Tiers.
        /// </summary>
        private class InformationsTiersConvertion
        {
            /// <summary>
            /// Accesseur-Mutateur - Dictionnaire des Tiers importés
            /// </summary>
            public Dictionary<string, TiersAImporter> DicoTiersConnecteur { get; set; }

            /// <summary>
            /// Accesseur-Mutateur - Liste des zones libres client
            /// </summary>
            public List<ColumnDest> ListeColumnZoneLibreClient { get; set; }

            /// <summary>
            /// Accesseur-Mutateur - Liste des zones libres fournisseurs
            /// </summary>
            public List<ColumnDest> ListeColumnZoneLibreFourn { get; set; }

            /// <summary>
            /// Accesseur-Mutateur - Le fournisseur de données
            /// </summary>
            public IFournisseurDonneesImportTiers FournisseurDonnees { get; set; }

            /// <summary>
            /// Accesseur-Mutateur - Le dictionnaire des tiers connecteurs par code de famille.
            /// </summary>
            public Dictionary<string, List<TiersConnecteur>> DicoTiersConnecteurParFamille { get; set; }

            /// <summary>
            /// Accesseur-Mutateur - Le dictionnaire contenant les informations additionnelles pour les tiers.
            /// </summary>
            public ImportTiersAnnexes ImportTiersDonneesAnnexes { get; set; }
        }

        #endregion Classe pivot InformationsTiersConvertion
    }
}
