using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Cuverie.Analyses;
using Cepage = Lanlavik.GC.Cuverie.Parametres.Cepage;

namespace Lanlavik.GC.Cuverie.Interventions.Import
{
    public static class ImportApportsRules
    {
        #region [ Préparation des imports depuis fichier : Validation structure/format lignes et complétion entités ]

        /// <summary>
        /// Valide le contenu du fichier import et construit les entités d'import format bon d'apport si toutes les lignes sont correctes
        /// </summary>
        /// <param name="reader">StreamReader sur le fichier</param>
        /// <param name="erreurs">Liste des erreurs détectées</param>
        /// <param name="messagesRecodification">Liste des messages d'avertissements comportant un résumé des données du fichier qui ont été recodifiés lors de l'import</param>
        /// <param name="estAppliEspagne">Valeur booléenne spécifiant si l'import se fait dans un contexte d'application espagne</param>
        /// <returns>Entités d'import bons d'apport</returns>
        public static IEnumerable<BonApportImport> ValiderFichierEtCreerEntitesImportApport(StreamReader reader, Dictionary<int, List<string>> erreurs, List<string> messagesRecodification, bool estAppliEspagne)
        {
            // Steps run in order and stop at the first stage with errors. Line format comes first,
            // then block consistency, then recodification. Codes are only recodified on slips
            // built without any error.
            var blocsBonsApport = ValiderLignesEtObtenirBlocsBonsApport(reader, erreurs, estAppliEspagne);
            if (erreurs.Count == 0)
            {
                // Blocks are built only when every line passed, because block building indexes
                // fields that only validated lines guarantee.
                var bonsApport = CreerBonsApportsDepuisBlocs(blocsBonsApport, erreurs);
                if (erreurs.Count == 0)
                {
                    messagesRecodification.AddRange(RecodifierCodesBonApportSiBesoin(bonsApport));
                }

                // Even when block errors appear, the slips built before the first failing block
                // are returned. Callers must check erreurs.
                return bonsApport;
            }

            // When any line is invalid, an empty list is returned and erreurs holds the errors
            // keyed by line number.
            return new List<BonApportImport>();
        }

        /// <summary>
        /// Recodifie les codes d'une liste de bons d'apport, en modifiant les données des objets bons d'apports passés et en renvoyant la liste des messages
        /// correspondant aux codes modifiés
        /// Si aucun code n'a été recodifié, ou si aucun code n'a été trouvé, renvoie une liste vide.
        /// </summary>
        /// <param name="bonsApport">Liste des bons d'apport</param>
        /// <returns>Liste des messages correspondant aux codes modifiés</returns>
        private static IEnumerable<string> RecodifierCodesBonApportSiBesoin(IEnumerable<BonApportImport> bonsApport)
        {
            var messagesRecodifications = new List<string>();
            string messageRecodification;
            foreach (var bonApport in bonsApport)
            {
                // The slip number, variety, commune, plot codes, plot varieties and destination
                // product codes are recodified in place. One message is added per changed code, so
                // a code shared by several lines is reported once per occurrence.
                bonApport.NumeroBL = ObtenirCodeRecodifieSiBesoin(bonApport.NumeroBL, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }

                bonApport.Cepage.Code = ObtenirCodeRecodifieSiBesoin(bonApport.Cepage.Code, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }

                bonApport.CodeCommune = ObtenirCodeRecodifieSiBesoin(bonApport.CodeCommune, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }

                messagesRecodifications.AddRange(RecodifierCodesParcellesSiBesoin(bonApport.Parcelles));
                messagesRecodifications.AddRange(RecodifierCodesDestinationsSiBesoin(bonApport.Destinations));
            }

            return messagesRecodifications;
        }

        /// <summary>
        /// Recodifie les codes d'une liste de parcelles, en modifiant les données des objets parcelles passés et en renvoyant la liste des messages
        /// correspondant aux codes modifiés
        /// Si aucun code n'a été recodifié, ou si aucun code n'a été trouvé, renvoie une liste vide.
        /// </summary>
        /// <param name="parcelles">Liste des parcelles</param>
        /// <returns>Liste des messages correspondant aux codes modifiés</returns>
        private static IEnumerable<string> RecodifierCodesParcellesSiBesoin(List<ParcelleImport> parcelles)
        {
            var messagesRecodifications = new List<string>();
            string messageRecodification;
            foreach (var parcelle in parcelles)
            {
                parcelle.Code = ObtenirCodeRecodifieSiBesoin(parcelle.Code, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }

                parcelle.Cepage.Code = ObtenirCodeRecodifieSiBesoin(parcelle.Cepage.Code, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }
            }

            return messagesRecodifications;
        }

        /// <summary>
        /// Recodifie les codes d'une liste de destinations, en modifiant les données des objets destinations passés et en renvoyant la liste des messages
        /// correspondant aux codes modifiés
        /// Si aucun code n'a été recodifié, ou si aucun code n'a été trouvé, renvoie une liste vide
        /// </summary>
        /// <param name="destinations">Liste des destinations</param>
        /// <returns>Liste des messages correspondant aux codes modifiés</returns>
        private static IEnumerable<string> RecodifierCodesDestinationsSiBesoin(List<DestinationImport> destinations)
        {
            var messagesRecodifications = new List<string>();
            string messageRecodification;
            foreach (var destination in destinations)
            {
                destination.CodeProduit = ObtenirCodeRecodifieSiBesoin(destination.CodeProduit, out messageRecodification);
                if (!string.IsNullOrEmpty(messageRecodification))
                {
                    messagesRecodifications.Add(messageRecodification);
                }
            }

            return messagesRecodifications;
        }

        /// <summary>
        /// Permet d'obtenir un code recodifié en vue de l'envoyer dans Connect
        /// Si le code n'a pas besoin d'être modifié : renvoie le même code passé en paramètre, et l'argument de sortie messageRecodification
        /// correspond à une chaine vide
        /// </summary>
        /// <param name="codeOriginal">Code avant recodification</param>
        /// <param name="messageRecodification">Message de recodification informant du recodification du code lors de l'import : Ici, sera envoyé vide si on n'a pas besoin de recodifier le code</param>
        /// <returns>Code recodifié, ou code inchangé si pas besoin de recodifier</returns>
        private static string ObtenirCodeRecodifieSiBesoin(string codeOriginal, out string messageRecodification)
        {
            // Ñ and ñ both become upper-case N, and spaces become underscores. For example "CAB
            // SAUV" gives "CAB_SAUV" and "Año" gives "ANo". Other characters are left as they are.
            var codeRecodifie = codeOriginal.Replace('Ñ', 'N').Replace('ñ', 'N').Replace(' ', '_');
            // An ordinal comparison detects the change exactly, so a message is produced only when
            // at least one character was replaced.
            if (!string.Equals(codeOriginal, codeRecodifie, StringComparison.Ordinal))
            {
                messageRecodification = ApplicationResources.Instance.GetString("Common.Import.ImportFichiers.CodeRecodifie", codeOriginal, codeRecodifie);
            }
            else
            {
                messageRecodification = string.Empty;
            }

            return codeRecodifie;
        }

        /// <summary>
        /// Valide la structure du fichier d'import : nombre de propriétés et format de chacune, et structure introduisant un bon d'apport
        /// Renvoie un dictionnaire des blocs bons d'apports : une entrée du dictionnaire est composé du numéro de ligne du bon d'apport dans le fichier
        /// source, associé au bloc correspondant
        /// Un bloc = 1 bon d'apport + ses parcelles, destinations et criteres analytiques associes
        /// </summary>
        /// <param name="reader">Fichier d'import à valider</param>
        /// <param name="erreurs">dictionnaire des erreurs détectées</param>
        /// <param name="estAppliEspagne">Booléen spécifiant si l'import se fait dans un contexte d'application espagne</param>
        /// <returns>Structure de stockage temporaire renfermant chaque bloc des données par bon d'apport, triées par ordre d'apparition dans le fichier</returns>
        private static Dictionary<int, IList<IList<string>>> ValiderLignesEtObtenirBlocsBonsApport(StreamReader reader, Dictionary<int, List<string>> erreurs, bool estAppliEspagne)
        {
            var blocsBonsApport = new Dictionary<int, IList<IList<string>>>();
            string ligne = string.Empty;
            int numeroLigne = 0;
            while ((ligne = reader.ReadLine()) != null)
            {
                numeroLigne++;
                // Fields are split on ';' after trimming the whole line. Only the first field of a
                // "B" line is trimmed again when its type is tested.
                IList<string> champsLigne = ligne.Trim().Split(';');

                var erreursLigne = ValiderLigneFichierImportApports(champsLigne, estAppliEspagne);

                // Lines keep being validated after an error, so the report lists every faulty line
                // and not just the first one.
                if (erreursLigne.Any())
                {
                    // Errors are keyed by the 1-based line number.
                    erreurs.Add(numeroLigne, erreursLigne);
                }

                // Once any error exists, later lines are still checked but no longer stored in
                // blocks, because the blocks will not be used.
                if (erreurs.Count == 0)
                {
                    //la ligne ajoutée n'est pas une erreur
                    if (EstLigneBonApport(champsLigne))
                    {
                        // A "B" line opens a new block keyed by its own line number. The P, D and
                        // A lines that follow are appended to the last block opened, so they must
                        // come after their slip line.
                        blocsBonsApport.Add(numeroLigne, new List<IList<string>>());
                    }

                    if (blocsBonsApport.Count == 0)
                    {
                        erreurs.Add(numeroLigne, new List<string> { CreerMessageErreurFormat("Clé") });
                    }
                    else
                    {
                        blocsBonsApport.Last().Value.Add(champsLigne);
                    }
                }
            }

            return blocsBonsApport;
        }

        /// <summary>
        /// Créé les entités bons d'apport d'import depuis les blocs correspondant, référencés dans le dictionnaire: clé = numéro de ligne du bon d'apport dans
        /// le fichier ; valeur = bloc composé de chaque ligne appartenant à ce bon d'apport
        /// Valide le bloc avant d'instancier les entités bon d'apport et ajoute les erreurs détectées dans le dictionnaire des erreurs restitué en sortie
        /// </summary>
        /// <param name="blocsBonsApport">Dictionnaire des blocs de données de chaque bon d'apport : clé numéro de ligne du bon d'apport; valeur suite des lignes appartenant à ce bon d'apport</param>
        /// <param name="erreurs">Dictionnaire des erreurs</param>
        /// <returns>Liste des bons d'apport d'úmport</returns>
        private static IEnumerable<BonApportImport> CreerBonsApportsDepuisBlocs(Dictionary<int, IList<IList<string>>> blocsBonsApport, Dictionary<int, List<string>> erreurs)
        {
            var bonsApport = new List<BonApportImport>();
            foreach (var blocApport in blocsBonsApport)
            {
                // Each block needs at least one destination, and all its lines must carry the same
                // slip number in field 1.
                var errorsBloc = ValiderBlocApport(blocApport.Value);
                if (errorsBloc.Any())
                {
                    // Block errors are keyed by the line number of the slip, which is the same key
                    // used in the file's line numbering.
                    erreurs.Add(blocApport.Key, errorsBloc);
                }
                else if (erreurs.Count == 0)
                {
                    bonsApport.Add(CreerBonApportDepuisBlocLignes(blocApport.Value));
                }
            }

            return bonsApport;
        }

        /// <summary>
        /// Valide le bloc apport, représenté par les lignes du bon d'apport, de ses parcelles, ses destinations et ses critères analytiques
        /// </summary>
        /// <param name="lignesBlocApport">Liste des lignes du bonApport</param>
        /// <returns>Erreurs par ligne ajoutées au dictionnaires des erreurs pour le bloc</returns>
        private static List<string> ValiderBlocApport(IList<IList<string>> lignesBlocApport)
        {
            var erreursBonApport = new List<string>();

            if (!lignesBlocApport.Any(ligne => EstLigneDestination(ligne)))
            {
                var erreurDestination = ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.DestinationManquant);
                erreursBonApport.Add(erreurDestination);
            }

