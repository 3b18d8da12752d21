using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Lanlavik;
using Lanlavik.Data;
using System.Globalization;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.IO;
using System.Text.RegularExpressions;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Import.Generation;

namespace Lanlavik.GC.GestionCom.Import
{
	public static class AssistantImportTiersRules
	{
		public static readonly string SuffixeFichierCSVTiersEnErreurs = "_enErreur";

		/// <summary>
		/// Donner le nom du fichier correspondant au fichier d'origine donné en paramètre mais dont les lignes sont celles données en paramètre
		/// </summary>
		/// <param name="cheminFichierOrigine"></param>
		/// <param name="lignesEnErreur"></param>
		/// <param name="lignesNouveauFichierParLignesFichierOrigine"></param>
		/// <returns></returns>
		public static string GenererFicherCSVTiersEnErreurs(string cheminFichierOrigine, List<int> lignesEnErreur, out Dictionary<int, int> lignesNouveauFichierParLignesFichierOrigine)
		{
			// An empty list still produces a file holding only the header. The file must have at
			// least a header row, or indexing row 0 throws.
			Requires.NotNull(lignesEnErreur, "lignesEnErreur");

			//Récupération du contenu du fichier
			List<string[]> contenuFichier = FichierCSVHelper.LireContenu(cheminFichierOrigine);

			//Construction du dictionnaire entre les lignes d'origine dans le fichier de départ et les lignes dans le nouveau fichier
			lignesNouveauFichierParLignesFichierOrigine = new Dictionary<int, int>();

			string nomFichierEnErreurs = DonnerNomADonnerFichierTiersEnErreurs(cheminFichierOrigine);

			// The error file is written with the current culture and the import's own field
			// separator, so it can be fed back to the same import.
			using (CSVDataWriter writer = new CSVDataWriter(nomFichierEnErreurs, CultureInfo.CurrentCulture))
			{
				writer.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;

				//La première ligne du CSV correspond à l'entête
				writer.Write(contenuFichier[0]);

				// Starts at 1 because row 0 of the new file is the header; the map gives, for each
				// original row, its row in the error file. For example, errors {7, 3, 7} give 3→1
				// and 7→2.
				int i = 1;

				// On écrit les lignes du fichier CSV original qui sont concernées.
				foreach (var indexLigneEnErreur in (lignesEnErreur.Distinct()).OrderBy(l => l))
				{
					// Indexes are positions in the original content, header included at 0. An
					// index of 0 would copy the header again, and an index past the last row
					// throws.
					writer.Write(contenuFichier[indexLigneEnErreur]);

					//Incrément dans le dictionnaire des numéros de lignes entre l'ancien et le nouveau fichier
					lignesNouveauFichierParLignesFichierOrigine.Add(indexLigneEnErreur, i);
					i++;
				}

			}

			return nomFichierEnErreurs;
		}

		#region # DonnerNomADonnerFichierTiersEnErreurs : Donner le nom du fichier a generer pour les tiers reportés en erreurs

		private static string DonnerNomADonnerFichierTiersEnErreurs(string cheminFichierOrigine)
		{

			Func<int, string> DonnerNumeroFormate = delegate(int numero)
			{
				return numero.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
			};

			// Matches the suffix followed by exactly two digits, e.g. "clients_enErreur03.csv".
			// Files produced by an earlier run end this way, so rerunning the import on one of
			// them must not produce "_enErreur03_enErreur00".
			string expressionRegulierTiersErreur = "(" + SuffixeFichierCSVTiersEnErreurs + ")\\d{2}";  //Fichiers générés lors d'une précédente analyse

			if (!PathUtilsGC.FileNameEndsWith(cheminFichierOrigine, expressionRegulierTiersErreur, true))  //   On commence par vérifier que le fichier d'origine n'est pas un fichier généré pendant une précédente analyse
			{
				//  On génère un fichier d'origine dont le nom ne pose pas de problème.

				return PathUtilsGC.AddSuffixBeforeExtension(cheminFichierOrigine, SuffixeFichierCSVTiersEnErreurs + "00");
			}
			else  //  C'est le cas où il s'agit d'un fichier généré pendant une précédente analyse. On génère un autre fichier pour éviter d'écraser le fichier d'origine.
			{
				// On va chercher la première valeur libre disponible du suffixe pour éviter d'écraser les fichiers déjà présents.
				int i = 0;
				var regex = new Regex(expressionRegulierTiersErreur);

				// Strips every occurrence of the suffix and its two digits from the whole path, so
				// the numbering restarts from the base name: "clients_enErreur03.csv" becomes
				// "clients.csv" before a suffix is added again.
				var nomFichierNouveau = regex.Replace(cheminFichierOrigine, "");
				var cheminATester = PathUtilsGC.AddSuffixBeforeExtension(nomFichierNouveau, SuffixeFichierCSVTiersEnErreurs + "00");

				// Probes "_enErreur00", "_enErreur01" and so on until a name is free, so no
				// earlier error file is overwritten. Past 99 the number gets three digits and no
				// longer matches the two-digit pattern.
				while (File.Exists(cheminATester))
				{
					i++;
					cheminATester = PathUtilsGC.AddSuffixBeforeExtension(nomFichierNouveau, SuffixeFichierCSVTiersEnErreurs + DonnerNumeroFormate(i));
				}

				return cheminATester;
			}

		}

