/*
 * Builds the text, files and UI objects that go with sending data through a connector: a summary
 * of what is about to be sent, a formatted synchronisation report, a web-service error log, and
 * semicolon-separated CSV exports of articles and clients. The two CSV exporters write their file
 * and return one success report per exported item, and those report lists can be passed to
 * CreerRapportSynchronisation, which groups them into success and failure sections. The client
 * exporter relies on RecupererValeurZoneLibre for its free-zone columns. The remaining methods
 * wrap and unwrap product and third-party correspondences for UI grids, and fill a caller-owned
 * dictionary of homonym third parties keyed by code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Lanlavik.Business.Externes.CommunLink.Data;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Rules.Intitules;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.UI.GestionErreur;
using Lanlavik.CFGIP.General.UI.ImportExport;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Service;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Resources;
using Lanlavik.UI;
using Lanlavik.Windows;
using System.IO;
using Lanlavik.GC.Common.ProvisionElt;
using Lanlavik.GC.GestionCom.ImportExport;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieListeCorrespondanceExterneProduitConnecteur;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	/// <summary>
	/// Classe des r√®gles UI du package de fonctionnalit√©s <see cref="Connecteur"/>
	/// </summary>
	public static class ConnecteurUIRules
	{
		#region M√©thodes statiques

		/// <summary>
		/// Cr√©er le rapport r√©capitulatif des informations √† envoyer √† partir des listes des clients et produits
		/// </summary>
		/// <param name="connecteur">Le connecteur</param>
		/// <param name="listeClients">La liste des clients</param>
		/// <param name="listeProduits">La liste des produits</param>
		/// <param name="listeCorrespondances">La liste des correspondances (pour bouton √©craser les infos)</param>
		/// <returns>Le rapport</returns>
		public static string CreerRapportRecapitulatifInfosAEnvoyer(Connecteur connecteur, List<ClientSaisie> listeClients, List<ProduitBase> listeProduits, List<CorrespondanceProprieteArticleConnecteur> listeCorrespondances)
		{
			// Only the connector is checked here; either list may be null or empty, in which case
			// its section is simply left out.
			Requires.NotNull(connecteur, "connecteur");

			StringBuilder rapport = new StringBuilder();

			#region Donn√©es produits

			// The product section is written only when the helper reports the list as non-empty,
			// so an empty or null list adds nothing to the report.
			if (EnumerableHelper.IsNotNullOrEmpty(listeProduits))
			{
				string infosEnvoyes;

				// Only this connector type lists the chosen article properties in the header, and
				// only this branch needs the correspondences, so other connector types may pass
				// null for them.
				if (connecteur.TypeConnecteur == TypeConnecteurEnum.ConnecteurCaveAExpedition)
				{
					Requires.NotNull(listeCorrespondances, "listeCorrespondances");

					//R√©cup√©rer les infos s√©lectionn√©es
					infosEnvoyes = string.Join(", ", listeCorrespondances.Where(correspondance => correspondance.EstSelectionnee).Select(correspondance => EnumHelper.GetResourceString(correspondance.ProprieteArticleConnecteur)));

					// The header reads "<Articles label> - <selection label> - <sent-info label>
					// :", where the comma-joined names of the selected properties are passed as
					// the argument of the last resource string.
					rapport.AppendFormat(CultureInfo.InvariantCulture, "{0} - {1} - {2} :", ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.Articles"), ConnecteurRules.DefinirLibelleEnvoiArticles(connecteur.ParamEnvoiArticles.SelectionArticles, connecteur.ParamEnvoiArticles.CodeFiltre), ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.InfosEnvoyees", infosEnvoyes));
				}
				else
				{
					rapport.AppendFormat(CultureInfo.InvariantCulture, "{0} - {1} :", ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.Articles"), ConnecteurRules.DefinirLibelleEnvoiArticles(connecteur.ParamEnvoiArticles.SelectionArticles, connecteur.ParamEnvoiArticles.CodeFiltre));
				}				
				
				// AppendFormat adds no line break, so this ends the header line before the codes
				// are listed beneath it.
				rapport.AppendLine();
				
				// One product code per line, followed by a blank line that separates the product
				// block from the client block.
				foreach (ProduitBase produit in listeProduits)
				{
					rapport.AppendLine(produit.Code);
				}

				rapport.AppendLine();
			}

			#endregion

			#region Donn√©es clients

			// Same layout as the product section but with no extra blank line at the end; the
			// label describes the client selection, whether contacts are sent, and the filter
			// code.
			if (!EnumerableHelper.IsNullOrEmpty(listeClients))
			{
				// Header reads "<Clients label> - <selection label> :".
				rapport.AppendFormat(CultureInfo.InvariantCulture, "{0} - {1} :", ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.Clients"), ConnecteurRules.DefinirLibelleEnvoiClients(connecteur.ParamEnvoiClients.SelectionClient, connecteur.ParamEnvoiClients.EnvoyerContacts, connecteur.ParamEnvoiClients.CodeFiltre));
				rapport.AppendLine();

				// One client code per line, in list order.
				foreach (ClientSaisie client in listeClients)
				{
					rapport.AppendLine(client.Code);
				}
			}
			#endregion

			// Returns an empty string when both lists are null or empty.
			return rapport.ToString();
		}

		/// <summary>
		/// Cr√©er le rapport de synchronisation √† partir des rapports de synchro
		/// </summary>
		/// <param name="listeRapportsSynchro">La liste des rapport de synchro</param>
		/// <param name="typeDonneesSynchro">Le type de donn√©es √† afficher</param>
		/// <returns>le rapport</returns>
		public static string CreerRapportSynchronisation(IEnumerable<RapportSynchroConnecteur> listeRapportsSynchro, TypeDonneesSynchroConnecteurEnum? typeDonneesSynchro = null)
		{
			// The report is built by plain string concatenation in a fixed order: title, success
			// section, failure section.
			string rapport = string.Empty;

			string barreSeparatrice = "---------------------------";
			// Title line framed by the separator bar, carrying today's date in the current
			// culture's short date format.
			rapport = rapport + barreSeparatrice + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.RapportSynchroSiteExterneAvecDate", DateTime.Now.ToShortDateString()) + barreSeparatrice;
			rapport += Environment.NewLine;
			rapport += Environment.NewLine;

			// Text is accumulated per data type, one entry for successes and one for failures, so
			// each section can later print every type or a single one; within a type, entries keep
			// the order of the input reports.
			Dictionary<TypeDonneesSynchroConnecteurEnum, string> DicoSynchroEnSuccess = new Dictionary<TypeDonneesSynchroConnecteurEnum, string>();
			Dictionary<TypeDonneesSynchroConnecteurEnum, string> DicoSynchroEnErreur = new Dictionary<TypeDonneesSynchroConnecteurEnum, string>();

			foreach (RapportSynchroConnecteur rapportSynchro in listeRapportsSynchro)
			{
				// A report goes to the failure side only when it is flagged in error and also
				// carries messages; a report flagged in error with no messages takes the success
				// branch below.
				if (rapportSynchro.EstEnErreur && !EnumerableHelper.IsNullOrEmpty(rapportSynchro.ListeMessages))
				{
					// The entry is seeded with an empty string so the concatenations below can
					// read it on first use.
					if (!DicoSynchroEnErreur.ContainsKey(rapportSynchro.TypeDonneesSyncho))
					{
						DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] = string.Empty;
					}

					// Failure block layout: "<type label> <code> : ", then a tab-indented
					// not-synchronised label, then each message on its own tab-indented line.
					DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] + EnumHelper.GetResourceString(rapportSynchro.TypeDonneesSyncho) + " " + rapportSynchro.Code + " : ";
					DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;
					DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] + "\t" + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.NonSynchronise");
					DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;

					foreach (string message in rapportSynchro.ListeMessages)
					{
						DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] + "\t" + message;
						DicoSynchroEnErreur[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;
					}
				}
				else
				{
					// The same seeding as for failures, applied to the success dictionary.
					if (!DicoSynchroEnSuccess.ContainsKey(rapportSynchro.TypeDonneesSyncho))
					{
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] = string.Empty;
					}

					// A success with no messages is a single line "<type label> <code> :
					// <synchronised label>".
					if (EnumerableHelper.IsNullOrEmpty(rapportSynchro.ListeMessages))
					{
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] + EnumHelper.GetResourceString(rapportSynchro.TypeDonneesSyncho) + " " + rapportSynchro.Code + " : " + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.Synchronise");
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;
					}
					else
					{
						// A success that carries messages uses the multi-line failure layout, with
						// the synchronised label and then each message tab-indented.
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] + EnumHelper.GetResourceString(rapportSynchro.TypeDonneesSyncho) + " " + rapportSynchro.Code + " : ";
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] + "\t" + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.Synchronise");
						DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;

						foreach (string message in rapportSynchro.ListeMessages)
						{
							DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] = DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] + "\t" + message;
							DicoSynchroEnSuccess[rapportSynchro.TypeDonneesSyncho] += Environment.NewLine;
						}
					}
				}
			}

			// The success section header always appears, even when no report succeeded.
			rapport = rapport + barreSeparatrice + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.ListeSucces") + barreSeparatrice;
			rapport += Environment.NewLine;

			// With a type filter, only that type's block is printed; if no report of that type
			// exists, the section holds just its header. For example, filtering on Article when
			// only client reports were passed yields both headers with nothing under them.
			if (typeDonneesSynchro != null)
			{
				if (DicoSynchroEnSuccess.ContainsKey((TypeDonneesSynchroConnecteurEnum)typeDonneesSynchro))
				{
					rapport += DicoSynchroEnSuccess[(TypeDonneesSynchroConnecteurEnum)typeDonneesSynchro];
				}
			}
			else
			{
				// Without a filter, every type's block is printed, in the dictionary's enumeration
				// order.
				foreach(TypeDonneesSynchroConnecteurEnum typeDAsUnCoup in DicoSynchroEnSuccess.Keys)
				{
					rapport += DicoSynchroEnSuccess[typeDAsUnCoup];
				}
			}

			rapport += Environment.NewLine;
			// The failure section follows the same rules as the success section.
			rapport = rapport + barreSeparatrice + ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.RapportSynchroConnecteur.ListeEchecs") + barreSeparatrice;
			rapport += Environment.NewLine;

			if (typeDonneesSynchro != null)
			{
				if (DicoSynchroEnErreur.ContainsKey((TypeDonneesSynchroConnecteurEnum)typeDonneesSynchro))
				{
					rapport += DicoSynchroEnErreur[(TypeDonneesSynchroConnecteurEnum)typeDonneesSynchro];
				}
			}
			else
			{
				foreach (TypeDonneesSynchroConnecteurEnum typeDAsUnCoup in DicoSynchroEnErreur.Keys)
				{
					rapport += DicoSynchroEnErreur[typeDAsUnCoup];
				}
			}

			// The report always ends with a trailing blank line.
			rapport += Environment.NewLine;

			return rapport;
		}

        /// <summary>
        /// Alimenter le fichier LogsExport si on re√ßoit une BussinessResult avec des WebServices Fault
        /// </summary>
        /// <param name="br">BusinessResult</param>
	    public static void AlimenterFichierLogWebServicePrestashop(BusinessResult br)
	    {
	        // Each call writes one block: a timestamp in the current culture, the matching
	        // messages, and a blank line. The block is written even when no violation matches.
	        string message = DateTime.Now.ToString(CultureInfo.CurrentCulture);
	        message += Environment.NewLine;

            // Only violations of the unexpected web-service error kind are collected; every other
            // violation is ignored and left in the result.
            foreach (BusinessViolation businessResultat in br.Violations)
	        {
	            if (businessResultat.ErrorKind == BusinessErrorKindsCommon.WebServices.ErreurInattendue)
	            {
	                // Messages are gathered before the clear call below, because clearing first
	                // would leave nothing to log.
	                message += businessResultat.Message;
	                message += Environment.NewLine;
	            }
	        }
	        message += Environment.NewLine;

            //On clear pour que l'on ne retrouve pas ce message d'erreur dans la BusinessResult
            br.Clear(BusinessErrorKindsCommon.WebServices.ErreurInattendue);

            // The log lives in the export root folder under the program path. When that folder
            // does not exist nothing is written, although the violations have already been removed
            // from the caller's result.
            var pathDossier = Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ProgramPath, CommonCst.DossierExport.NomDossierRacineExport);
            if (Directory.Exists(pathDossier))
            {
                string pathFichierLogCsv = Path.Combine(pathDossier, GestionComCst.Connecteur.NomFichierLogWebserviceConnecteur);

                if (!File.Exists(pathFichierLogCsv))
                {
                    // Dispose releases the handle returned by File.Create so that AppendAllText
                    // can then open the file.
                    File.Create(pathFichierLogCsv).Dispose();
                }

                // Appends rather than overwrites, so successive calls build up a running log.
                File.AppendAllText(pathFichierLogCsv, message);
            }
        }

        /// <summary>
        /// G√©n√©rer le fichier csv d'export des articles du connecteur
        /// </summary>
        /// <param name="listeProduits">La liste des produits √† traiter</param>
        /// <param name="paramEnvoiArticles">Les param√®tres d'export des articles</param>
        /// <param name="listeFamillesArticle">La liste des familles d'articles</param>
        /// <param name="listeTVA">La liste des TVA</param>
        /// <param name="depotId">Le depot</param>
        /// <param name="cheminExport">Le dossier export</param>
        /// <returns>Le rapport de synchronisation</returns>
		public static List<RapportSynchroConnecteur> GenererFichierCsvExportArticles(List<ProduitBase> listeProduits, ParamEnvoiArticlesConnecteur paramEnvoiArticles, IEnumerable<FamArt> listeFamillesArticle, List<TaxeValeurAjoutee> listeTVA, Guid depotId, string cheminExport)
		{
			// One report per product, all marked as successes; an exception during conversion or
			// writing ends the method with no report list returned.
			List<RapportSynchroConnecteur> listeRapportSynchro = new List<RapportSynchroConnecteur>();

			DateTime now = DateTime.Now;
			// File name is "<dossier code>_ARTICLES_<ddMMyyyy>_<HHmmss>.csv" in the export folder,
			// stamped with the time of this call. The using block closes the writer when the
			// method ends or throws.
			using (CSVDataWriter csvWriter = new CSVDataWriter(Path.Combine(cheminExport, string.Format(CultureInfo.InvariantCulture, "{0}_ARTICLES_{1}_{2}.csv", InfosDossierUIContext.DefaultContext.CodeDossier, now.ToString("ddMMyyyy", CultureInfo.CurrentCulture), now.ToString("HHmmss", CultureInfo.CurrentCulture))), CultureInfo.CurrentCulture))
			{
				// Semicolon-separated values; a field is wrapped in double quotes only when the
				// writer judges it necessary.
				csvWriter.FieldSeparator = ';';
				csvWriter.TextFieldDelimitor = '\"';
				csvWriter.TextFieldDelimitorCondition = TextFieldDelimitorWritingCondition.WhenNecessary;

				// Header row of 30 columns. The Write call below must list its values in the same
				// order and number, or columns will shift.
				csvWriter.Write("Code", "LibCourt", "LibLong", "FamAr", "Unite", "PdNet", "Codab", "CodBarre", "PxVtHt", "PxVtTTC", "Tx", "PrixRevient", "Qte", "Description", "DescriptionDetail", "Image", "ZlList1", "ZlList2", "ZlList3", "ZlList4", "ZlDate1", "ZlDate2", "ZlAlpha1", "ZlAlpha2", "ZlAlpha3", "ZlAlpha4", "ZlNum1", "ZlNum2", "ZlNum3", "ZlNum4");

				foreach (ProduitBase produit in listeProduits)
				{
					// Each product is converted using the dossier's default language and working
					// date from the UI context, along with the families, VAT rates and depot
					// passed in.
					ProduitConnecteur produitConnecteur = ConnecteurRules.ConvertirProduitBaseEnProduitConnecteur(produit, listeFamillesArticle, listeTVA, depotId, InfosDossierUIContext.DefaultContext.LangueDefaut, paramEnvoiArticles, InfosDossierUIContext.DefaultContext.DateTravail);
					
					// The long label and both descriptions are rich text and are converted to
					// plain text so that formatting codes do not end up in the CSV.
					csvWriter.Write(produitConnecteur.Code,
					produitConnecteur.LibelleCourt,
					RTFHelper.RTFToText(produitConnecteur.LibelleLong),
					produitConnecteur.LibelleFamille,
					produitConnecteur.CodeUniteVente,
					produitConnecteur.PoidsNet,
					produitConnecteur.CodeCourt,
					produitConnecteur.CodeBarre,
					produitConnecteur.PrixVenteHt,
					produitConnecteur.PrixVenteTTc,
					produitConnecteur.TauxTVA,
					produitConnecteur.PrixRevient,
					produitConnecteur.QtStockDispo,
					RTFHelper.RTFToText(produitConnecteur.Description),
					RTFHelper.RTFToText(produitConnecteur.DescriptionDetaillee),
					produitConnecteur.Image,
					produitConnecteur.ZlList1, produitConnecteur.ZlList2, produitConnecteur.ZlList3, produitConnecteur.ZlList4,
					produitConnecteur.ZlDate1, produitConnecteur.ZlDate2,
					produitConnecteur.ZlAlpha1, produitConnecteur.ZlAlpha2, produitConnecteur.ZlAlpha3, produitConnecteur.ZlAlpha4,
					produitConnecteur.ZlNum1, produitConnecteur.ZlNum2, produitConnecteur.ZlNum3, produitConnecteur.ZlNum4
					);

					// The report takes the converted code rather than the source product's code.
					RapportSynchroConnecteur rapport = new RapportSynchroConnecteur();
					rapport.Code = produitConnecteur.Code;
					rapport.EstEnErreur = false;
					rapport.TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Article;

					listeRapportSynchro.Add(rapport);
				}
			}
			// One report per input product, in input order.
			return listeRapportSynchro;
		}



		/// <summary>
		/// G√©n√©rer le fichier csv d'export des clients du connecteur
		/// </summary>
		/// <param name="listeClient">La liste des clients</param>
		/// <param name="listeFamille">La liste des familles de tiers</param>
		/// <param name="listeTitre">La liste des titres</param>
		/// <param name="listeRepresentant">La liste des representants de tiers</param>
		/// <param name="listeDepot">La liste des depots</param>
		/// <param name="listeProfilCommerciaux">La liste des Profils Commerciaux</param>
		/// <param name="listeTransporteur">La liste des Transporteurs</param>
		/// <param name="listeZonesLibres">La liste des Zones Libres</param>
		/// <param name="listeTiersZoneLibreListeValeur">La liste des Zones Libres de type listes</param>
		/// <param name="cheminExport">Le dossier export</param>
		/// <returns>Le rapport de synchro</returns>
		public static List<RapportSynchroConnecteur> GenererFichierCsvExportClients(IEnumerable<ClientSaisie> listeClient, IEnumerable<FamilleTiers> listeFamille, IEnumerable<Titre> listeTitre, IEnumerable<Representant> listeRepresentant, IEnumerable<Depot> listeDepot, IEnumerable<ProfilCommercial> listeProfilCommerciaux, IEnumerable<Transporteur> listeTransporteur, List<TiersZoneLibre> listeZonesLibres, IEnumerable<TiersZoneLibreListeValeur> listeTiersZoneLibreListeValeur, string cheminExport)
		{
			// Unlike the article export, every row is built in memory first and written at the
			// end, because the header width depends on the largest contact count across all
			// clients.
			List<RapportSynchroConnecteur> listeRapportSynchro = new List<RapportSynchroConnecteur>();

			// The 99 fixed columns. Every client row below emits exactly 99 values before its
			// contact groups, with the else-branches padding with empty strings so that the
			// columns stay aligned.
			string[] headersCSV = new string[] { "Famille", "TypeDenomination", "TypeTiers", "Titre", "Nom", "Prenom", "Code", "Pays", "Adresse", "AdresseComplement", "CodePostal", "Commune", "NrInsee", "TelFixe", "TelPortable", "Fax", "Email", "SiteInternet", "PaysTaxation", "Facturation", "DtCreation", "DtModif", "SituationTva", "CategorieTarifaire", "RistournePied", "RemiseLigne", "DelaisReglement", "ModeReglement", "EncoursAutorise", "Representant", "Taux", "Depot" , "ComiteEntrepriseCode", "EntrepriseNrSiret", "EntrepriseNrSiren", "EntrepriseNrTva", "CapitalSocial", "VilleRcs", "CompteComptable", "CompteCentralisateur", "CompteCentralisateurPrimeur", "RegroupementBonLivraison", "RegroupementCommande", "RegroupementReservation", "LivraisonTitre", "LivraisonNom", "LivraisonPrenom", "LivraisonPays", "LivraisonAdresse", "LivraisonAdresseComplement", "LivraisonCodePostal", "LivraisonCommune", "LivraisonNrInsee", "LivraisonTelFixe", "LivraisonTelPortable", "LivraisonFax", "LivraisonEmail", "LivraisonTransporteur", "LivraisonTypeFacturation" , "LivraisonJoursSemaine", "LivraisonRemarques", "DateDernierDocument", "ProfilCommercial", "AccepteContactCommerciaux", "MoyenContactPreferentiel", "BlocNotes", "NrAccisesDeclarant", "NrAccisesEntrepot", "NrCVI", "StatutAccise", "DebitantBoisson", "SousmisADsaExo", "NrUT", "Etablissement", "Guichet", "Cle", "Domiciliation", "IBAN", "BIC" ,"RUM", "GLNFacturation", "GLNLivraison", "Dematerialisation" ,"ZLibreListe01", "ZLibreListe02", "ZLibreListe03", "ZLibreListe04", "ZLibreListe05", "ZLibreListe06", "ZLibreAlpha01", "ZLibreAlpha02", "ZLibreAlpha03", "ZLibreAlpha04", "ZLibreNum01", "ZLibreNum02", "ZLibreNum03", "ZLibreNum04", "ZLibreDate01", "ZLibreDate02"};

			#region Ent√™te CSV Contacts

			// Find the largest number of contacts on any client; that many contact column groups
			// are appended to the header.
			int nrContactMaximum = 0;

			foreach (ClientSaisie client in listeClient)
			{
				int nrContactClient = client.ListeContactTiers.Count;

				if (!EnumerableHelper.IsNullOrEmpty(client.ListeContactTiers) && nrContactClient > nrContactMaximum)
				{
					nrContactMaximum = nrContactClient;
				}
			}

			// Must match the 17 header names per contact below and the 17 values each contact
			// writes in the contact part of the row.
			int maximumPropertiesContacts = 17; // si modification du nombre, modifier la cr√©ation du headersContactsCSV
			// Example: a largest contact count of 3 gives 3 × 17 = 51 extra headers, suffixed 0, 1
			// and 2.
			string[] headersContactsCSV = new string[nrContactMaximum * maximumPropertiesContacts];
			int indexContact = 0;

			// Group suffixes start at 0, so the first contact's columns are ContactTitre0,
			// ContactNom0, and so on.
			for (int i = 0; i < nrContactMaximum; i++)
			{
				headersContactsCSV[indexContact++] = "ContactTitre" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactNom" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactPrenom" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactPays" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactAdresse" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactAdresseComplement" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactCodePostal" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactCommune" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactNrInsee" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactTelFixe" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactTelPortable" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactFax" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactEmail" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactBlocNotes" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactAccepteContactCommerciaux" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactResponsableFacturation" + i.ToString();
				headersContactsCSV[indexContact++] = "ContactResponsableLivraison" + i.ToString();
			}

			// creation du headers complet
			if (headersContactsCSV.Length > 0)
			{
				// Contact headers are appended after the 99 fixed ones. When no client has
				// contacts the header keeps its 99 columns.
				int headersLength = headersCSV.Length;
				Array.Resize(ref headersCSV, headersCSV.Length + headersContactsCSV.Length);
				headersContactsCSV.CopyTo(headersCSV, headersLength);
			}

			#endregion

			// The header is the first array in the list and is written first.
			List<string[]> donneesCsv = new List<string[]>();

			donneesCsv.Add(headersCSV);

			// Rows are not padded to the header width: a client with 1 contact when the maximum is
			// 3 produces 99 + 17 = 116 fields, against a header of 150.
			foreach (ClientSaisie client in listeClient)
			{
				List<string> lignesCSV = new List<string>();

				// Family code, or an empty field when the family id matches none in the list.
				FamilleTiers familleTiers = listeFamille.FirstOrDefault(f => GuidHelper.IsEqual(f.Id, client.FamilleTiersId));

				if (familleTiers != null)
				{
					lignesCSV.Add(familleTiers.Code);
				}
				else
				{
					lignesCSV.Add(string.Empty);
				}

				// TypeDenomination column, taken from the helper's value for the denomination
				// type.
				lignesCSV.Add(ConnecteurRules.DonnerPremierCaractereDenomination(client.TypeDenomination));
				// The TypeTiers column is always "C" for every row of this export.
				lignesCSV.Add("C");

				// A natural person supplies identity, address and coordinates; otherwise the
				// company record supplies them, so in that case Entreprise has to be set.
				if (client.PersonnePhysique != null)
				{
					// Title label looked up by id; empty when not found.
					Titre titre = listeTitre.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, client.PersonnePhysique.Description.Titre));
					lignesCSV.Add(titre != null ? titre.Libelle : string.Empty);
					lignesCSV.Add(client.PersonnePhysique.Description.NomUsage);
					lignesCSV.Add(client.PersonnePhysique.Prenom);
					lignesCSV.Add(client.Code);

					lignesCSV.Add(client.PersonnePhysique.Description.Adresse.Pays);
					// Line breaks inside the address are replaced by spaces so each client stays
					// on one CSV line; a null address line becomes an empty field.
					if(client.PersonnePhysique.Description.Adresse.LibelleAdresse != null)
					{
						lignesCSV.Add(client.PersonnePhysique.Description.Adresse.LibelleAdresse.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					if (client.PersonnePhysique.Description.Adresse.Complement != null)
					{
						lignesCSV.Add(client.PersonnePhysique.Description.Adresse.Complement.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					lignesCSV.Add(client.PersonnePhysique.Description.Adresse.CodePostal);
					lignesCSV.Add(client.PersonnePhysique.Description.Adresse.Commune);
					lignesCSV.Add(client.PersonnePhysique.Description.Adresse.CodeInseeCommune);

					lignesCSV.Add(client.PersonnePhysique.Coordonnees.TelephoneFixe);
					lignesCSV.Add(client.PersonnePhysique.Coordonnees.TelephonePortable);
					lignesCSV.Add(client.PersonnePhysique.Coordonnees.TelephoneFax);
					lignesCSV.Add(client.PersonnePhysique.Coordonnees.Email);
					lignesCSV.Add(client.PersonnePhysique.Coordonnees.SiteWeb);
				}
				else
				{
					Titre titre = listeTitre.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, client.Entreprise.Description.Titre));
					lignesCSV.Add(titre != null ? titre.Libelle : string.Empty);
					// The company's name is produced by EntrepriseDescriptionRules rather than
					// read from a single field.
					lignesCSV.Add(EntrepriseDescriptionRules.DonnerNom(client.Entreprise.Description));
					lignesCSV.Add(client.Entreprise.Description.Prenom);
					lignesCSV.Add(client.Code);

					// For a company, the head-office address fills the same columns that the
					// person's address fills above.
					lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.Pays);
					if (client.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse != null)
					{
						lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					if (client.Entreprise.Description.AdresseSiegeSocial.Complement != null)
					{
						lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.Complement.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.CodePostal);
					lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.Commune);
					lignesCSV.Add(client.Entreprise.Description.AdresseSiegeSocial.CodeInseeCommune);

					lignesCSV.Add(client.Entreprise.Coordonnees.TelephoneFixe);
					lignesCSV.Add(client.Entreprise.Coordonnees.TelephonePortable);
					lignesCSV.Add(client.Entreprise.Coordonnees.TelephoneFax);
					lignesCSV.Add(client.Entreprise.Coordonnees.Email);
					lignesCSV.Add(client.Entreprise.Coordonnees.SiteWeb);
				}

				// Tax country and billing type, each empty when billing information is missing;
				// the billing type is written as its enum data value.
				lignesCSV.Add(client.InformationsFacturation != null ? client.InformationsFacturation.PaysTaxationId : string.Empty);
				lignesCSV.Add(client.InformationsFacturation != null ? EnumHelper.GetDataValue<TiersCst.TypeFacturationEnum>(client.InformationsFacturation.TypeFacturation) : string.Empty);

				// Creation and modification dates use the fixed dd/MM/yyyy pattern whatever the
				// culture.
				lignesCSV.Add(client.InformationsGRC.DtCreation.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
				lignesCSV.Add(client.InformationsGRC.DtModification.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

				if (client.InformationsFacturation != null)
				{
					lignesCSV.Add(client.InformationsFacturation.SituationTVA);
					lignesCSV.Add(client.InformationsFacturation.CategorieTarifaire);
					// Numeric values use the current culture's ToString, so the decimal separator
					// follows the machine's settings.
					lignesCSV.Add(client.InformationsFacturation.RemisePied.ToString());
					lignesCSV.Add(client.InformationsFacturation.RemiseLigne.ToString());
					lignesCSV.Add(client.InformationsFacturation.DelaiReglement);
					lignesCSV.Add(client.InformationsFacturation.ModeReglement);
					lignesCSV.Add(client.InformationsFacturation.EncoursAutorise.ToString());

					// Sales representative code; empty when the id matches none in the list.
					Representant representant = listeRepresentant.FirstOrDefault(r => GuidHelper.IsEqual(r.Id, client.InformationsFacturation.RepresentantId));
					lignesCSV.Add(representant != null ? representant.Code : string.Empty);
					lignesCSV.Add(client.InformationsFacturation.Taux.ToString());
				}
				else
				{
					// Nine empty fields, matching the nine values written in the branch above
					// (SituationTva through Taux).
					for (int i = 0; i < 9; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				// The predicate checks for billing information itself, so a client without it
				// simply gets an empty depot field.
				Depot depot = listeDepot.FirstOrDefault(d => client.InformationsFacturation != null && GuidHelper.IsEqual(d.Id, client.InformationsFacturation.DepotId));
				lignesCSV.Add(depot != null ? depot.Code : string.Empty);

				// The works-council code is looked up only among the clients in this same export;
				// one that is not exported leaves the field empty.
				ClientSaisie clientComite = listeClient.FirstOrDefault(c => GuidHelper.IsEqual(c.Id, client.ComiteEntrepriseId));
				lignesCSV.Add(clientComite != null ? clientComite.Code : string.Empty);

				if (client.Entreprise != null && client.Entreprise.Siren != null && client.Etablissement != null && client.Etablissement.Nic != null)
				{
					// SIRET is built by joining SIREN and NIC; for example "123456789" + "00012"
					// gives "12345678900012". It is written only when all four parts are present.
					string codeSiret = client.Entreprise.Siren + client.Etablissement.Nic;
					lignesCSV.Add(codeSiret);
				}
				else
				{
					lignesCSV.Add(string.Empty);
				}

				lignesCSV.Add(client.Entreprise != null ? client.Entreprise.Siren : string.Empty);
				lignesCSV.Add(client.Entreprise != null ? client.Entreprise.NrTvaIntracommunautaire : string.Empty);

				// Share capital is written only for a company whose description holds a value.
				if (client.Entreprise != null && client.Entreprise.Description != null && client.Entreprise.Description.MontantCapital.HasValue)
				{
					lignesCSV.Add((client.Entreprise.Description.MontantCapital.ToString()));
				}
				else
				{
					lignesCSV.Add(string.Empty);
				}

				lignesCSV.Add(client.Entreprise != null ? client.Entreprise.LieuInscriptionRCS : string.Empty);

				// Three accounting accounts, or three empty fields.
				if (client.InformationsComptables != null)
				{
					lignesCSV.Add(client.InformationsComptables.CompteComptable);
					lignesCSV.Add(client.InformationsComptables.CompteCentralisateur);
					lignesCSV.Add(client.InformationsComptables.CompteCentralisateurPrimeur);
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				// Three grouping types for delivery notes, orders and reservations, or three empty
				// fields.
				if (client.RegroupementsTransfertsDocuments != null)
				{
					lignesCSV.Add(client.RegroupementsTransfertsDocuments.TypeRegroupementBL);
					lignesCSV.Add(client.RegroupementsTransfertsDocuments.TypeRegroupementCM);
					lignesCSV.Add(client.RegroupementsTransfertsDocuments.TypeRegroupementRS);
				}
				else
				{
					for (int i = 0; i < 3; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				// Delivery columns come from the address flagged as default, falling back to the
				// first address in the list.
				if (!EnumerableHelper.IsNullOrEmpty(client.AdressesLivraison))
				{
					AdresseLivraison adresse = client.AdressesLivraison.FirstOrDefault(x => x.AdresseParDefaut);
					if(adresse == null)
					{
						adresse = client.AdressesLivraison.FirstOrDefault();
					}

					// Delivery title label by id; empty when not found.
					Titre titre = listeTitre.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, adresse.TitreId));
					lignesCSV.Add(titre != null ? titre.Libelle : string.Empty);
					lignesCSV.Add(adresse.NomNaissance);
					lignesCSV.Add(adresse.Prenom);
					lignesCSV.Add(adresse.Adresse.Pays);
					if (adresse.Adresse.LibelleAdresse != null)
					{
						lignesCSV.Add(adresse.Adresse.LibelleAdresse.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					if (adresse.Adresse.Complement != null)
					{
						lignesCSV.Add(adresse.Adresse.Complement.Replace(Environment.NewLine, " "));
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					lignesCSV.Add(adresse.Adresse.CodePostal);
					lignesCSV.Add(adresse.Adresse.Commune);
					lignesCSV.Add(adresse.Adresse.CodeInseeCommune);
					lignesCSV.Add(adresse.Coordonnees.TelephoneFixe);
					lignesCSV.Add(adresse.Coordonnees.TelephonePortable);
					lignesCSV.Add(adresse.Coordonnees.TelephoneFax);

					// Only an email flagged as default is written; if none is flagged the field is
					// empty even when emails exist.
					if(!EnumerableHelper.IsNullOrEmpty(adresse.Emails))
					{
						Email emailDefaut = adresse.Emails.FirstOrDefault(x => x.Defaut);
						lignesCSV.Add(emailDefaut != null ? emailDefaut.Adresse : string.Empty);
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					// Carrier code by id; empty when not found.
					Transporteur transporteur = listeTransporteur.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, adresse.TransporteurId));
					lignesCSV.Add(transporteur != null ? transporteur.Code : string.Empty);
					lignesCSV.Add(adresse.TypeFacturationPortId);

					// Day names are the DayOfWeek enum names, each followed by ";", for example
					// Monday and Friday give "Monday;Friday;".
					if (!EnumerableHelper.IsNullOrEmpty(adresse.JoursSemaine))
					{
						string jours = string.Empty;
						foreach (DayOfWeek day in adresse.JoursSemaine)
						{
							jours += day.ToString() + ";";
						}

						lignesCSV.Add(jours);
					}
					else
					{
						lignesCSV.Add(string.Empty);
					}

					// Line breaks are replaced before the rich text is converted to plain text.
					lignesCSV.Add(!EnumerableHelper.IsNullOrEmpty(adresse.Remarques) ? RTFHelper.RTFToText(adresse.Remarques.Replace(Environment.NewLine, " ")) : string.Empty);
				}
				else
				{
					// Seventeen empty fields, matching LivraisonTitre through LivraisonRemarques.
					for (int i = 0; i < 17; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				if (client.InformationsGRC != null)
				{
					// Unlike the creation dates above, this date uses the current culture's short
					// date format.
					lignesCSV.Add(client.InformationsGRC.DtDernierDocument.HasValue ? client.InformationsGRC.DtDernierDocument.Value.ToShortDateString() : string.Empty);

					// Commercial profile code by id; empty when not found.
					ProfilCommercial profilCommercial = listeProfilCommerciaux.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, client.InformationsGRC.ProfilCommercialId));
					lignesCSV.Add(profilCommercial != null ? profilCommercial.Code : string.Empty);
					// Booleans are exported as "O" or "N" throughout this file.
					lignesCSV.Add(client.InformationsGRC.AccepteContactsCommerciaux ? "O" : "N");
					lignesCSV.Add(client.InformationsGRC.MoyenContactPreferentiel);
				}
				else
				{
					// Four empty fields, matching the four relationship-management columns above.
					for (int i = 0; i < 4; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				// Notes are stored as rich text and exported as plain text.
				lignesCSV.Add(RTFHelper.RTFToText(client.BlocNotes));

				if (client.InformationsAccises != null)
				{
					lignesCSV.Add(client.InformationsAccises.NrAcciseDeclarant);
					lignesCSV.Add(client.InformationsAccises.NrAcciseEntrepot);
					lignesCSV.Add(client.InformationsAccises.NrCVIEVV);
					// The excise status is written as its enum data value.
					lignesCSV.Add(EnumHelper.GetDataValue<StatutMvtProduitSoumisAccisesEnum>(client.InformationsAccises.StatutMvtProduitSoumisAccises));
					lignesCSV.Add(client.InformationsAccises.EstDebitantBoissons ? "O" : "N");
					lignesCSV.Add(client.InformationsAccises.EstSoumisDSAExo ? "O" : "N");
					lignesCSV.Add(client.InformationsAccises.NrUT);
				}
				else
				{
					// Seven empty fields, matching the seven excise columns.
					for (int i = 0; i < 7; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}

				// Bank columns come only from the company's account flagged as default; a person,
				// or a company with no default account, gets seven empty fields.
				if (client.Entreprise != null && !EnumerableHelper.IsNullOrEmpty(client.Entreprise.ComptesBancaires))
				{
					CompteBancaire compte = client.Entreprise.ComptesBancaires.FirstOrDefault(x => x.EstDefaut);
					if(compte != null)
					{
						lignesCSV.Add(compte.CodeBanque);
						lignesCSV.Add(compte.CodeGuichet);
						lignesCSV.Add(compte.CleRib);
						lignesCSV.Add(compte.Domiciliation);
						lignesCSV.Add(compte.Iban);
						lignesCSV.Add(compte.CodeBic);

						if (!EnumerableHelper.IsNullOrEmpty(compte.ListeAutorisations))
						{
							// The RUM column takes the mandate flagged as default, otherwise the
							// first mandate on the account.
							ReferenceUniqueMandat mandat = compte.ListeAutorisations.FirstOrDefault(x => x.Defaut);

							if(mandat == null)
							{
								mandat = compte.ListeAutorisations.FirstOrDefault();
							}
							
							
							lignesCSV.Add(mandat != null ? mandat.Numero : string.Empty);
						}
						else
						{
							lignesCSV.Add(string.Empty);
						}
					}
					else
					{
						// No default account: seven empty fields, from bank code through RUM.
						for (int i = 0; i < 7; i++)
						{
							lignesCSV.Add(string.Empty);
						}
					}
				}
				else
				{
					// No company or no accounts: the same seven empty fields.
					for (int i = 0; i < 7; i++)
					{
						lignesCSV.Add(string.Empty);
					}
				}
				
				// Electronic-data-interchange columns; the paperless-invoice flag is written as
				// "O" or "N".
				lignesCSV.Add(client.InformationsEDI.GLNFacturation);
				lignesCSV.Add(client.InformationsEDI.GLNLivraison);
				lignesCSV.Add(client.InformationsEDI.DematerialisationFactures ? "O" : "N");

				// Free-zone order numbers run 1–6 for lists, 1–4 for text, 1–4 for numbers and 1–2
				// for dates, in the same order as the ZLibre header columns.
				for (int i = 1; i < 7; i++)
				{
						lignesCSV.Add(RecupererValeurZoneLibre(listeZonesLibres, listeTiersZoneLibreListeValeur, client, i, TypeZoneLibreTiersEnum.Liste));
				}

				for (int i = 1; i < 5; i++)
				{
					lignesCSV.Add(RecupererValeurZoneLibre(listeZonesLibres, listeTiersZoneLibreListeValeur, client, i, TypeZoneLibreTiersEnum.Alpha));
				}

				for (int i = 1; i < 5; i++)
				{
					lignesCSV.Add(RecupererValeurZoneLibre(listeZonesLibres, listeTiersZoneLibreListeValeur, client, i, TypeZoneLibreTiersEnum.Numerique));
				}

				for (int i = 1; i < 3; i++)
				{
					lignesCSV.Add(RecupererValeurZoneLibre(listeZonesLibres, listeTiersZoneLibreListeValeur, client, i, TypeZoneLibreTiersEnum.Date));
				}

				#region Partie Contact

				// Each contact appends exactly 17 values in header order, and contacts are written
				// in the order of the client's list.
				foreach (ContactTiersGC contactTiers in client.ListeContactTiers)
				{
					if (contactTiers.ContactTiersCFGIP != null)
					{
						if (contactTiers.ContactTiersCFGIP.Contact != null)
						{
							// The title is looked up only when the contact has a description.
							Titre titre = contactTiers.ContactTiersCFGIP.Contact.Description != null ? listeTitre.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, contactTiers.ContactTiersCFGIP.Contact.Description.Titre)) : null;
							lignesCSV.Add(titre != null ? titre.Libelle : string.Empty);
							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description != null ? contactTiers.ContactTiersCFGIP.Contact.Description.NomUsage : string.Empty);
							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Prenom);

							if (contactTiers.ContactTiersCFGIP.Contact.Description != null)
							{
								// The country column carries the nationality's ISO alpha-3 code.
								lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.PaysNationalite != null ? contactTiers.ContactTiersCFGIP.Contact.Description.PaysNationalite.CodeIsoAlpha3 : string.Empty);
								if (contactTiers.ContactTiersCFGIP.Contact.Description.Adresse != null && contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse != null)
								{
									lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.LibelleAdresse.Replace(Environment.NewLine, " "));
								}
								else
								{
									lignesCSV.Add(string.Empty);
								}

								if (contactTiers.ContactTiersCFGIP.Contact.Description.Adresse != null && contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.Complement != null)
								{
									lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.Complement.Replace(Environment.NewLine, " "));
								}
								else
								{
									lignesCSV.Add(string.Empty);
								}

								lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.Adresse != null ? contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.CodePostal : string.Empty);
								lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.Adresse != null ? contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.Commune : string.Empty);
								lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Description.Adresse != null ? contactTiers.ContactTiersCFGIP.Contact.Description.Adresse.CodeInseeCommune : string.Empty);
							}
							else
							{
								// Six empty fields, for country through INSEE code, when the
								// contact has no description.
								for (int i = 0; i < 6; i++)
								{
									lignesCSV.Add(string.Empty);
								}
							}

							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Coordonnees != null ? contactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFixe : string.Empty); 
							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Coordonnees != null ? contactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephonePortable : string.Empty); 
							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Coordonnees != null ? contactTiers.ContactTiersCFGIP.Contact.Coordonnees.TelephoneFax : string.Empty); 
							lignesCSV.Add(contactTiers.ContactTiersCFGIP.Contact.Coordonnees != null ? contactTiers.ContactTiersCFGIP.Contact.Coordonnees.Email : string.Empty); 
						}
						else
						{
							// Thirteen empty fields, title through email, when there is no contact
							// record.
							for (int i = 0; i < 13; i++)
							{
								lignesCSV.Add(string.Empty);
							}
						}

						// The comment fills the ContactBlocNotes column and is converted from rich
						// text.
						lignesCSV.Add(RTFHelper.RTFToText(contactTiers.ContactTiersCFGIP.Commentaire));
					}
					else
					{
						// Fourteen empty fields, covering the 13 contact fields plus the comment,
						// when the link object is missing.
						for (int i = 0; i < 14; i++)
						{
							lignesCSV.Add(string.Empty);
						}
					}

					// These three flags are written for every contact, even when the inner records
					// are missing.
					lignesCSV.Add(contactTiers.AccepteContactsComm ? "O" : "N");
					lignesCSV.Add(contactTiers.ResponsableFacturation ? "O" : "N");
					lignesCSV.Add(contactTiers.ResponsableLivraison ? "O" : "N");
				}
				#endregion

				// The row is stored as an array; nothing is written to disk until every client has
				// been processed.
				donneesCsv.Add(lignesCSV.ToArray());

				// Each client is reported as a success, using its own code.
				RapportSynchroConnecteur rapport = new RapportSynchroConnecteur();
				rapport.Code = client.Code;
				rapport.EstEnErreur = false;
				rapport.TypeDonneesSyncho = TypeDonneesSynchroConnecteurEnum.Client;

				listeRapportSynchro.Add(rapport);
			}

			DateTime now = DateTime.Now;
			// File name is "<dossier code>_CLIENTS_<ddMMyyyy>_<HHmmss>.csv". The file is created
			// only here, so an exception while building rows leaves no file.
			using (CSVDataWriter csvWriter = new CSVDataWriter(Path.Combine(cheminExport, string.Format(CultureInfo.InvariantCulture, "{0}_CLIENTS_{1}_{2}.csv", InfosDossierUIContext.DefaultContext.CodeDossier, now.ToString("ddMMyyyy", CultureInfo.CurrentCulture), now.ToString("HHmmss", CultureInfo.CurrentCulture))), CultureInfo.CurrentCulture))
			{
				csvWriter.FieldSeparator = ';';
				csvWriter.TextFieldDelimitor = '\"';
				csvWriter.TextFieldDelimitorCondition = TextFieldDelimitorWritingCondition.WhenNecessary;

				// The header array comes first in the list, so it becomes the first line of the
				// file.
				foreach (string[] ligne in donneesCsv)
				{
					csvWriter.Write(ligne);
				}
			}
			return listeRapportSynchro;
		}

		/// <summary>
		/// R√©cup√©rer la valeur de la zone libre en fonction de son type/ordre/g√©n√©ralit√©
		/// </summary>
		/// <param name="listeZonesLibres">la liste des zones libres</param>
		/// <param name="listeTiersZoneLibreListeValeur">la liste des zones libres de type liste</param>
		/// <param name="client">le client</param>
		/// <param name="ordre">l'ordre de o la valeur de ZL</param>
		/// <param name="typeZoneLibre">le type de la zone libre</param>
		/// <returns>la valeur sous forme de string</returns>
		private static string RecupererValeurZoneLibre(List<TiersZoneLibre> listeZonesLibres, IEnumerable<TiersZoneLibreListeValeur> listeTiersZoneLibreListeValeur, ClientSaisie client, int ordre, TypeZoneLibreTiersEnum typeZoneLibre)
		{
			// Returns an empty string when the zone is not defined, the client has no value for
			// it, or the value is empty.
			string valeur = string.Empty;
			// A zone definition is matched on both its order and its type. For example, order 2
			// with type Alpha finds the second text zone, which feeds the ZLibreAlpha02 column.
			TiersZoneLibre tiersZoneLibre = listeZonesLibres.FirstOrDefault(x => x.Ordre == ordre && x.TypeZoneLibre == typeZoneLibre);
			if(tiersZoneLibre != null)
			{
				// The client's value is matched by type and by the zone definition's id.
				ValeurZoneLibreTiers valeurZoneLibre = client.ListeValeursZonesLibresTiers.ValeursZonesLibres.FirstOrDefault(x => x.TypeZoneLibre == typeZoneLibre && GuidHelper.IsEqual(x.ZoneLibreId, tiersZoneLibre.Id));

				if (valeurZoneLibre != null)
				{
					if (typeZoneLibre == TypeZoneLibreTiersEnum.Liste)
					{
						// For a list zone, the code of the chosen list entry is exported, not its
						// id; an id matching no entry gives an empty field.
						var listeValeur = listeTiersZoneLibreListeValeur.FirstOrDefault(x => GuidHelper.IsEqual(x.Id, valeurZoneLibre.ValeurListeId));
						if (listeValeur != null)
						{
							valeur = listeValeur.Code;
						}
					}
					else if (typeZoneLibre == TypeZoneLibreTiersEnum.Alpha)
					{
						// Text is exported as stored, with no line-break replacement.
						valeur = valeurZoneLibre.ValeurTexte;
					}
					else if (typeZoneLibre == TypeZoneLibreTiersEnum.Numerique)
					{
						if (valeurZoneLibre.ValeurNumerique.HasValue)
						{
							// Numbers use the current culture's formatting.
							valeur = valeurZoneLibre.ValeurNumerique.Value.ToString(CultureInfo.CurrentCulture);
						}
					}
					else if (typeZoneLibre == TypeZoneLibreTiersEnum.Date)
					{
						if (valeurZoneLibre.ValeurDate.HasValue)
						{
							// Dates use the current culture's short date format.
							valeur = valeurZoneLibre.ValeurDate.Value.ToShortDateString();
						}
					} 
				}
			}
			return valeur;
		}
		#region Correspondances Connecteurs

		/// <summary>
		/// Transformer les correspondances de produits connecteurs en correspondanceUI
		/// </summary>
		/// <param name="dicoCorrespondance">Dictionnaire de correspondances</param>
		/// <param name="connecteurId">Id du connecteur</param>
		/// <returns>Liste de correspondances UI</returns>
		public static List<CorrespondanceProduitConnecteurUI> TransformerCorrespondanceProduitConnecteur(Dictionary<Guid, CorrespondanceProduitConnecteur> dicoCorrespondance, Guid connecteurId)
		{
			// Each dictionary entry becomes one UI row, with the key used as the product id.
			List<CorrespondanceProduitConnecteurUI> listeCorrespondanceUI = new List<CorrespondanceProduitConnecteurUI>();

			foreach (KeyValuePair<Guid, CorrespondanceProduitConnecteur> keyValuePair in dicoCorrespondance)
			{
				CorrespondanceProduitConnecteurUI correspondanceUI = new CorrespondanceProduitConnecteurUI();
				correspondanceUI.ProduitId = keyValuePair.Key;
				correspondanceUI.Correspondance = keyValuePair.Value;

				// A correspondence with no connector id is treated as new and is given this
				// connector and the product id from the key; one that already has a connector id
				// keeps its ids unchanged.
				if (GuidHelper.IsNullOrEmpty(correspondanceUI.Correspondance.ConnecteurId))
				{
					correspondanceUI.Correspondance.ConnecteurId = connecteurId;
					correspondanceUI.Correspondance.ProduitId = correspondanceUI.ProduitId;
				}
				
				listeCorrespondanceUI.Add(correspondanceUI);
			}
			return listeCorrespondanceUI;
		}

		/// <summary>
		/// Transformer les correspondances de produits connecteurs UI
		/// </summary>
		/// <param name="listeCorrespondanceUI">liste de correspondances de produits connecteurs UI</param>
		/// <returns>Liste de correspondances</returns>
		public static List<CorrespondanceProduitConnecteur> TransformerCorrespondanceProduitConnecteur(List<CorrespondanceProduitConnecteurUI> listeCorrespondanceUI)
		{
			// The inverse of the overload above: returns the wrapped correspondences in the order
			// of the UI list.
			List<CorrespondanceProduitConnecteur> listeCorrespondance = new List<CorrespondanceProduitConnecteur>();

			foreach (CorrespondanceProduitConnecteurUI correspondanceUI in listeCorrespondanceUI)
			{
				listeCorrespondance.Add(correspondanceUI.Correspondance);
			}

			return listeCorrespondance;
		}

		/// <summary>
		/// Transformer les correspondances de tiers connecteurs en correspondances UI
		/// </summary>
		/// <param name="correspondanceTiersConnecteurs">Liste de correspondances de tiers connecteurs</param>
		/// <param name="clientListes">Liste de clients</param>
		/// <param name="fournisseurListes">Liste de fournisseurs</param>
		/// <returns>Liste de correspondances UI</returns>
		public static List<CorrespondanceTiersConnecteurUI> TransformerCorrespondanceTiersConnecteur(List<CorrespondanceTiersConnecteur> correspondanceTiersConnecteurs, List<ClientListe> clientListes, List<FournisseurListe> fournisseurListes)
		{
			// All three lists are required; the lookups below expect each client id and each
			// supplier id to be unique.
			Requires.NotNull(correspondanceTiersConnecteurs, "correspondanceTiersConnecteurs");
			Requires.NotNull(clientListes, "clientListes");
			Requires.NotNull(fournisseurListes, "fournisseurListes");

			List<CorrespondanceTiersConnecteurUI> listeCorrespondanceUI = new List<CorrespondanceTiersConnecteurUI>();

			// Indexing by Id gives a direct lookup per correspondence; ToDictionary throws if two
			// items share an Id.
			Dictionary<Guid, ClientListe> dicoClients = clientListes.ToDictionary(x => x.Id);
			Dictionary<Guid, FournisseurListe> dicoFournisseurs = fournisseurListes.ToDictionary(x => x.Id);

			foreach (CorrespondanceTiersConnecteur correspondanceConnecteur in correspondanceTiersConnecteurs)
			{
				CorrespondanceTiersConnecteurUI correspondanceUI = new CorrespondanceTiersConnecteurUI();
				ClientListe clientListe;

				// Clients are checked before suppliers, so an id present in both lists resolves to
				// the client.
				if (dicoClients.TryGetValue(correspondanceConnecteur.TiersId, out clientListe))
				{
					correspondanceUI.Correspondance = correspondanceConnecteur;
					correspondanceUI.CodeTiersGC = clientListe.Code;
					correspondanceUI.Nom = clientListe.Nom;
					correspondanceUI.Prenom = clientListe.Prenom; 
					correspondanceUI.CodePostal = clientListe.CodePostal;
					correspondanceUI.Commune = clientListe.Commune;

					// Each row carries the original correspondence plus the third party's code,
					// name, first name, postal code and town, for display.
					listeCorrespondanceUI.Add(correspondanceUI);
				}
				else
				{
					FournisseurListe fournisseur;
					// A correspondence whose third party is in neither list is left out of the
					// result.
					if (dicoFournisseurs.TryGetValue(correspondanceConnecteur.TiersId, out fournisseur))
					{
						correspondanceUI.Correspondance = correspondanceConnecteur;
						correspondanceUI.CodeTiersGC = fournisseur.Code;
						correspondanceUI.Nom = fournisseur.Nom;
						correspondanceUI.Prenom = fournisseur.Prenom;
						correspondanceUI.CodePostal = fournisseur.CodePostal;
						correspondanceUI.Commune = fournisseur.Commune;

						listeCorrespondanceUI.Add(correspondanceUI);
					}
				}
			}

			// The result can be shorter than the input because unmatched correspondences are
			// dropped.
			return listeCorrespondanceUI;
		}

		#endregion

		#region UI Homonymie Tiers
		/// <summary>
		/// Alimenter le dictionnaire de correspondances d'homonymie avec des informations concernant les tiers homonymes dans le connecteur
		/// </summary>
		/// <param name="dicoCodeTiersHomonymeConnecteur">Le dictionnaire des tiers homonymes du connecteur</param>
		/// <param name="tiersConnecteurs">Les tiers connecteurs</param>
		public static void AlimenterDictionnaireCorrespondanceTiersConnecteurHomonymieUI(Dictionary<string, CorrespondanceTiersConnecteurHomonymieUI> dicoCodeTiersHomonymeConnecteur, TiersConnecteur tiersConnecteurs)
		{
			// The dictionary belongs to the caller and is filled in place, so calling this once
			// per connector third party builds up a single lookup.
			Requires.NotNull(dicoCodeTiersHomonymeConnecteur, "dicoCodeTiersHomonymeConnecteur");
			Requires.NotNull(tiersConnecteurs, "tiersConnecteurs");

			// Entries are keyed by the homonym's code.
			foreach (TiersHomonymeConnecteur tiersHomonymes in tiersConnecteurs.ListeHomonyme)
			{
				// The first entry for a code wins: later homonyms with the same code, including
				// those from earlier calls, leave the existing entry unchanged.
				if (!dicoCodeTiersHomonymeConnecteur.ContainsKey(tiersHomonymes.Tiers.Code))
				{
					// The label comes from ConnecteurRules for this homonym, and the code is
					// repeated inside the entry for display.
					dicoCodeTiersHomonymeConnecteur.Add(tiersHomonymes.Tiers.Code, new CorrespondanceTiersConnecteurHomonymieUI { Code = tiersHomonymes.Tiers.Code, Libelle = ConnecteurRules.DonnerLibelleTiersHomonymeConnecteur(tiersHomonymes) });
				}
			}
		}
		#endregion
		#endregion
	}
}