            // Compares field 1 of all lines in the block. Any line with a different slip number
            // marks the whole block as inconsistent.
            if (lignesBlocApport.Select(ligne => ligne[1]).Distinct().Count() != 1)
            {
                var erreurNumeroBonApport = ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.NumeroBonApportDifferenteAuBloc);
                erreursBonApport.Add(erreurNumeroBonApport);
            }

            return erreursBonApport;
        }

        /// <summary>
        /// Converti un bloc de lignes d'apport(a + p + d + criteres) en entites d'import 
        /// </summary>
        /// <param name="lignesBlocApport">Liste des lignes du bon d'apport</param>
        /// <returns>Entité bon d'apport d'import</returns>
        private static BonApportImport CreerBonApportDepuisBlocLignes(IList<IList<string>> lignesBlocApport)
        {
            // Every block starts with its "B" line, so First always finds one.
            var bonApport = CreerBonApportDepuisLigne(lignesBlocApport.First(ligne => EstLigneBonApport(ligne)));

            var parcelles = lignesBlocApport.Where(ligne => EstLigneParcelle(ligne)).Select(ligne => CreerParcelleDepuisLigne(ligne));
            bonApport.Parcelles.AddRange(parcelles);

            var destinations = lignesBlocApport.Where(ligne => EstLigneDestination(ligne)).Select(ligne => CreerDestinationDepuisLigne(ligne));
            bonApport.Destinations.AddRange(destinations);

            var criteres = lignesBlocApport.Where(ligne => EstLigneCritereAnalytique(ligne)).Select(ligne => CreerCritereAnalytiqueDepuisLigne(ligne));
            bonApport.CriteresAnalytiques.AddRange(criteres);

            return bonApport;
        }

        /// <summary>
        /// Indique si la ligne des champs fournie correspond à un bon d'apport
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Booléen indiquant si la ligne correspond à un bon d'apport</returns>
        private static bool EstLigneBonApport(IList<string> champsLigne)
        {
            return champsLigne[0].Trim() == "B";
        }

        /// <summary>
        /// Indique si la ligne des champs fournie correspond à une parcelle
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Booléen indiquant si la ligne correspond à une parcelle</returns>
        private static bool EstLigneParcelle(IList<string> champsLigne)
        {
            return champsLigne[0] == "P";
        }

        /// <summary>
        /// Indique si la ligne des champs fournie correspond à une destination
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Booléen indiquant si la ligne correspond à destination</returns>
        private static bool EstLigneDestination(IList<string> champsLigne)
        {
            return champsLigne[0] == "D";
        }

        /// <summary>
        /// Indique si la ligne des champs fournie correspond à un critère analytique
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Booléen indiquant si la ligne correspond à un critère analytique</returns>
        private static bool EstLigneCritereAnalytique(IList<string> champsLigne)
        {
            return champsLigne[0] == "A";
        }

        /// <summary>
        /// Obtient les valeurs possibles du champ destination pour les lignes d'apport
        /// </summary>
        private static List<string> DestinationsPosibles
        {
            get
            {
                if (_destinationsPosibles == null)
                {
                    // The allowed values are loaded once from the constant class and cached for
                    // the lifetime of the process.
                    _destinationsPosibles = ((List<object>)ConstanteHelper.DonnerListeConstantes(typeof(ParametreCst.QualitesAlcCode))).Select(c => c.ToString()).ToList();
                }

                return _destinationsPosibles;
            }
        }

        /// <summary>
        /// Obtient les valeurs possibles du champ type de raisin pour les lignes d'apport
        /// </summary>
        private static List<string> TypesRaisinPosibles
        {
            get
            {
                if (_typesRaisinPosibles == null)
                {
                    _typesRaisinPosibles = ((List<object>)ConstanteHelper.DonnerListeConstantes(typeof(CuverieCst.TypeRaisin))).Select(c => c.ToString()).ToList();
                }

                return _typesRaisinPosibles;
            }
        }

        /// <summary>
        /// Obtient les valeurs possibles du champ type du produit destination pour les lignes d'apport
        /// </summary>
        public static List<string> TypesProduitPosibles
        {
            get
            {
                if (_typesProduitPosibles == null)
                {
                    _typesProduitPosibles = ((List<object>)ConstanteHelper.DonnerListeConstantes(typeof(CuverieCst.TypeProduit))).Select(c => c.ToString()).ToList();
                }

                return _typesProduitPosibles;
            }
        }

        /// <summary>
        /// Obtient les valeurs possibles du champ unité pour les lignes d'apport
        /// </summary>
        private static List<string> UnitesPosibles
        {
            get
            {
                if (_unitesPosibles == null)
                {
                    _unitesPosibles = ((List<object>)ConstanteHelper.DonnerListeConstantes(typeof(CuverieCst.Unite))).Select(c => c.ToString()).ToList();
                }

                return _unitesPosibles;
            }
        }

        /// <summary>
        /// Effectue la validation du format des champs de chaque ligne du fichier d'import des apports
        /// </summary>
        /// <param name="champsLigne">ligne à lire</param>
        /// <param name="estAppliEspagne">Booléen précisant si l'import est fait dans un contexte d'application espagne</param>
        /// <returns>Erreurs détéctées</returns>
        public static List<string> ValiderLigneFichierImportApports(IList<string> champsLigne, bool estAppliEspagne)
        {
            var erreurs = new List<string>();
            // Split always returns at least one field, so an empty line reaches the key checks
            // with a single empty field and is reported as an unknown key.
            if (champsLigne.IsEmpty())
            {
                erreurs.Add(ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.LigneVide));
            }
            else if (EstLigneBonApport(champsLigne))
            {
                erreurs.AddRange(ValiderLigneBonApport(champsLigne, estAppliEspagne));
            }
            else if (EstLigneParcelle(champsLigne))
            {
                erreurs.AddRange(ValiderLigneParcelleApport(champsLigne));
            }
            else if (EstLigneDestination(champsLigne))
            {
                erreurs.AddRange(ValiderLigneDestinationApport(champsLigne));
            }
            else if (EstLigneCritereAnalytique(champsLigne))
            {
                erreurs.AddRange(ValiderLigneCritereAnalytiqueApport(champsLigne));
            }
            else
            {
                // Any first field other than B, P, D or A is reported as a key format error.
                erreurs.Add(CreerMessageErreurFormat("Clé"));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide les champs d'une ligne correspondant à une entrée de bon d'apport.
        /// Valide d'abord le nombre de colonnes (nombre de propriétés).
        /// En absence, d'erreur de nombre de colonnes, chaque colonne est ensuite validée.
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <param name="estAppliEspagne">Booléen précisant si l'import est fait dans un contexte d'application espagne</param>
        /// <returns>Liste des erreurs</returns>
        private static List<string> ValiderLigneBonApport(IList<string> champsLigne, bool estAppliEspagne)
        {
            var erreurs = new List<string>();

            // Field formats are only checked when the field count is exact, because they index
            // fixed positions.
            erreurs.AddRange(ValiderNombreChamps(champsLigne, CuverieCst.NbreProprietesImport.BonLivraisonApport));

            if (erreurs.IsEmpty())
            {
                erreurs.AddRange(ValiderFormatChampsBonApport(champsLigne, estAppliEspagne));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide les formats de chaque champs pour le bon d'apport en entrée
        /// </summary>
        /// <param name="champsLigne">Ligne des champs pour laquelle il faut valider le stockage en restitut</param>
        /// <param name="estAppliEspagne">Booléen spécifiant si l'application est une application espagne</param>
        /// <returns>Liste des restituts</returns>
        private static IEnumerable<string> ValiderFormatChampsBonApport(IList<string> champsLigne, bool estAppliEspagne)
        {
            var erreurs = new List<string>();

            // Fields 1 to 15 of a slip line are the slip number (at most 20), the date and the
            // optional time, the supplier (at most 7) and the interprofessional number. They
            // continue with the registration, the variety code (at most 7) and name (at most 90),
            // and the grape type. Then come the destination, the commune code (at most 8) and name
            // (at most 60), the gross and net weights, and the observations (at most 90).
            if (string.IsNullOrEmpty(champsLigne[1]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }
            else if (champsLigne[1].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }

            if (string.IsNullOrEmpty(champsLigne[2]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampDate"));
            }
            else
            {
                // The date must match FormatDate exactly, with the invariant culture. The time is
                // optional, but when given it must match FormatHeure.
                if (!DateTime.TryParseExact(champsLigne[2], CuverieCst.ImportApports.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime dateApport))
                {
                    erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampDate"));
                }
            }

            if (!string.IsNullOrEmpty(champsLigne[3]))
            {
                if (!DateTime.TryParseExact(champsLigne[3], CuverieCst.ImportApports.FormatHeure, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var heureApport))
                {
                    erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampHeure"));
                }
            }

            if (string.IsNullOrEmpty(champsLigne[4]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeFournisseur"));
            }
            else if (champsLigne[4].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeFournisseur"));
            }
            // The interprofessional number is mandatory only for the Spain application. Otherwise
            // only its length of at most 20 is checked.
            if (estAppliEspagne && string.IsNullOrEmpty(champsLigne[5]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNumInterprofessionnel"));
            }
            else if (champsLigne[5].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNumInterprofessionnel"));
            }

            if (champsLigne[6].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampImmatriculation"));
            }

            if (string.IsNullOrEmpty(champsLigne[7]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeCepage"));
            }
            else if (champsLigne[7].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeCepage"));
            }
            if (string.IsNullOrEmpty(champsLigne[8]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNomCepage"));
            }

            // The name length is checked even when the field is empty. That check cannot fail on
            // an empty field, so only the missing-field error appears.
            if (champsLigne[8].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNomCepage"));
            }

            if (string.IsNullOrEmpty(champsLigne[9]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampTypeRaisin"));
            }
            else if (!TypesRaisinPosibles.Contains(champsLigne[9]))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampTypeRaisin"));
            }

            // An empty quality destination is allowed. A filled one must be one of the
            // QualitesAlcCode constants, compared exactly.
            if (!string.IsNullOrEmpty(champsLigne[10]) && !DestinationsPosibles.Contains(champsLigne[10]))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampDestination"));
            }

            if (champsLigne[11].Length > 8)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeCommune"));
            }

            if (champsLigne[12].Length > 60)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNomCommune"));
            }

            if (!string.IsNullOrEmpty(champsLigne[13]))
            {
                // Weights allow digits only (NumberStyles.None, so no sign, separator or spaces)
                // and at most 10 characters. The int parse also rejects values above
                // Int32.MaxValue, such as "9999999999".
                if (champsLigne[13].Length > 10
                    || !int.TryParse(champsLigne[13], NumberStyles.None, CultureInfo.InvariantCulture, out var poidsBrut))
                {
                    erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampPoidsBrut"));
                }
            }

            if (string.IsNullOrEmpty(champsLigne[14]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampPoidsNet"));
            }
            else if (champsLigne[14].Length > 10
                || !int.TryParse(champsLigne[14], NumberStyles.None, CultureInfo.InvariantCulture, out var poidsNet))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampPoidsNet"));
            }

            if (champsLigne[15].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampObservation"));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide les champs d'une ligne correspondant à une entrée de bon d'apport.
        /// Valide d'abord le nombre de colonnes (nombre de propriétés).
        /// En absence, d'erreur de nombre de colonnes, chaque colonne est ensuite validée.
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Liste des erreurs</returns>
        private static List<string> ValiderLigneParcelleApport(IList<string> champsLigne)
        {
            var erreurs = new List<string>();

            erreurs.AddRange(ValiderNombreChamps(champsLigne, CuverieCst.NbreProprietesImport.ParcelleApport));

            if (erreurs.IsEmpty())
            {
                erreurs.AddRange(ValiderFormatChampsParcelle(champsLigne));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide le format de chaque champ pour les lignes de parcelles
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Erreurs détéctées</returns>
        private static IEnumerable<string> ValiderFormatChampsParcelle(IList<string> champsLigne)
        {
            var erreurs = new List<string>();

            // Fields 1 to 13 of a plot line are the slip number, plot code (at most 15) and name
            // (at most 90), and an optional supplier. They continue with the variety code and
            // name, the grape type, and the optional planting date and surface. Then come the
            // harvest type, the quantity, the unit and the lot (at most 20).
            if (string.IsNullOrEmpty(champsLigne[1]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }
            else if (champsLigne[1].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }

            if (string.IsNullOrEmpty(champsLigne[2]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeParcelle"));
            }
            else if (champsLigne[2].Length > 15)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeParcelle"));
            }
            if (string.IsNullOrEmpty(champsLigne[3]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNomParcelle"));
            }
            else if (champsLigne[3].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNomParcelle"));
            }

            if (champsLigne[4].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeFournisseur"));
            }

            if (string.IsNullOrEmpty(champsLigne[5]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeCepageParcelle"));
            }
            else if (champsLigne[5].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeCepageParcelle"));
            }

            if (string.IsNullOrEmpty(champsLigne[6]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNomCepageParcelle"));
            }
            else if (champsLigne[6].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNomCepageParcelle"));
            }

            if (string.IsNullOrEmpty(champsLigne[7]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampTypeRaisinCepage"));
            }
            else if (!TypesRaisinPosibles.Contains(champsLigne[7]))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampTypeRaisinCepage"));
            }

            if (!string.IsNullOrEmpty(champsLigne[8]) && !DateTime.TryParseExact(champsLigne[8], CuverieCst.ImportApports.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var datePlantation))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampDatePlantation"));
            }

            // The surface and quantity are only checked with NumberStyles.Any. Building the entity
            // later parses them with AllowDecimalPoint after turning ',' into '.'.
            if (!string.IsNullOrEmpty(champsLigne[9]) &&
                (champsLigne[9].Length > 90
                || !decimal.TryParse(champsLigne[9], NumberStyles.Any, CultureInfo.InvariantCulture, out var surface)))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampSurfaceParcelle"));
            }

            if (champsLigne[10].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampTypeVendange"));
            }

            if (string.IsNullOrEmpty(champsLigne[11]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampQuantite"));
            }
            else if (champsLigne[11].Length > 10 || !decimal.TryParse(champsLigne[11], NumberStyles.Any, CultureInfo.InvariantCulture, out var quantite))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampQuantite"));
            }

            if (string.IsNullOrEmpty(champsLigne[12]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampUnite"));
            }
            else if (!UnitesPosibles.Contains(champsLigne[12], StringComparer.OrdinalIgnoreCase))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampUnite"));
            }

            if (champsLigne[13].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampLot"));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide les champs d'une ligne correspondant à une entrée de bon d'apport.
        /// Valide d'abord le nombre de colonnes (nombre de propriétés).
        /// En absence, d'erreur de nombre de colonnes, chaque colonne est ensuite validée.
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Liste des erreurs</returns>
        private static List<string> ValiderLigneDestinationApport(IList<string> champsLigne)
        {
            var erreurs = new List<string>();

            erreurs.AddRange(ValiderNombreChamps(champsLigne, CuverieCst.NbreProprietesImport.DestinationApport));

            if (erreurs.IsEmpty())
            {
                erreurs.AddRange(ValiderFormatChampsDestination(champsLigne));
            }

            return erreurs;
        }

        /// <summary>
        /// Donne la liste des types produits qui requierent une valeur de famille produit non nulle
        /// </summary>
        public static HashSet<string> TypesProduitQuiRequiertFamilleProduitRenseignee
        {
            get
            {
                if (_typesProdRequiertFamille == null)
                {
                    _typesProdRequiertFamille = new HashSet<string>
                    {
                        CuverieCst.TypeProduit.VIN,
                        CuverieCst.TypeProduit.AUTRE,
                        CuverieCst.TypeProduit.DRAR,
                        CuverieCst.TypeProduit.DRAB
                    };
                }

                return _typesProdRequiertFamille;
            }
        }

        /// <summary>
        /// Valide le format de chaque champ pour les lignes de destinations
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Erreurs détéctées</returns>
        private static IEnumerable<string> ValiderFormatChampsDestination(IList<string> champsLigne)
        {
            var erreurs = new List<string>();
            // Fields 1 to 12 of a destination line are the slip number, tank code (at most 15) and
            // product code (at most 15), and the product name (at most 90). They continue with the
            // product type, family, brand (at most 7), colour and vintage. Then come the quantity,
            // the unit and DestineA.
            if (string.IsNullOrEmpty(champsLigne[1]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }
            else if (champsLigne[1].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }

            if (string.IsNullOrEmpty(champsLigne[2]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeContenant"));
            }
            else if (champsLigne[2].Length > 15)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeContenant"));
            }
            if (string.IsNullOrEmpty(champsLigne[3]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeProduit"));
            }
            else if (champsLigne[3].Length > 15)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeProduit"));
            }
            if (string.IsNullOrEmpty(champsLigne[4]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNomProduit"));
            }
            else if (champsLigne[4].Length > 90)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNomProduit"));
            }

            var estTypeProduitPasNul = !string.IsNullOrEmpty(champsLigne[5]);
            if (!estTypeProduitPasNul)
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampTypeProduit"));
            }
            else if (!TypesProduitPosibles.Contains(champsLigne[5]) && StringHelperGc.CompareNullable(champsLigne[5], "MCR") != 0)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampTypeProduit"));
            }

            if (champsLigne[6].Length > 15)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampFamilleProduit"));
            }

            // The VIN, AUTRE, DRAR and DRAB types require a product family.
            if (estTypeProduitPasNul && TypesProduitQuiRequiertFamilleProduitRenseignee.Contains(champsLigne[5]) && string.IsNullOrEmpty(champsLigne[6]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampFamilleProduit"));
            }

            if (champsLigne[7].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampMarqueProduit"));
            }

            if (!string.IsNullOrEmpty(champsLigne[9]))
            {
                // A vintage, when given, must be exactly four digits, such as "2023".
                if (champsLigne[9].Length != 4 ||
                    !int.TryParse(champsLigne[9], NumberStyles.None, CultureInfo.InvariantCulture, out var millesime))
                {
                    erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampMillesime"));
                }
            }
            if (string.IsNullOrEmpty(champsLigne[10]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampQuantite"));
            }
            else if (champsLigne[10].Length > 10 || !decimal.TryParse(champsLigne[10], NumberStyles.Any, CultureInfo.InvariantCulture, out var quantite))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampQuantite"));
            }

            if (string.IsNullOrEmpty(champsLigne[11]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampUnite"));
            }
            else if (!UnitesPosibles.Contains(champsLigne[11], StringComparer.OrdinalIgnoreCase))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampUnite"));
            }

            if (string.IsNullOrEmpty(champsLigne[12]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampDestineA"));
            }
            else if (!EnumHelper.Parse(champsLigne[12], out DestinationApportEnum valeurDestineA))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampDestineA"));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide les champs d'une ligne correspondant à une entrée de bon d'apport.
        /// Valide d'abord le nombre de colonnes (nombre de propriétés).
        /// En absence, d'erreur de nombre de colonnes, chaque colonne est ensuite validée.
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Liste des erreurs</returns>
        private static List<string> ValiderLigneCritereAnalytiqueApport(IList<string> champsLigne)
        {
            var erreurs = new List<string>();

            erreurs.AddRange(ValiderNombreChamps(champsLigne, CuverieCst.NbreProprietesImport.CritereAnalytiqueApport));

            if (erreurs.IsEmpty())
            {
                erreurs.AddRange(ValiderFormatChampsCritereAnalytique(champsLigne));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide le format de chaque champ pour les lignes de criteres analytiques
        /// </summary>
        /// <param name="champsLigne">Ligne des champs</param>
        /// <returns>Erreurs parsages</returns>
        private static IEnumerable<string> ValiderFormatChampsCritereAnalytique(IList<string> champsLigne)
        {
            var erreurs = new List<string>();
            if (string.IsNullOrEmpty(champsLigne[1]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }
            else if (champsLigne[1].Length > 20)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampNumeroBL"));
            }

            if (string.IsNullOrEmpty(champsLigne[2]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampCodeCritere"));
            }
            else if (champsLigne[2].Length > 7)
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampCodeCritere"));
            }

            if (string.IsNullOrEmpty(champsLigne[3]))
            {
                erreurs.Add(CreerMessageErreurInfoObligatoireManquante("Cuverie.Interventions.ImportApports.NomChampValeurCritere"));
            }
            else if (champsLigne[3].Length > 12
                || !double.TryParse(champsLigne[3], NumberStyles.Any, CultureInfo.InvariantCulture, out var valeurNumerique))
            {
                erreurs.Add(CreerMessageErreurFormat("Cuverie.Interventions.ImportApports.NomChampValeurCritere"));
            }

            return erreurs;
        }

        /// <summary>
        /// Valide le nombre de champs d'une ligne d'un fichier d'apports, selon le type d'apport
        /// </summary>
        /// <param name="champsLigne">ligne à lire</param>
        /// <param name="nombreChampsAttendu">Nombre de champs attendus pour la ligne</param>
        /// <returns>Erreurs</returns>
        private static List<string> ValiderNombreChamps(IEnumerable<string> champsLigne, int nombreChampsAttendu)
        {
            var erreurs = new List<string>();
            var nombreChampsLigne = champsLigne.Count();
            if (nombreChampsLigne != nombreChampsAttendu)
            {
                erreurs.Add(CreerMessageErreurNombreChamps(nombreChampsLigne, nombreChampsAttendu));
            }

            return erreurs;
        }

        /// <summary>
        /// Créé un message d'erreur indiquant un nombre de champs erroné pour la ligne
        /// </summary>
        /// <param name="nombreChampsLigne">Nombre de champs dans la ligne des champs erroné</param>
        /// <param name="nombreChampsAttendu">Nombre de champs attendus pour la ligne</param>
        /// <returns>Erreur de nombre de champs</returns>
        public static string CreerMessageErreurNombreChamps(int nombreChampsLigne, int nombreChampsAttendu)
        {
            return ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursImport.NombreProprieteIncorrect, nombreChampsLigne, nombreChampsAttendu);
        }

        /// <summary>
        /// Créée un message d'erreur indiquant un format non respecté pour une propriété, formaté à partir de l'identifiant de la ressource du nom du champ
        /// </summary>
        /// <param name="ressourceIdNomChamp">Identifiant de la ressource contenant le nom du champ erroné dans le format de la ressource erreur de format</param>
        /// <returns>Message erreur de format</returns>
        public static string CreerMessageErreurFormat(string ressourceIdNomChamp)
        {
            var nomChamp = ApplicationResources.Instance.GetString(ressourceIdNomChamp);
            return ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.ErreurFormatChamp, nomChamp);
        }

        /// <summary>
        /// Créée un message indiquant une information obligatoire manquante dans l'import
        /// </summary>
        /// <param name="ressourceIdNomChamp">Identifiant nom de l'information obligatoire manquante manquant</param>
        /// <returns>Message d'erreur information manquante</returns>
        public static string CreerMessageErreurInfoObligatoireManquante(string ressourceIdNomChamp)
        {
            var nomChamp = ApplicationResources.Instance.GetString(ressourceIdNomChamp);
            return ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.InfoObligatoireManquante, nomChamp);
        }
        #endregion

        #region [ Création entités d'import à partir des lignes saisies ]
        /// <summary>
        /// Créée l'entité bon d'apport, depuis la ligne du fichier modèle Apport
        /// </summary>
        /// <param name="champsLigne">Champs à lire depuis la ligne du fichier d'import</param>
        /// <returns>Entité Apport d'import correspondant à la ligne</returns>
        public static BonApportImport CreerBonApportDepuisLigne(IList<string> champsLigne)
        {
            var apport = new BonApportImport
            {
                Id = Guid.NewGuid(),
                NumeroBL = champsLigne[1],
                Date = ObtenirDateDepuisDateEtHeureEnTexte(champsLigne[2], champsLigne[3]),
                CodeFournisseur = champsLigne[4],
                NumeroInterprofessionnel = champsLigne[5],
                Immatriculation = champsLigne[6],
                Cepage = new CepageImport
                {
                    Code = champsLigne[7],
                    Libelle = champsLigne[8],
                    TypeRaisin = champsLigne[9]
                },
                Destination = champsLigne[10],
                CodeCommune = champsLigne[11],
                NomCommune = champsLigne[12],
                PoidsBrut = string.IsNullOrEmpty(champsLigne[13]) ? null : (int?)int.Parse(champsLigne[13], NumberStyles.None),
                PoidsNet = int.Parse(champsLigne[14], NumberStyles.None),
                Observations = champsLigne[15]
            };

            return apport;
        }

        /// <summary>
        /// Créée l'entité parcelle, depuis la ligne du fichier modèle
        /// </summary>
        /// <param name="champsLigne">Champs à lire depuis la ligne du fichier d'import</param>
        /// <returns>Entité parcelle d'import correspondant à la ligne</returns>
        public static ParcelleImport CreerParcelleDepuisLigne(IList<string> champsLigne)
        {
            var parcelle = new ParcelleImport
            {
                Code = champsLigne[2],
                Nom = champsLigne[3],
                CodeFournisseur = champsLigne[4],
                Cepage = new CepageImport
                {
                    Code = champsLigne[5],
                    Libelle = champsLigne[6],
                    TypeRaisin = champsLigne[7]
                },
                DatePlantation = string.IsNullOrEmpty(champsLigne[8]) ? null : (DateTime?)DateTime.ParseExact(champsLigne[8], CuverieCst.ImportApports.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal),
                Surface = string.IsNullOrEmpty(champsLigne[9]) ? null : (decimal?)decimal.Parse(champsLigne[9].Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture),
                TypeVendange = champsLigne[10],
                Quantite = decimal.Parse(champsLigne[11].Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture),
                Unite = champsLigne[12].ToUpper(CultureInfo.CurrentCulture),
                Lot = champsLigne[13]
            };

            return parcelle;
        }

        /// <summary>
        /// Créée l'entité destination, depuis la ligne du fichier modèle
        /// </summary>
        /// <param name="champsLigne">champs de la ligne d'import depuis laquelle créer l'entité</param>
        /// <returns>Entité destination d'import correspondant à la ligne</returns>
        public static DestinationImport CreerDestinationDepuisLigne(IList<string> champsLigne)
        {
            var destination = new DestinationImport
            {
                CodeContenant = champsLigne[2],
                CodeProduit = champsLigne[3],
                NomProduit = champsLigne[4],
                TypeProduit = StringHelperGc.CompareNullable(champsLigne[5], "MCR") != 0 ? champsLigne[5] : CuverieCst.TypeProduit.DIV,
                FamilleProduit = champsLigne[6],
                MarqueProduit = champsLigne[7],
                CouleurProduit = champsLigne[8],
                Millesime = champsLigne[9],
                Quantite = ObtenirQuantiteEnLitres(champsLigne[10], champsLigne[11]),
                Unite = champsLigne[11].ToUpper(CultureInfo.CurrentCulture),
                IntervDetailId = Guid.NewGuid(),
                DestineA = EnumHelper.GetValueOfEnum<DestinationApportEnum>(champsLigne[12])
            };

            return destination;
        }

        /// <summary>
        /// Obtient la valeur des quantité en litres. Vérifie si la valeur entrée en paramètre est en hectolitres. Si oui, renvoi la quantité en litres en convertissant les hectolitres
        /// </summary>
        /// <param name="quantite">Quantité à vérifier et convertir si nécessaire</param>
        /// <param name="unite">Unité de la quantité</param>
        /// <returns>Quantité convertie en litres</returns>
        private static decimal ObtenirQuantiteEnLitres(string quantite, string unite)
        {
            if (string.Equals(unite, CuverieCst.Unite.HECTOLITRE, StringComparison.OrdinalIgnoreCase))
            {
                // Quantities in hectolitres are multiplied by 100. For example "2,5" HL gives 250
                // litres. Any other unit is returned as given.
                return decimal.Parse(quantite.Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture) * 100;
            }
            else
            {
                return decimal.Parse(quantite.Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Créée l'entité critère analytique, depuis la ligne du fichier d'import
        /// </summary>
        /// <param name="champsLigne">Champs de la ligne d'import depuis laquelle créer l'entité</param>
        /// <returns>Entité critere analytique d'import correspondant à la ligne</returns>
        public static CritereAnalytiqueImport CreerCritereAnalytiqueDepuisLigne(IList<string> champsLigne)
        {
            var critere = new CritereAnalytiqueImport
            {
                Code = champsLigne[2],
                Valeur = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Normal, double.Parse(champsLigne[3].Replace(',', '.'), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture), 4)
            };

            return critere;
        }

        /// <summary>
        /// Obtient les dates en date en entrée
        /// Renvoie un parse date et heure si l'heure est donnée en texte
        /// </summary>
        /// <param name="date">Date en texte</param>
        /// <param name="heure">Heure en texte</param>
        /// <returns>Date formatée</returns>
        private static DateTime ObtenirDateDepuisDateEtHeureEnTexte(string date, string heure)
        {
            // Only the hour and minute of the time field are added to the date; seconds are
            // dropped. For example "14:35" on 15/09 gives 15/09 at 14:35.
            var dateConvertie = DateTime.ParseExact(date, CuverieCst.ImportApports.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
            if (!string.IsNullOrEmpty(heure))
            {
                var heureConvertie = DateTime.ParseExact(heure, CuverieCst.ImportApports.FormatHeure, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
                return dateConvertie.AddHours(heureConvertie.Hour).AddMinutes(heureConvertie.Minute);
            }

            return dateConvertie;
        }

        /// <summary>
        /// Complète les entités d'import d'apports depuis la BDD : récupération des données nécessaires à l'initialisation des entités ControlStockAdd/ContenantsAdd/Apport
        /// </summary>
        /// <param name="bonsApport">Entités Apports</param>
        /// <param name="contenants">Liste des contenants BDD dans laquelle récupérer les codes</param>
        /// <param name="millesimes">Liste des millésimes BDD dans laquelle récupérer les id</param>
        /// <param name="produits">Liste des produits BDD dans laquelle récupérer les id</param>
        /// <param name="dictionnaireFournisseurs">Correspondance des codes fournisseurs avec l'objet fournisseur correspondant : dans le mode fournisseur</param>
        /// <param name="criteresMesure">Liste des critéres de mesures existants en base</param>
        public static void CompleterEntitesImportAvecInfosBDD(IEnumerable<BonApportImport> bonsApport, IEnumerable<ContenantListe> contenants, IEnumerable<Millesime> millesimes, IEnumerable<Produit> produits, Dictionary<string, Fournisseur> dictionnaireFournisseurs, IEnumerable<CritereMesure> criteresMesure)
        {
            // Preconditions: every supplier code, tank code, vintage, product code and criterion
            // code must already exist in the lists given. Missing entries throw, because lookups
            // use the indexer or First.
            foreach (var bonApport in bonsApport)
            {
                // The slip's supplier code is mandatory, so the dictionary is read directly. Plot
                // supplier codes are optional and are only looked up when filled in.
                var fournisseur = dictionnaireFournisseurs[bonApport.CodeFournisseur];
                bonApport.FournisseurId = fournisseur.Id;
                bonApport.DescriptionFournisseur = ObtenirDescriptionFournisseur(fournisseur);

                foreach (var destination in bonApport.Destinations)
                {
                    var contenant = contenants.First(c => string.Equals(c.Code, destination.CodeContenant, StringComparison.Ordinal));
                    destination.ContenantId = contenant.Id;
                    destination.LieuId = contenant.LieuId;

                    if (!string.IsNullOrEmpty(destination.Millesime))
                    {
                        // A vintage is only looked up when the destination carries one.
                        // MillesimeId stays unset otherwise.
                        destination.MillesimeId = millesimes.First(m => string.Equals(m.Code, destination.Millesime, StringComparison.Ordinal)).Id;
                    }

                    destination.ProduitId = produits.First(p => string.Equals(p.Code, destination.CodeProduit, StringComparison.Ordinal)).Id;
                }

                foreach (var parcelle in bonApport.Parcelles)
                {
                    if (!string.IsNullOrEmpty(parcelle.CodeFournisseur))
                    {
                        parcelle.FournisseurId = dictionnaireFournisseurs[parcelle.CodeFournisseur].Id;
                    }
                }

                foreach (var critere in bonApport.CriteresAnalytiques)
                {
                    // Criteria are matched ignoring case, which is the same rule
                    // ControlerExistenceCriteresAnalytiques applies when reporting unknown codes.
                    critere.Id = criteresMesure.First(c => string.Equals(c.Code, critere.Code, StringComparison.OrdinalIgnoreCase)).Id;
                }
            }
        }

        /// <summary>
        /// Obtient une description du fournisseur pour l'IW
        /// </summary>
        /// <param name="fournisseur">Fournisseur</param>
        /// <returns>Description sous forme titre prenom nom</returns>
        public static string ObtenirDescriptionFournisseur(Fournisseur fournisseur)
        {
            // Builds "title first-name name". Empty title or first name are skipped, so no double
            // spaces appear. The name is always included.
            var lstCaracteresDescription = new List<string>(3);
            if (!string.IsNullOrEmpty(fournisseur.Titre))
            {
                lstCaracteresDescription.Add(fournisseur.Titre);
            }

            if (!string.IsNullOrEmpty(fournisseur.Prenom))
            {
                lstCaracteresDescription.Add(fournisseur.Prenom);
            }

            lstCaracteresDescription.Add(fournisseur.Nom);
            return string.Join(" ", lstCaracteresDescription.ToArray());
        }

        /// <summary>
        /// Renvoie un enumerable de tous les codes des fournisseurs présent dans les bons d'apport, avec leurs parcelles
        /// </summary>
        /// <param name="bonsApport">Liste des bons d'apport</param>
        /// <returns>Enumerable de tous les codes des fournisseurs</returns>
        public static IEnumerable<string> ObtenirTousLesCodesFournisseurs(IEnumerable<BonApportImport> bonsApport)
        {
            // Collects the supplier codes of slips and plots in a single pass. Empty codes are
            // removed after Distinct, because plot codes are optional.
            return bonsApport.Select(b => b.CodeFournisseur).Union(bonsApport.SelectMany(b => b.Parcelles.Select(p => p.CodeFournisseur)))
                .Distinct().Where(code => !string.IsNullOrEmpty(code));
        }

        /// <summary>
        /// Obtient une liste de produit à partir des produits import inconnus à la base de données
        /// </summary>
        /// <param name="destinationsImport">Destinations import à scruter</param>
        /// <param name="produitsDossier">Ensemble des produits actuellement existants dans le dossier</param>
        /// <param name="familles">Familles de produits actuellements existantes dans le dossier</param>
        /// <param name="cuvees">Cuvées actuellemenet existantes dans le dossier</param>
        /// <returns>Liste des produits non existants en base</returns>
        public static IEnumerable<Produit> ObtenirProduitsInexistantesEnBDD(IEnumerable<DestinationImport> destinationsImport, IEnumerable<Produit> produitsDossier, IEnumerable<VinAlc> familles, IEnumerable<Cuvee> cuvees)
        {
            // One product is created for each distinct unknown product code. The fields come from
            // the first destination with that code, compared case-insensitively.
            return ObtenirDestinationsImportAvecProduitsInexistantesEnBDD(destinationsImport, produitsDossier).Select(d => d.CodeProduit).Distinct()
                .Select(c => destinationsImport.First(d => string.Equals(d.CodeProduit, c, StringComparison.OrdinalIgnoreCase)))
                .Select(d => CreerProduitDepuisDestinationImport(d, familles, cuvees));
        }

        /// <summary>
        /// Renvoie les destinations import qui présente un produit inconnu à la base de données
        /// </summary>
        /// <param name="destinationsImport">Destination import à scruter</param>
        /// <param name="produitsDossier">Ensemble des produits actuellement existants dans le dossier</param>
        /// <returns>Destinations Import ayant des produits inconnus à la bonne</returns>
        private static IEnumerable<DestinationImport> ObtenirDestinationsImportAvecProduitsInexistantesEnBDD(IEnumerable<DestinationImport> destinationsImport, IEnumerable<Produit> produitsDossier)
        {
            // A product counts as known when its code matches an existing one, ignoring case.
            return destinationsImport.Where(d => !produitsDossier.Any(p => string.Equals(p.Code, d.CodeProduit, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Créée un produit à partir d'une destination lue à partir de l'import
        /// </summary>
        /// <param name="destination">Destination import</param>
        /// <param name="familles">Ensemble des familles de produits existantes dans le dossier</param>
        /// <param name="cuvees">Ensemble des cuvées existantes dans le dossier</param>
        /// <returns>Produit à partir des informations de destination import</returns>
        private static Produit CreerProduitDepuisDestinationImport(DestinationImport destination, IEnumerable<VinAlc> familles, IEnumerable<Cuvee> cuvees)
        {
            Guid? famPdtId = null;
            VinAlc famille = null;
            string couleurId = null;
            // Family and colour are only set when a family code is given. The colour comes from
            // the family, not from the file's colour field.
            if (!string.IsNullOrEmpty(destination.FamilleProduit))
            {
                famille = familles.First(f => string.Equals(f.Code, destination.FamilleProduit, StringComparison.OrdinalIgnoreCase));
                if (famille != null)
                {
                    famPdtId = famille.Id;
                    couleurId = famille.CouleurId;
                }
            }

            Guid? cuveeId = null;
            if (!string.IsNullOrEmpty(destination.MarqueProduit))
            {
                // The brand code must exist among the cuvées. Brands that do not exist are cleared
                // beforehand by SupprimerCodeMarqueSiInexistantEnDossier.
                cuveeId = cuvees.First(c => string.Equals(c.Code, destination.MarqueProduit, StringComparison.OrdinalIgnoreCase)).Id;
            }

            var produit = new Produit
            {
                Id = Guid.NewGuid(),
                Code = destination.CodeProduit,
                Libelle = destination.NomProduit,
                TypeProduitId = destination.TypeProduit,
                FamPdtId = famPdtId,
                CuveeId = cuveeId,
                CouleurId = couleurId
            };

            return produit;
        }

        /// <summary>
        /// Renvoie les produits inconnus à la base de données avec un code vide, les codes de celles-ci sont remplacés par le code des produits ayant le
        /// même libellé
        /// </summary>
        /// <param name="destinationsImport">Destinations import</param>
        /// <param name="produitsDossier">Ensemble des produits actuellement existants dans le dossier</param>
        public static void RemplacerCodesProduitsInexistantesParProduitsAvecSonLibelle(IEnumerable<DestinationImport> destinationsImport, IEnumerable<Produit> produitsDossier)
        {
            // For a destination whose product code is unknown, the code of an existing product
            // with the same label (ignoring case) is used instead. When no label matches, the code
            // is left unchanged.
            var destinationsImportAvecProduitsInexistantesEnBDD = ObtenirDestinationsImportAvecProduitsInexistantesEnBDD(destinationsImport, produitsDossier);
            foreach (var destination in destinationsImportAvecProduitsInexistantesEnBDD)
            {
                var produitAutre = produitsDossier.FirstOrDefault(p => string.Equals(p.Libelle, destination.NomProduit, StringComparison.OrdinalIgnoreCase));
                if (produitAutre != null)
                {
                    destination.CodeProduit = produitAutre.Code;
                }
            }
        }

        /// <summary>
        /// Modifie les noms des parcelles issues de l'import si elles risquent de provoquer des erreurs d'unicité sur le libellé de parcelle
        /// </summary>
        /// <param name="parcellesExistantes">Parcelles existantes en base</param>
        /// <param name="parcellesInexistantes">Parcelles inexistantes en base issues de l'import</param>
        public static void FormaterLibelleParcellesPourEviterDoublon(List<Lanlavik.GC.Cuverie.Parametres.Parcelle> parcellesExistantes, IEnumerable<ParcelleImport> parcellesInexistantes)
        {
            // First pass: each import plot whose name equals an existing plot's label (ignoring
            // case) gets a numbered suffix. For example, an existing "Nord" and two imported
            // "Nord" become "Nord_1" and "Nord_2". Numbering restarts at 1 for each existing plot.
            foreach (var parcelleExistante in parcellesExistantes)
            {
                var numero = 1;
                foreach (var parcelleInexistante in parcellesInexistantes)
                {
                    if (string.Equals(parcelleInexistante.Nom, parcelleExistante.Libelle, StringComparison.OrdinalIgnoreCase))
                    {
                        parcelleInexistante.Nom = string.Format(CultureInfo.CurrentUICulture, "{0}_{1}", parcelleInexistante.Nom, numero);
                        numero++;
                    }
                }
            }
            // Second pass: an imported name shared with plots of a different code gets a suffix
            // equal to how many such plots share it. Plots with the same code and name are not
            // counted, so a repeated plot is not renamed.
            foreach (var parcelle in parcellesInexistantes)
            {
                // The count is recomputed on names already changed earlier in this loop, so the
                // result depends on the order of the plots.
                var isLibelleDejaExist = parcellesInexistantes.Count(p => !string.Equals(parcelle.Code, p.Code, StringComparison.OrdinalIgnoreCase) && string.Equals(parcelle.Nom, p.Nom, StringComparison.OrdinalIgnoreCase));
                if (isLibelleDejaExist > 0)
                {
                    parcelle.Nom = string.Format(CultureInfo.CurrentUICulture, "{0}_{1}", parcelle.Nom, isLibelleDejaExist);
                }
            }
        }

        /// <summary>
        /// Obtient le chemin d'un fichier d'import apports dans lequel se situe un bon d'apport parmis la sélection renvoyé par la popup
        /// </summary>
        /// <param name="cheminFichierImport">chemin fichier dans lequel se trouve le bon d'apport mis à besoin de traiter plus tard</param>
        /// <returns>Chemin fichier à créer</returns>
        public static string ObtenirCheminFichierTraiterPlusTard(string cheminFichierImport)
        {
            // Builds the next file name for slips deferred to later. A trailing "_n" counter is
            // incremented and written on two digits. For example "apports_03.txt" becomes
            // "apports_04.txt", and "apports.txt" (no numeric suffix) becomes "apports_01.txt".
            var nomFichierSansExtension = Path.GetFileNameWithoutExtension(cheminFichierImport);
            var decoupageNom = nomFichierSansExtension.Split('_');
            var numeroFichierImport = 0;
            string baseNomFichier;
            // Only the last underscore segment is treated as the counter, and only if it parses as
            // an integer. "lot_A" keeps its full name as the base and receives "_01".
            if (decoupageNom.Length > 1 && int.TryParse(decoupageNom.Last(), out numeroFichierImport))
            {
                baseNomFichier = string.Join("_", decoupageNom.Take(decoupageNom.Length - 1).ToArray());
            }
            else
            {
                baseNomFichier = nomFichierSansExtension;
            }

            // "D2" pads to at least two digits: 3 becomes "03", while 123 stays "123".
            var nouveauNomFichier = baseNomFichier + "_" + (numeroFichierImport + 1).ToString("D2");
            // The new name is substituted into the full path by text replacement of the name
            // without extension.
            return cheminFichierImport.Replace(nomFichierSansExtension, nouveauNomFichier);
        }

        /// <summary>
        /// Obtient les lignes d'import apports pour les codes d'apports donnés en paramètre.
        /// Les lignes sont renvoyés dans l'ordre d'apparition dans le fichier passé en paramètre.
        /// </summary>
        /// <param name="reader">Lecture du fichier d'import depuis lequel récupérer les lignes d'import</param>
        /// <param name="codesApportsATraiterPlusTard">Codes des apports à traiter plus tard</param>
        /// <returns>Liste des lignes du fichier d'import relatif aux apports à traiter plus tard</returns>
        public static List<string> ObtenirLignesApportsTraiterPlusTard(StreamReader reader, List<string> codesApportsATraiterPlusTard)
        {
            // The reader has already been consumed by validation, so the stream is rewound to read
            // the file from the start.
            reader.BaseStream.Position = 0;

            var lignesFichierImport = new List<string>();
            var estEnTrainDeTraiterCeBonApport = false;
            string lectureLigne;
            while ((lectureLigne = reader.ReadLine()) != null)
            {
                // Raw lines are kept unchanged, without trimming, so the deferred file can be
                // rewritten as-is.
                var splittageBalise = lectureLigne.Split(';');
                // Each "B" line opens a new slip block. The P, D and A lines that follow are kept
                // only while the current slip is one of the deferred codes.
                if (EstLigneBonApport(splittageBalise))
                {
                    var numeroApport = splittageBalise[1];
                    if (codesApportsATraiterPlusTard.Contains(numeroApport))
                    {
                        //le bon d'apport est à traiter plus tard
                        estEnTrainDeTraiterCeBonApport = true;
                    }
                    else
                    {
                        estEnTrainDeTraiterCeBonApport = false;
                    }
                }

                if (estEnTrainDeTraiterCeBonApport)
                {
                    lignesFichierImport.Add(lectureLigne);
                }
            }

            return lignesFichierImport;
        }

        /// <summary>
        /// A partir d'une liste des fichiers d'import apports, filtre selon les fichiers dont le nom correspond au format d'un fichier d'import apport
        /// </summary>
        /// <param name="cheminRepertoireImportApports">Chemin du fichier comprenant les fichiers d'import apports</param>
        /// <returns>Chemins de fichier(s) d'import apport</returns>
        public static IEnumerable<string> ObtenirCheminsFichiersImportEnOrdreChronologique(string cheminRepertoireImportApports)
        {
            return ObtenirCheminsFichiersImportEnOrdreChronologique(new DirectoryInfo(cheminRepertoireImportApports).GetFiles().Select(fi => fi.FullName));
        }

        /// <summary>
        /// A partir d'une liste des fichiers d'import apports, filtre selon les fichiers dont le nom correspond au format d'un fichier d'import apport
        /// </summary>
        /// <param name="fichiers">Liste des fichiers à filtrer pour obtenir les fichiers d'import apport uniquement</param>
        /// <returns>Chemins de fichier(s) d'import apport</returns>
        public static IEnumerable<string> ObtenirCheminsFichiersImportEnOrdreChronologique(IEnumerable<string> fichiers)
        {
            // Files whose name does not follow the import pattern are excluded before sorting, so
            // the sort key always has a value.
            return fichiers.Where(fichier => EstFichierImportApports(fichier)).OrderBy(fichier => ObtenirDateFichierImportApports(fichier));
        }

        /// <summary>
        /// Indique si le nom de fichier correspond au fichier d'import apports
        /// </summary>
        /// <param name="cheminFichier">Chemin du fichier</param>
        /// <returns>Indique si le fichier est un fichier d'import des apports</returns>
        private static bool EstFichierImportApports(string cheminFichier)
        {
            // An import file name must have three parts separated by '-', and the first part must
            // be 12 characters long. It must also carry the TXT extension (case-insensitive), and
            // its first part must parse as a date.
            var decoupageNomFichier = Path.GetFileNameWithoutExtension(cheminFichier).Split('-');
            if (string.Equals(Path.GetExtension(cheminFichier), CommonCst.ExtensionFichier.FichierTXT, StringComparison.OrdinalIgnoreCase) && decoupageNomFichier.Length == 3 && decoupageNomFichier[0].Length == 12)
            {
                return ObtenirDateFichierImportApports(cheminFichier).HasValue;
            }

            return false;
        }

        /// <summary>
        /// Obtient la date du fichier d'import apport
        /// </summary>
        /// <param name="cheminFichier">Chemin du fichier</param>
        /// <returns>Date du fichier d'import apport(s) passé en paramètre</returns>
        private static DateTime? ObtenirDateFichierImportApports(string cheminFichier)
        {
            var nomFichierSansExtension = Path.GetFileNameWithoutExtension(cheminFichier);
            var premierePartieDecoupageNomFichier = nomFichierSansExtension.Split('-').First();
            // The first part of the name is read as day, month, year, hour and minute. For example
            // "150920231430" gives 15/09/2023 14:30. This date is used to sort files oldest first.
            if (DateTime.TryParseExact(premierePartieDecoupageNomFichier, "ddMMyyyyHHmm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var dateExtraite))
            {
                return dateExtraite;
            }

            return null;
        }

        /// <summary>
        /// Obtient le chemin d'un fichier d'import apports destiné à afficher les imports échoués
        /// </summary>
        /// <param name="cheminFichierImport">Chemin du fichier des apports importés</param>
        /// <returns>Chemin d'un fichier d'import apports pour les erreurs</returns>
        public static string ObtenirCheminFichierRapportImport(string cheminFichierImport)
        {
            var nomFichierChemin = Path.GetFileNameWithoutExtension(cheminFichierImport) + CommonCst.ExtensionFichier.FichierERR;
            return Path.Combine(Path.GetDirectoryName(cheminFichierImport), nomFichierChemin);
        }

        /// <summary>
        /// Obtient le chemin d'un fichier de recodification d'un fichier d'import des apports
        /// </summary>
        /// <param name="cheminFichierImport">Chemin du fichier des apports importés</param>
        /// <returns>Chemin d'un fichier pour les recodifications relatif au fichier</returns>
        public static string ObtenirCheminFichierRecodifications(string cheminFichierImport)
        {
            // The recodification report sits beside the error report, with the same name and a
            // ".recodif" extension.
            return Path.ChangeExtension(ObtenirCheminFichierRapportImport(cheminFichierImport), ".recodif");
        }

        /// <summary>
        /// Vérifie que le bon d'apport importé correspond à un bon contenant (contenant inconnu, ou contenants du BA pas sur la même entreprise)
        /// </summary>
        /// <param name="bonsApport">Bons d'apport issus de l'import apports</param>
        /// <param name="contenants">Liste des contenants issues de la base de donnée et remplie à partir des codes contenants des destinations des bons d'apport</param>
        /// <param name="famillesProduits">Liste des Familles actuellement existantes dans le dossier</param>
        /// <param name="criteresMesure">Liste des critères de mesures existants dans la base de données</param>
        /// <returns>Retourne les erreurs détéctées dans le contrôle du stockage pour les entités</returns>
        public static List<string> ControlerBonsApportImport(IEnumerable<BonApportImport> bonsApport, IEnumerable<ContenantListe> contenants, IEnumerable<VinAlc> famillesProduits, IEnumerable<CritereMesure> criteresMesure)
        {
            // The same-company check runs only when every tank code was found. Its lookups use
            // First, so it relies on each destination having a matching tank. Product-family and
            // analysis-criterion errors are added in every case.
            var errorsControlStock = VerifierExistenteContenantsDestination(bonsApport, contenants);
            if (errorsControlStock.Count == 0)
            {
                // This call also sets EntrepriseId on each slip that has a single company, so it
                // must run before any step that reads EntrepriseId.
                errorsControlStock = VerifierMemeEntreprisePourTousContenants(bonsApport, contenants);
            }

            errorsControlStock.AddRange(ControlerExistenceFamillesProduitDestination(bonsApport, famillesProduits));
            errorsControlStock.AddRange(ControlerExistenceCriteresAnalytiques(bonsApport.SelectMany(b => b.CriteresAnalytiques), criteresMesure));

            return errorsControlStock;
        }

        /// <summary>
        /// Vérifie qu'un contenant à chaque destination est bien trouvé a partir du code donné dans les destinations de l'import apport
        /// </summary>
        /// <param name="bonsApport">Bons d'apport issues de l'import</param>
        /// <param name="contenants">Liste des contenants au complet issues de la base de donnéeds </param>
        /// <returns>Restituts contenants inexistants</returns>
        private static List<string> VerifierExistenteContenantsDestination(IEnumerable<BonApportImport> bonsApport, IEnumerable<ContenantListe> contenants)
        {
            // Every destination's tank code must match a tank in the list, with an ordinal
            // (case-sensitive) comparison. This check runs before the company check because that
            // check looks tanks up with First and needs every code to resolve.
            var errors = new List<string>();
            foreach (var destination in bonsApport.SelectMany(b => b.Destinations))
            {
                var contenantImport = contenants.FirstOrDefault(c => string.Equals(c.Code, destination.CodeContenant, StringComparison.Ordinal));
                if (contenantImport == null)
                {
                    errors.Add(ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.ContenantInexistant, destination.CodeContenant));
                }
            }

            return errors;
        }

        /// <summary>
        /// Vérifie que tous les contenants cibles d'un bon d'apport appartiennent à la même entreprise
        /// Lorsqu'un bon d'apport contient les destinations correspondant à des contenants associés à plusieurs entreprises, l'import est échoué
        /// Si on rencontre une erreur d'appartenance d'un bon d'apport à plusieurs entreprise, l'entreprise à l'apport n'est pas déterminée :
        /// renvoie les erreurs qui seront alors ajoutées aux erreurs globales lors de l'import et retourne des listes de messages vides
        /// </summary>
        /// <param name="bonsApport">Bons d'apport issus de l'import</param>
        /// <param name="contenants">Liste des contenants au complet issues de la base de donnéeds </param>
        /// <returns>Restituts des erreurs de contenants déterminées</returns>
        private static List<string> VerifierMemeEntreprisePourTousContenants(IEnumerable<BonApportImport> bonsApport, IEnumerable<ContenantListe> contenants)
        {
            var erreurs = new List<string>();
            foreach (var bonApport in bonsApport)
            {
                // Collects the distinct companies owning the tanks this slip fills. Exactly one
                // company is required; the slip's company is then that one.
                var entreprisesIds = bonApport.Destinations
                    .Select(d => contenants.First(c => c.Code == d.CodeContenant).EntrepriseId)
                    .Distinct().ToList();
                if (entreprisesIds.Count > 1)
                {
                    // The message names one tank from each of the first two companies found, plus
                    // the slip number, so the user can see which tanks conflict.
                    var messageErreur = ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.ContenantsApportAssociesPlusieursEntreprises,
                        contenants.First(c => c.EntrepriseId == entreprisesIds[0]).Code, contenants.First(c => c.EntrepriseId == entreprisesIds[1]).Code, bonApport.NumeroBL);
                    erreurs.Add(messageErreur);
                }
                else
                {
                    // Reached only when the slip maps to a single company. EntrepriseId is set
                    // here and read later when building the intervention and the analysis.
                    bonApport.EntrepriseId = entreprisesIds.First();
                }
            }

            return erreurs;
        }

        /// <summary>
        /// Vérifie que les familles produits existent bien en base de données
        /// </summary>
        /// <param name="bonsApport">Bons d'apport issus de l'importE</param>
        /// <param name="famillesProduits">Ensemble des familles produits existantes en base de données</param>
        private static IEnumerable<string> ControlerExistenceFamillesProduitDestination(IEnumerable<BonApportImport> bonsApport, IEnumerable<VinAlc> famillesProduits)
        {
            var erreurs = new List<string>();
            foreach (var destination in bonsApport.SelectMany(b => b.Destinations.Where(d => !string.IsNullOrEmpty(d.FamilleProduit))))
            {
                var familleProduit = famillesProduits.FirstOrDefault(f => string.Equals(f.Code, destination.FamilleProduit, StringComparison.Ordinal));
                if (familleProduit == null)
                {
                    erreurs.Add(ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.FamilleProduitInexistant, destination.FamilleProduit));
                }
            }

            return erreurs;
        }

        /// <summary>
        /// Vérifie que les critères analytiques existent bien en base
        /// </summary>
        /// <param name="criteresImport">Critères analytiques importés</param>
        /// <param name="criteresMesure">Ensemble des critères de mesures existants dans le dossier</param>
        /// <returns>Message d'erreur spécifiant le code critère inconnu</returns>
        private static IEnumerable<string> ControlerExistenceCriteresAnalytiques(IEnumerable<CritereAnalytiqueImport> criteresImport, IEnumerable<CritereMesure> criteresMesure)
        {
            return criteresImport.Where(critereImport => !criteresMesure.Any(critereMesure => string.Equals(critereMesure.Code, critereImport.Code, StringComparison.OrdinalIgnoreCase)))
            .Select(critereImport => ApplicationResources.Instance.GetString(BusinessErrorResCuverie.ImportApports.CritereMesureInexistant, critereImport.Code));
        }

        /// <summary>
        /// Supprime le code marque associé à la destination import si le code marque n'existe pas en base de données
        /// </summary>
        /// <param name="destinationsImport">Destinations imports</param>
        /// <param name="cuvees">Cuvées existantes actuellement en base de données</param>
        public static void SupprimerCodeMarqueSiInexistantEnDossier(IEnumerable<DestinationImport> destinationsImport, IEnumerable<Cuvee> cuvees)
        {
            foreach (var destination in destinationsImport.Where(d => !string.IsNullOrEmpty(d.MarqueProduit)))
            {
                // An unknown brand is blanked rather than reported as an error, so the product is
                // created without a cuvée.
                if (cuvees.FirstOrDefault(c => string.Equals(c.Code, destination.MarqueProduit, StringComparison.OrdinalIgnoreCase)) == null)
                {
                    destination.MarqueProduit = string.Empty;
                }
            }
        }
        #endregion [ Création entités d'import à partir des lignes saisies ]

        #region [ Import bons d'apports en mode cuverie ]
        /// <summary>
        /// Créé les synchroCuveElement à partir des import d'apports pour la synchronisation des fichiers avec la base des données
        /// </summary>
        /// <param name="bonsApportImport">Liste des apports issues de l'import</param>
        /// <returns>Liste des synchroCuveElements pouvant être synchronisés avec la base de donnée</returns>
        public static List<SynchroCuveElement> CreerSynchroCuveElementsDepuisBonsApportImport(IEnumerable<BonApportImport> bonsApportImport)
        {
            var synchroCuveElements = new List<SynchroCuveElement>();
            foreach (var apportImport in bonsApportImport)
            {
                var synchroCuveElement = new SynchroCuveElement
                {
                    ActionSynchro = ActionSynchroEnum.Creation,
                    EntreSortie = EntreeSortieEnum.Entree,
                    ImportApport = apportImport,
                    SocieteId = apportImport.EntrepriseId,
                    TypeMouvement = TypeMouvementEnum.Apport,
                };
                synchroCuveElement.ContenantsDetails.AddRange(CreerContenantDetailsDepuisDestinationsImport(apportImport.Destinations));

                synchroCuveElements.Add(synchroCuveElement);
            }

            return synchroCuveElements;
        }

        /// <summary>
        /// Créée des éléments de synchronisation des stocks par contenants relatifs aux destinations d'apports
        /// </summary>
        /// <param name="destinations">Destinations d'apport</param>
        /// <returns>Éléménts de synchronisation par contenant relatifs aux destinations d'apport</returns>
        private static IEnumerable<MvtStockDetailContenant> CreerContenantDetailsDepuisDestinationsImport(List<DestinationImport> destinations)
        {
            return destinations.Select(d => new MvtStockDetailContenant
            {
                ContenantId = d.ContenantId,
                MillesimeId = d.MillesimeId,
                ProduitId = d.ProduitId,
                Volume = d.Quantite,
                MvtStockDetailId = d.IntervDetailId
            });
        }

        /// <summary>
        /// Obtient la description de l'apport pour la fenêtre de synchronisation de l'apport : donne le numéro de l'apport, sa date et le fournisseur concerné
        /// </summary>
        /// <param name="importApport">Apport d'import</param>
        /// <returns>Description de l'apport pour la première partie supérieur de la fenêtre de synchro des apports</returns>
        public static string ObtenirDescriptionTexteApportFenetreSynchro(BonApportImport importApport)
        {
            return ApplicationResources.Instance.GetString("Cuverie.Interventions.ImportApports.DescriptionTexteApport", importApport.NumeroBL, importApport.Date.ToShortDateString(), importApport.DescriptionFournisseur);
        }

        /// <summary>
        /// Obtient la sous description de l'apport pour la fenêtre de synchronisation de l'apport : donne le numéro le cépage et le poids de l'apport
        /// </summary>
        /// <param name="importApport">Apport d'import</param>
        /// <returns>Sous description de l'apport pour la première partie supérieur de la fenêtre de synchro des apports</returns>
        public static string ObtenirSousDescriptionTexteApportFenetreSynchro(BonApportImport importApport)
        {
            return ApplicationResources.Instance.GetString("Cuverie.Interventions.ImportApports.SousDescriptionTexteApport", importApport.Cepage.Libelle, importApport.PoidsNet);
        }

        /// <summary>
        /// Obtient l'entête à afficher pour la partie supérieure de la zone détail de la fenêtre synchro apports
        /// </summary>
        /// <param name="importApports">Liste des apports d'imports</param>
        /// <returns>Chaîne de caractère représentant l'entête</returns>
        public static string ObtenirEntetePartieDetailFenetreSynchro(BonApportImport importApports)
        {
            return ApplicationResources.Instance.GetString("Cuverie.Interventions.ImportApports.EntetePartieDetailApport", importApports.NumeroBL, importApports.Date.ToShortDateString());
        }

        /// <summary>
        /// Contrôle les éléments de synchro avant l'envoi dans Connect
        /// </summary>
        /// <param name="elementsSynchroOrdonnesChronologiquement">Éléments de synchro ordonnés par ordre chronologique</param>
        /// <returns>Erreurs constat é suite aux contrôles</returns>
        public static BusinessResult ControlerElementsSynchroPourImportApports(List<SynchroCuveElement> elementsSynchroOrdonnesChronologiquement)
        {
            var bRes = new BusinessResult();
            // The elements are expected in chronological order. A slip set aside
            // ("Mettre_De_Cote") is only a problem if a slip created after it fills one of the
            // same tanks.
            var apportsAReportes = elementsSynchroOrdonnesChronologiquement.Where(e => e.ActionSynchro == ActionSynchroEnum.Mettre_De_Cote);
            foreach (var apport in apportsAReportes)
            {
                var apportTraiterPlusTard = apport.ImportApport;
                var indexApportATraiterPlusTard = elementsSynchroOrdonnesChronologiquement.IndexOf(apport);
                // Only later elements that are actually being created are checked. Earlier ones
                // and other set-aside ones are ignored.
                var apportsApres = elementsSynchroOrdonnesChronologiquement.Skip(indexApportATraiterPlusTard + 1).Where(element => element.ActionSynchro == ActionSynchroEnum.Creation);

                //je controle le stock quand l'un des apports posté après un apport à traiter plus tard, va stocker dans les cuves l'un des produits de l'apport mis de coté
                foreach (var apportsApre in apportsApres)
                {
                    // A conflict is any shared ContenantId between the later slip's detail lines
                    // and the set-aside slip's destinations. One error is added for each
                    // conflicting later slip.
                    if (apportsApre.ContenantsDetails.Any(d => apportTraiterPlusTard.Destinations.Any(destination => destination.ContenantId == d.ContenantId)))
                    {
                        bRes.AddError(
                            BusinessErrorKindsCuverie.SynchronisationApports.ImpossibleTraiterApportPlusTard,
                            BusinessErrorResCuverie.ImportApports.ImpossibleTraiterApportPlusTard,
                            apportTraiterPlusTard.NumeroBL,
                            apportsApre.ImportApport.NumeroBL);
                    }
                }
            }
            
            return bRes;
        }

        /// <summary>
        /// Obtient un objet import apport complet avec les infos de l'apport et celle de l'élément de synchronisation
        /// Fais la repercussion des changements faits manuellement dans la fenêtre de synchro jusqu'à l'objet import apport
        /// </summary>
        /// <param name="element">Element de synchro</param>
        /// <returns>Apport d'import complet</returns>
        public static BonApportImport ObtenirBonApportImportCompleteAvecInfosElementSynchro(SynchroCuveElement element)
        {
            // The order matters. Destinations whose detail line was removed are dropped first.
            // Then destinations are added for new detail lines. Only then are values copied back,
            // so every remaining destination has a matching detail line by IntervDetailId.
            SupprimerDestinationCorrespondantesALignesDetailSupprimees(element);
            AjouterDestinationsCorrespondantesALignesDetailAjoutees(element);
            RepercuterModificationsLignesDetailSurDestinationsImport(element);

            return element.ImportApport;
        }

        /// <summary>
        /// Supprime les destinations de l'import apport dont les détails de contenants correspondants ne sont plus présent dans les éléments de synchro
        /// </summary>
        /// <param name="element">Élément de synchronisation</param>
        private static void SupprimerDestinationCorrespondantesALignesDetailSupprimees(SynchroCuveElement element)
        {
            // ToList takes a snapshot, so removing from Destinations does not change the sequence
            // being enumerated.
            foreach (var destination in element.ImportApport.Destinations.Where(destination => !element.ContenantsDetails.Any(mouvement => mouvement.MvtStockDetailId == destination.IntervDetailId)).ToList())
            {
                element.ImportApport.Destinations.Remove(destination);
            }
        }

        /// <summary>
        /// Ajoute les détails correspondants aux contenants détails associées aux éléments de synchronisation qui n'ont pas d'info dans l'import apport
        /// à un apport d'import
        /// </summary>
        /// <param name="element">Élément de synchronisation</param>
        private static void AjouterDestinationsCorrespondantesALignesDetailAjoutees(SynchroCuveElement element)
        {
            // A new detail line is one with a volume but no destination sharing its id. Lines
            // without a volume are skipped, because Quantite is read from Volume.Value when
            // destinations are created.
            var mouvementContenantsAjoutees = element.ContenantsDetails.Where(mouvement => mouvement.Volume.HasValue).Where(mouvement => !element.ImportApport.Destinations.Any(destination => destination.IntervDetailId == mouvement.MvtStockDetailId)).ToList();
            // New lines get fresh ids before the destinations are built, so each new destination
            // and its detail line share the same IntervDetailId and MvtStockDetailId.
            mouvementContenantsAjoutees.ForEach(m => m.MvtStockDetailId = Guid.NewGuid());

            var destinations = CreerDestinationsDepuisMouvements(mouvementContenantsAjoutees);

            element.ImportApport.Destinations.AddRange(destinations);
        }

        /// <summary>
        /// Créée des destinations d'apport import depuis des éléments de synchro des contenants : la correspondance pour créer une destination
        ///   depuis un élément de synchro mouvement contenant est le suivant (signifie nom de la propriété pour chaque objet)
        /// destination.ContenantId = mouvement.ContenantId
        /// destination.MillesimeId = mouvement.MillesimeId
        /// destination.IntervDetailId = mouvement.MvtStockDetailId
        /// destination.ProduitId = mouvement.ProduitId
        /// destination.Quantite = mouvement.Volume
        /// destination.ModeleBarriqueId = mouvement.ModeleBarriqueId
        /// </summary>
        /// <param name="mouvements">Éléments de synchro des mouvements concernant les contenants pour l'apport</param>
        /// <returns>Destinations Apport Import</returns>
        private static IEnumerable<DestinationImport> CreerDestinationsDepuisMouvements(IEnumerable<MvtStockDetailContenant> mouvements)
        {
            return mouvements.Select(mouvement => new DestinationImport
            {
                ContenantId = mouvement.ContenantId,
                MillesimeId = mouvement.MillesimeId,
                IntervDetailId = mouvement.MvtStockDetailId,
                ProduitId = mouvement.ProduitId,
                Quantite = mouvement.Volume.Value,
                ModeleBarriqueId = mouvement.ModeleBarriqueId
            });
        }

        /// <summary>
        /// Répercute les valeurs des lignes détails de la fenêtre de synchro sur les destinations import correspondantes : la correspondance pour
        /// répercuter une ligne du détail sur une destination import est le suivant (signifie nom de la propriété pour chaque objet)
        /// destination.Quantite = mouvement.Volume
        /// destination.ProduitId = mouvement.ProduitId
        /// destination.MillesimeId = mouvement.MillesimeId
        /// destination.ContenantId = mouvement.ContenantId
        /// destination.ModeleBarriqueId = mouvement.ModeleBarriqueId
        /// </summary>
        /// <param name="element">Élément synchro relatif à l'apport d'import</param>
        private static void RepercuterModificationsLignesDetailSurDestinationsImport(SynchroCuveElement element)
        {
            foreach (var destination in element.ImportApport.Destinations)
            {
                // Each destination is matched to its detail line through IntervDetailId equal to
                // MvtStockDetailId. The two previous steps keep that match one-to-one.
                var mouvement = element.ContenantsDetails.Find(d => d.MvtStockDetailId == destination.IntervDetailId);
                destination.Quantite = mouvement.Volume.Value;
                destination.ProduitId = mouvement.ProduitId;
                destination.MillesimeId = mouvement.MillesimeId;
                destination.ContenantId = mouvement.ContenantId;
                destination.ModeleBarriqueId = mouvement.ModeleBarriqueId;
            }
        }
        #endregion

        #region [ Spécial intervention apport depuis import ]

        /// <summary>
        /// Créée une intervention d'apport pour l'import des apports, depuis l'entité import d'apport, e utilisant un container de contexte
        /// </summary>
        /// <param name="apportImport">Apport d'import</param>
        /// <param name="dictionnaireCepages">Dictionnaire permettant de renseigner l'id du cépage depuis le code</param>
        /// <param name="dictionnaireEncepagements">Dictionnaire permettant de renseigner l'id de l'encepagement depuis le code de la parcelle associé</param>
        /// <param name="dictionnaireTypesVendange">Dictionnaire permettant de renseigner l'id du type vendange depuis son libelle</param>
        /// <param name="dictionnaireUnites">Dictionnaire permettant de renseigner l'id de l'unite depuis un code donné</param>
        /// <returns>Entité intervention apport correspondant à l'apport d'import</returns>
        public static Intervention CreerInterventionApportDepuisApportImport(BonApportImport apportImport, Dictionary<string, Guid> dictionnaireCepages, Dictionary<string, Encepagement> dictionnaireEncepagements, Dictionary<string, Guid> dictionnaireTypesVendange, Dictionary<string, Guid> dictionnaireUnites)
        {
            var apport = CreerApportDepuisApportImport(apportImport, dictionnaireCepages, dictionnaireEncepagements, dictionnaireTypesVendange, dictionnaireUnites);

            var intervention = new Intervention
            {
                Apport = apport,
                Dt = apportImport.Date.Date,
                EntrepriseId = apportImport.EntrepriseId,
                Heure = HeureHelper.ConvertirHeureEnDateTime(apportImport.Date.TimeOfDay),
                Id = Guid.NewGuid(),
                Observations = string.IsNullOrEmpty(apportImport.Observations) ? null : apportImport.Observations,
                TypeMvtId = CuverieCst.TypeMvt.Apport
            };

            // Each distinct site of the target tanks is linked once. Destinations without a site
            // are skipped.
            intervention.Lieux.AddRange(apportImport.Destinations.Where(d => d.LieuId.HasValue).Select(d => d.LieuId.Value).Distinct());

            return intervention;
        }

        /// <summary>
        /// Créée une Apport à partir d'un apport import, O.U.I utilisation d'une liste des cépages et d'encepagements pour initialisée l'apport en fonction d'informations trouvées depuis celles récupérées
        /// </summary>
        /// <param name="apportImport">Apport d'import</param>
        /// <param name="dictionnaireCepages">Dictionnaire permettant de récupérer l'id d'un cépage à partir de son code</param>
        /// <param name="dictionnaireEncepagements">Dictionnaire permettant de récupérer l'id d'un encepagement à partartir du code de la parcelle associée</param>
        /// <param name="dictionnaireTypesVendange">Dictionnaire permettant de récupérer l'id de type vendange à partir de son libellé</param>
        /// <param name="dictionnaireUnites">Dictionnaire permettant de récupérer l'id d'unité depuis un code donné</param>
        /// <returns>Entité apport correspondant à l'apport d'import</returns>
        private static Lanlavik.GC.Cuverie.Interventions.Apport CreerApportDepuisApportImport(BonApportImport apportImport, Dictionary<string, Guid> dictionnaireCepages, Dictionary<string, Encepagement> dictionnaireEncepagements, Dictionary<string, Guid> dictionnaireTypesVendange, Dictionary<string, Guid> dictionnaireUnites)
        {
            var apport = new Apport
            {
                ApporteurId = apportImport.FournisseurId,
                CepageId = dictionnaireCepages[apportImport.Cepage.Code],
                Commune = string.IsNullOrEmpty(apportImport.NomCommune) ? null : apportImport.NomCommune,
                Id = apportImport.Id,
                Immatriculation = string.IsNullOrEmpty(apportImport.Immatriculation) ? null : apportImport.Immatriculation,
                NrInterprofession = apportImport.NumeroInterprofessionnel,
                Numero = apportImport.NumeroBL,
                PoidsNet = apportImport.PoidsNet,
                QualiteAlcId = string.IsNullOrEmpty(apportImport.Destination) ? null : apportImport.Destination,
            };

            apport.Destinations.AddRange(CreerDestinationsDepuisDestinationsImport(apportImport));

            apport.LotsVendanges.AddRange(CreerLotsVendangesDepuisBonApportImport(apportImport, dictionnaireCepages, dictionnaireEncepagements, dictionnaireTypesVendange, dictionnaireUnites));

            return apport;
        }

        /// <summary>
        /// Créée des détails mouvement destination apport à partir des données d'un apport d'import
        /// </summary>
        /// <param name="apportImport">Apport d'import</param>
        /// <returns>Entité destination de l'apport d'import</returns>
        private static IEnumerable<MvtDetail> CreerDestinationsDepuisDestinationsImport(BonApportImport apportImport)
        {
            return apportImport.Destinations.Select(d => new MvtDetail
            {
                ContenuAvantMvtId = d.ContenuId.Value,
                DetailRemplissage = new MvtDetailRemplissage(),
                Ecart = new Ecart(),
                Id = d.IntervDetailId.IsNullOrEmpty() ? Guid.NewGuid() : d.IntervDetailId,
                Quantite = d.Quantite,
                TypeMvtDetail = TypeMvtDetailEnum.Conservation,
                DestinationApport = d.DestineA
            });
        }

        /// <summary>
        /// Créée des entités LotVendange relatives à l'apport d'import
        /// </summary>
        /// <param name="apportImport">Apport d'import</param>
        /// <param name="dictionnaireCepages">Dictionnaire permettant de récupérer l'id d'un cépage à partir de son code</param>
        /// <param name="dictionnaireEncepagements">Dictionnaire permettant de récupérer l'id d'un encepagement à partartir du code de la parcelle associée</param>
        /// <param name="dictionnaireTypesVendange">Dictionnaire permettant de récupérer l'id de type vendange à partir de son libellé</param>
        /// <param name="dictionnaireUnites">Dictionnaire permettant de récupérer l'id d'unité depuis un code donné</param>
        /// <returns>Entité lot vendange relatif à l'apport</returns>
        private static IEnumerable<LotVendange> CreerLotsVendangesDepuisBonApportImport(BonApportImport apportImport, Dictionary<string, Guid> dictionnaireCepages, Dictionary<string, Encepagement> dictionnaireEncepagements, Dictionary<string, Guid> dictionnaireTypesVendange, Dictionary<string, Guid> dictionnaireUnites)
        {
            return apportImport.Parcelles.Select(p => new LotVendange
            {
                CepageId = dictionnaireCepages[p.Cepage.Code],
                ContenuId = Guid.NewGuid(),
                Dt = apportImport.Date,
                EncepagementId = dictionnaireEncepagements[p.Code].Id,
                FamPdtId = dictionnaireEncepagements[p.Code].FamPdtId,
                Id = Guid.NewGuid(),
                Lot = p.Lot,
                MvtId = apportImport.Id,
                Quantite = p.Quantite,
                TypeVendangeId = string.IsNullOrEmpty(p.TypeVendange) ? null : (Guid?)dictionnaireTypesVendange[p.TypeVendange],
                UniteId = dictionnaireUnites[p.Unite]
            });
        }

        /// <summary>
        /// Créée des données annexes intervention à partir de l'apport d'import
        /// </summary>
        /// <param name="apportImport">Apport d'import</param>
        /// <returns>Infos intervention détail ajoutées aux données annexes de l'intervention</returns>
        public static DonneesAnnexesIntervention CreerDonneesAnnexesInterventionDepuisApportImport(BonApportImport apportImport)
        {
            var donneesAnnexes = new DonneesAnnexesIntervention();
            foreach (var destination in apportImport.Destinations)
            {
                var infosIntervDetail = new InfosIntervDetail
                {
                    InfoIntervDetail = IntervDetailIdEnum.DestinationApport,
                    IntervDetailId = destination.IntervDetailId,
                    MillesimeId = destination.MillesimeId,
                    ProduitId = destination.ProduitId.Value,
                    ModeleBarriqueId = destination.ModeleBarriqueId
                };
                // Keyed by IntervDetailId, so two destinations sharing an id would make Add throw.
                donneesAnnexes.DictionnaireInfosIntervention.Add(infosIntervDetail.IntervDetailId, infosIntervDetail);
            }

            return donneesAnnexes;
        }

        /// <summary>
        /// Créée un cépage à partir de l'import des cépages
        /// </summary>
        /// <param name="cepageImport">Cépage lu depuis l'import</param>
        /// <returns>Cépage à partir de l'import</returns>
        public static Cepage CreerCepageDepuisCepageImport(CepageImport cepageImport)
        {
            var cepage = new Cepage();
            // Defaults are applied by the rules class before the imported code, label and grape
            // type overwrite them.
            CepageRules.Initialiser(cepage);
            cepage.Code = cepageImport.Code;
            cepage.Libelle = cepageImport.Libelle;
            cepage.TypeRaisinId = cepageImport.TypeRaisin;
            return cepage;
        }

        /// <summary>
        /// Remplace les codes cépages inconnus à la BDD par le cépage dossier ayant le même libellé
        /// </summary>
        /// <param name="apports">Apports issus de l'import</param>
        /// <param name="cepagesDossier">Cépages actuellement existants en base de données</param>
        public static void RemplacerCodesCepagesInexistantesParCepagesAvecSonLibelle(IEnumerable<BonApportImport> apports, List<Cepage> cepagesDossier)
        {
            // An unknown grape variety takes the code of an existing variety with the same label.
            // Slips and plots using that code are updated too, and then the shared CepageImport
            // object is updated.
            var cepageImportAvecCepagesInexistantesEnBDD = ObtenirCepagesInexistantesEnBDD(apports, cepagesDossier);
            foreach (var cepage in cepageImportAvecCepagesInexistantesEnBDD)
            {
                var cepageAutre = cepagesDossier.FirstOrDefault(c => string.Equals(c.Libelle, cepage.Libelle, StringComparison.OrdinalIgnoreCase));
                if (cepageAutre != null)
                {
                    var codeInexistant = cepage.Code;
                    foreach (var bonApport in apports)
                    {
                        if (bonApport.Cepage.Code == codeInexistant)
                        {
                            bonApport.Cepage.Code = cepageAutre.Code;
                        }
                    }

                    foreach (var apport in apports.Select(a => a.Parcelles))
                    {
                        foreach (var parcelle in apport)
                        {
                            // This comparison is ordinal, while the unknown-variety search ignores
                            // case. A plot variety differing only in case keeps its code.
                            if (parcelle.Cepage.Code == codeInexistant)
                            {
                                parcelle.Cepage.Code = cepageAutre.Code;
                            }
                        }
                    }
                    cepage.Code = cepageAutre.Code;
                }
            }
        }

        /// <summary>
        /// Obtient les cépages utilisés dans un import d'apport inexistants en base de données
        /// </summary>
        /// <param name="apports">Apports issus de l'import</param>
        /// <param name="cepagesDossier">Cépages actuellement existants en base de données</param>
        /// <returns>Cépages issus de l'import non existants en BDD</returns>
        public static IEnumerable<CepageImport> ObtenirCepagesInexistantesEnBDD(IEnumerable<BonApportImport> apports, List<Cepage> cepagesDossier)
        {
            return ObtenirTousCepages(apports).Where(cepage => !cepagesDossier.Any(c => string.Equals(c.Code, cepage.Code, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Obtient tout les cépages utilisé lors de l'import
        /// </summary>
        /// <param name="apports">Apport d'import</param>
        /// <returns>Liste des cépages présent dans les imports d'apports</returns>
        public static List<CepageImport> ObtenirTousCepages(IEnumerable<BonApportImport> apports)
        {
            var cepagesExistants = new List<CepageImport>();
            // The slip varieties come first, then the plot varieties. The first object seen for a
            // code is kept, and duplicates are compared ignoring case.
            foreach (var cepage in apports.Select(apport => apport.Cepage))
            {
                if (!cepagesExistants.Any(c => string.Equals(c.Code, cepage.Code, StringComparison.OrdinalIgnoreCase)))
                {
                    cepagesExistants.Add(cepage);
                }
            }

            foreach (var cepage in apports.SelectMany(a => a.Parcelles.Select(p => p.Cepage)))
            {
                if (!cepagesExistants.Any(c => string.Equals(c.Code, cepage.Code, StringComparison.OrdinalIgnoreCase)))
                {
                    cepagesExistants.Add(cepage);
                }
            }

            return cepagesExistants;
        }

        /// <summary>
        /// Créée une parcelle depuis l'import des parcelles
        /// </summary>
        /// <param name="parcelleImport">Parcelle lu dans l'import</param>
        /// <param name="dictionnaireCepages">Dictionnaire permettant de récupérer l'id depuis le code du cépage</param>
        /// <returns>Parcelle générée depuis la parcelle d'import</returns>
        public static Lanlavik.GC.Cuverie.Parametres.Parcelle CreerParcelleDepuisParcelleImport(ParcelleImport parcelleImport, Dictionary<string, Guid> dictionnaireCepages)
        {
            var parcelle = new Lanlavik.GC.Cuverie.Parametres.Parcelle
            {
                ApporteurId = parcelleImport.FournisseurId,
                Code = parcelleImport.Code,
                Id = Guid.NewGuid(),
                Libelle = parcelleImport.Nom
            };

            parcelle.Encepagements.Add(new Encepagement
            {
                CepageId = dictionnaireCepages[parcelleImport.Cepage.Code],
                DtPlantation = parcelleImport.DatePlantation,
                Id = Guid.NewGuid(),
                ParcelleId = parcelle.Id,
                Surface = (double?)parcelleImport.Surface
            });
            return parcelle;
        }

        /// <summary>
        /// Créée une analyse depuis l'import des parcelles
        /// </summary>
        /// <param name="apportImport">Apport</param>
        /// <param name="contenuMvtId">Id du contenu du mouvement auquel rattacher les mesures</param>
        /// <returns>Analyse à partir d'un détail apport</returns>
        public static Analyse CreerAnalyseDepuisApportImport(BonApportImport apportImport, Guid contenuMvtId)
        {
            var analyse = new Analyse();
            AnalyseRules.Initialiser(analyse);
            analyse.DtEchantillon = apportImport.Date.Date;
            analyse.EntrepriseId = apportImport.EntrepriseId;
            // The analysis is linked to the slip through the slip's id, which is also the id of
            // the created Apport.
            analyse.RemplissageId = apportImport.Id;

            var groupeMesures = new GroupeMesures();
            GroupeMesuresRules.Initialiser(groupeMesures);

            groupeMesures.ContenuId = contenuMvtId;
            groupeMesures.AnalyseId = analyse.Id;
            groupeMesures.Dt = apportImport.Date.Date;
            // The time is passed as total minutes of the slip time: 14:35 gives 875.
            groupeMesures.Heure = HeureHelper.ConvertirMinutesEnDateTime(apportImport.Date.TimeOfDay.TotalMinutes);
            analyse.GroupesMesures.Add(groupeMesures);
            
            foreach (var critereAnalytiqueImport in apportImport.CriteresAnalytiques)
            {
                var mesure = new Mesure();
                MesureRules.Initialiser(mesure);
                // The criterion Id was filled by CompleterEntitesImportAvecInfosBDD, which must
                // run first.
                mesure.CritereMesureId = critereAnalytiqueImport.Id;
                mesure.ValeurNumerique = critereAnalytiqueImport.Valeur;
                groupeMesures.Mesures.Add(mesure);
            }

            return analyse;
        }
        #endregion [ Spécial intervention apport depuis import ]

        #region [ Constantes ]
        /// <summary>
        /// Lazily filled caches behind the properties above. They are shared by all calls and are
        /// not rebuilt once set.
        /// </summary>
        private static List<string> _destinationsPosibles;
        private static List<string> _typesRaisinPosibles;
        private static List<string> _typesProduitPosibles;
        private static List<string> _unitesPosibles;
        private static HashSet<string> _typesProdRequiertFamille;
        #endregion
    }
}