		#endregion

		#region # DonnerImportTiersUniquementNouvellesEntitesAnnexes : Donner un ImportTiersAnnexes contenant les nouveaux tiers annexes

		/// <summary>
		/// Donner un ImportTiersAnnexes contenant les nouveaux tiers annexes
		/// </summary>
		/// <param name="importTiersAnnexesPreexistants"></param>
		/// <param name="importTiersAnnexesPreexistantsEtNouveaux"></param>
		/// <returns></returns>
		public static ImportTiersAnnexes DonnerImportTiersUniquementNouvellesEntitesAnnexes(ImportTiersAnnexes importTiersAnnexesPreexistants, ImportTiersAnnexes importTiersAnnexesPreexistantsEtNouveaux)
		{
			Requires.NotNull(importTiersAnnexesPreexistantsEtNouveaux, "importTiersAnnexesPreexistantsEtNouveaux");
			Requires.NotNull(importTiersAnnexesPreexistants, "importTiersAnnexesPreexistants");

			ImportTiersAnnexes result = new ImportTiersAnnexes();

			// A key is new when its code is absent from the pre-existing dictionary of the same
			// kind; the same code under another kind is not compared here.
			foreach (var kvpf in importTiersAnnexesPreexistantsEtNouveaux.DicoFamilleTiersParCode.Where(kvpf => !importTiersAnnexesPreexistants.DicoFamilleTiersParCode.ContainsKey(kvpf.Key)))
			{
				result.DicoFamilleTiersParCode.Add(kvpf.Key, kvpf.Value);
			}

			foreach (var kvpt in importTiersAnnexesPreexistantsEtNouveaux.DicoTransporteurParCode.Where(kvpt => !importTiersAnnexesPreexistants.DicoTransporteurParCode.ContainsKey(kvpt.Key)))
			{
				result.DicoTransporteurParCode.Add(kvpt.Key, kvpt.Value);
			}

			foreach (var kvpr in importTiersAnnexesPreexistantsEtNouveaux.DicoRepresentantParCode.Where(kvpr => !importTiersAnnexesPreexistants.DicoRepresentantParCode.ContainsKey(kvpr.Key)))
			{
				result.DicoRepresentantParCode.Add(kvpr.Key, kvpr.Value);
			}

			foreach (var kvpd in importTiersAnnexesPreexistantsEtNouveaux.DicoDepotParCode.Where(kvpd => !importTiersAnnexesPreexistants.DicoDepotParCode.ContainsKey(kvpd.Key)))
			{
				result.DicoDepotParCode.Add(kvpd.Key, kvpd.Value);
			}

			return result;
		}

		#endregion

		#region # DonnerImportTiersEntitesAnnexesPreexistantesSansDoublon : Donner un ImportTiersAnnexes des tiers annexes étant deja en base et ne posant pas de problème

		/// <summary>
		/// Donner un ImportTiersAnnexes des tiers annexes étant deja en base et ne posant pas de problème
		/// </summary>
		/// <param name="importTiersAnnexesPreexistants"></param>
		/// <returns></returns>
		public static ImportTiersAnnexes DonnerImportTiersEntitesAnnexesPreexistantesSansDoublon(ImportTiersAnnexes importTiersAnnexesPreexistants)
		{
			Requires.NotNull(importTiersAnnexesPreexistants, "importTiersAnnexesPreexistants");

			ImportTiersAnnexes result = new ImportTiersAnnexes();

			// A depot is kept only if its code is not also used by a partner, a sales agent or a
			// carrier. Sales agents and carriers are checked only against partner codes, and
			// families are always kept.
			foreach (var kvpd in importTiersAnnexesPreexistants.DicoDepotParCode.Where(kvpd => !importTiersAnnexesPreexistants.ListeCodeTiers.Contains(kvpd.Key) && !importTiersAnnexesPreexistants.DicoTransporteurParCode.ContainsKey(kvpd.Key) && !importTiersAnnexesPreexistants.DicoRepresentantParCode.ContainsKey(kvpd.Key)))
			{
				result.DicoDepotParCode.Add(kvpd.Key, kvpd.Value);
			}

			foreach (var kvpd in importTiersAnnexesPreexistants.DicoRepresentantParCode.Where(kvpd => !importTiersAnnexesPreexistants.ListeCodeTiers.Contains(kvpd.Key)))
			{
				result.DicoRepresentantParCode.Add(kvpd.Key, kvpd.Value);
			}

			foreach (var kvpd in importTiersAnnexesPreexistants.DicoTransporteurParCode.Where(kvpd => !importTiersAnnexesPreexistants.ListeCodeTiers.Contains(kvpd.Key)))
			{
				result.DicoTransporteurParCode.Add(kvpd.Key, kvpd.Value);
			}

			// Partner codes are copied as they are, so they can still be used for later conflict
			// checks.
			result.ListeCodeTiers.AddRange(importTiersAnnexesPreexistants.ListeCodeTiers);

			foreach (var kvpf in importTiersAnnexesPreexistants.DicoFamilleTiersParCode)
			{
				result.DicoFamilleTiersParCode.Add(kvpf.Key, kvpf.Value);
			}

			return result;
		}

		#endregion

		#region # ConstruireMessageConflit : Construire le message en cas de conflit de code tiers entre deux types de tiers différentes

		/// <summary>
		/// Construire le message en cas de conflit de code tiers entre deux types de tiers différentes
		/// </summary>
		/// <param name="typeTiersACreer"></param>
		/// <param name="codeEnConflit"></param>
		/// <param name="typeTypeEnConflit"></param>
		/// <param name="estPreexistant"></param>
		/// <returns></returns>
		public static string ConstruireMessageConflit(TypeTiersEnum typeTiersACreer, string codeEnConflit, TypeTiersEnum typeTypeEnConflit, bool estPreexistant)
		{
			// The target text tells whether the conflicting code is already in the company file or
			// only appears earlier in the same import.
			string cible = estPreexistant ? ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.DejaPresentDansDossier") : ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.PresentImport");

			// The resource string receives the type to create, the code and the conflicting type
			// as its three arguments. The trailing line break lets several messages be
			// concatenated one per line.
			return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.ConflitCode", DonnerTexteTypeTiers(typeTiersACreer), codeEnConflit, DonnerTexteTypeTiers(typeTypeEnConflit)) + cible + "\r\n";
		}

		#endregion

		/// <summary>
		/// Maps each supported partner type to its localized label.
		/// </summary>
		internal static string DonnerTexteTypeTiers(TypeTiersEnum typeTiers)
		{
			switch (typeTiers)
			{

				case TypeTiersEnum.Cli:
					return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.Client");
				case TypeTiersEnum.Representant:
					return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.Representant");
				case TypeTiersEnum.Transporteur:
					return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.Transporteur");
				case TypeTiersEnum.Depot:
					return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.Depot");
				case TypeTiersEnum.FamilleTiers:
					return ApplicationResources.Instance.GetString("GestionCom.Import.Tiers.Erreur.AssistantImportTiers.Famille");
			}

			// Any other value of the enumeration throws, and so does ConstruireMessageConflit when
			// it is given that value.
			throw new ArgumentException("Ce type de tiers n'est pas pris en charge par l'import tiers");
		}
	}
}
