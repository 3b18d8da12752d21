/*
 * Connects the managed import screens to a native host through named string commands. Commands
 * arriving from the native side reach CallFromNativeWorld, which matches the command name against
 * the constants below. It then opens an assistant or runs an import module, and for some commands
 * writes a serialized answer into the event result. The public Sauver methods and
 * OuvrirFenetreChoixImportSoftRioja go the other way, sending a command name and a serialized
 * payload through ExecuteToNativeWorld. Import reports cross the boundary as ImportRapportInterop,
 * with the status as text and line errors flattened into "line=message" strings, and the two
 * private transform methods convert them to and from MessageRapportErreurUI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Import.Produits;
using Lanlavik.GC.Common.Tools.UI;
using Lanlavik.GC.GestionCom.Moteur;
using Lanlavik.GC.DossierTech;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Import.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.GestionCom.UI;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Both directions use the InteropServiceBase plumbing; the class itself supplies the command
    /// names, the payloads and the dispatch on incoming commands.
    /// </summary>
    internal class ImportStandardInteropUIManager : InteropServiceBase, IImportStandardInteropUIManager
	{
        #region Constants

		private const string ClassNameInterop = "TImportStandardInteropUIManager";

		/// <summary>Commande d'ouverture de l'assistant d'import des articles</summary>
		private const string CommandOuvrirAssistantConfigImportArticle = "OuvrirAssistantConfigImportArticle";
		/// <summary>Commande d'import de la famille article
		/// </summary>

		private const string CommandImporterFamilleArticle = "ImporterFamilleArticle";

		/// <summary>Commande d'import inventaire contenant
		/// </summary>
		private const string CommandImporterInventaireContenant = "ImporterInventaireContenant";

		/// <summary>Commande d'import inventaire article
		/// </summary>
		private const string CommandImporterInventaireArticle = "ImporterInventaireArticle";
		/// <summary>Commande d'import parametrage cuve
		/// </summary>
		private const string CommandImporterParametrageCuveSoftRioja = "ImporterParametrageCuveSoftRioja";

		/// <summary>Commande d'envoi du rapport au standard
		/// </summary>
		private const string CommandEnvoyerRapport = "EnvoyerRapport";

		/// <summary>Commande d'ouverture assistant d'import client
		/// </summary>
		private const string CommandOuvrirRecupClient = "OuvrirAssistantImportClient";

		/// <summary>Commande d'ouverture assistant d'import fournisseur
		/// </summary>
		private const string CommandOuvrirRecupFournisseur = "OuvrirAssistantImportFournisseur";

		/// <summary>Commande d'import situtaion TVA
		/// </summary>
		private const string CommandImporterSituationTva = "ImporterSituationTva";

		/// <summary>Commande d'import delais règlement
		/// </summary>
		private const string CommandImporterDelaisReglement = "ImporterDelaisReglement";
		/// <summary>Commande d'import mode règlement
		/// </summary>
		private const string CommandImporterModeReglement = "ImporterModeReglement";

		/// <summary>Commande d'import catégories tarifaires
		/// </summary>
		private const string CommandImporterCategoriesTarifaires = "ImporterCategTarifaire";
        #endregion

        /// <summary>
        /// Méthode de traduction de la class Interop en MessageRapportErreurUI
        /// </summary>
        /// <param name="unRapportImport">le rapport de d'import à convertir en Objet UI</param>
	    private static MessageRapportErreurUI TransformerUnRapportInteropEnMessageRapportUI(ImportRapportInterop unRapportImport)
	    {
            var unMessageRapportErreurUI = new MessageRapportErreurUI();
            unMessageRapportErreurUI.Libelle = unRapportImport.Libelle;

            // Status text maps to the enum only on an exact, case-sensitive match; any other text,
            // null included, reaches the default branch and becomes Aucun.
            switch (unRapportImport.StatusImport)
            {
                case "AUCUN":
                    unMessageRapportErreurUI.StatutImport = StatutImportEnum.Aucun;
                    break;
                case "ERREUR":
                    unMessageRapportErreurUI.StatutImport = StatutImportEnum.Erreur;
                    break;
                case "PARTIEL":
                    unMessageRapportErreurUI.StatutImport = StatutImportEnum.Partiel;
                    break;
                case "VALIDE":
                    unMessageRapportErreurUI.StatutImport = StatutImportEnum.Valide;
                    break;
                default:
                    unMessageRapportErreurUI.StatutImport = StatutImportEnum.Aucun;
                    break;
            }

            // Renamed codes and file errors are plain string lists, copied item by item in their
            // original order.
            foreach (var item in unRapportImport.ListeCodesRenommes.Items)
            {
                unMessageRapportErreurUI.CodesRenommes.Add(item.Valeur);
            }

            foreach (var item in unRapportImport.ListeErreursFichier.Items)
            {
                unMessageRapportErreurUI.ErreursFichier.Add(item.Valeur);
            }

            // Line errors arrive flat, one "line=message" entry each, and are regrouped into one
            // list per line number. indexLigne holds the line being collected and listeErreurLigne
            // holds its messages; a group is stored when the line number changes, or on the final
            // entry. Example: "3=A", "3=B", "5=C" stores 3 → [A, B] when 5 appears, then 5 → [C]
            // on the last entry.
            int indexLigne = 0;
            int tampIndexLigne = 0;
            List<string> listeErreurLigne = new List<string>();

            int nbErreurLigne = unRapportImport.ListeErreursLigne.Items.Count;

            for (int i = 0; i <= nbErreurLigne - 1; i++)
            {
                // An entry with no '=' or with more than one splits into a count other than two,
                // so the whole entry is skipped, including a message whose own text holds '='.
                string[] erreurLigne = unRapportImport.ListeErreursLigne.Items[i].Valeur.Split('=');
                if (erreurLigne.Length == 2) // normalement qu'un =
                {
                    // The prefix is parsed with the current culture, matching the ToString used on
                    // the encoding side; a non-numeric prefix makes Convert.ToInt32 throw
                    // FormatException.
                    tampIndexLigne = Convert.ToInt32(erreurLigne[0], CultureInfo.CurrentCulture);
                    // Grouping relies on all entries of one line being adjacent, which is how
                    // TransformerUnMessageRapportUIEnRapportInterop writes them.
                    if (tampIndexLigne != indexLigne)
                    {
                        if (indexLigne != 0)
                        {
                            unMessageRapportErreurUI.ErreursLigne.Add(indexLigne, listeErreurLigne);
                            // A fresh list is needed because the stored one is now referenced by
                            // ErreursLigne; clearing it instead would also empty the group that
                            // was just stored.
                            listeErreurLigne = new List<string>();
                        }
                        indexLigne = tampIndexLigne;
                    }

                    listeErreurLigne.Add(erreurLigne[1]);

                    // The last group has no later change of line number to flush it, so it is
                    // stored here under the line number of the final entry.
                    if (i == (nbErreurLigne - 1))
                        unMessageRapportErreurUI.ErreursLigne.Add(tampIndexLigne, listeErreurLigne);
                }
            }


            return unMessageRapportErreurUI;
	    }

        /// <summary>
        /// Méthode de traduction d'une classe TMessageRapportErreurUI en une classe RapportImportInterop
        /// </summary>
        /// <param name="unMessageRapportErreurUI">le message d'erreur à convertir en Objet Interop</param>
        private static ImportRapportInterop TransformerUnMessageRapportUIEnRapportInterop(MessageRapportErreurUI unMessageRapportErreurUI)
        {
            var unMessageRapportErreurUIInterop = new ImportRapportInterop();
            unMessageRapportErreurUIInterop.Libelle = unMessageRapportErreurUI.Libelle;

            // Reverse of the decoding mapping; the default branch catches enum values outside the
            // four named ones and sends AUCUN.
            switch (unMessageRapportErreurUI.StatutImport)
            {
                case StatutImportEnum.Aucun:
                    unMessageRapportErreurUIInterop.StatusImport = "AUCUN";
                    break;
                case StatutImportEnum.Erreur:
                    unMessageRapportErreurUIInterop.StatusImport = "ERREUR";
                    break;
                case StatutImportEnum.Partiel:
                    unMessageRapportErreurUIInterop.StatusImport = "PARTIEL";
                    break;
                case StatutImportEnum.Valide:
                    unMessageRapportErreurUIInterop.StatusImport = "VALIDE";
                    break;
                default:
                    unMessageRapportErreurUIInterop.StatusImport = "AUCUN";
                    break;
            }

            foreach (var loopCodesRenommes in unMessageRapportErreurUI.CodesRenommes)
            {
                var stringCodesRenommes = new StringContainer2 { Valeur = loopCodesRenommes };
                unMessageRapportErreurUIInterop.ListeCodesRenommes.Items.Add(stringCodesRenommes);
            }

            foreach (var loopliste in unMessageRapportErreurUI.ErreursFichier)
            {
                var stringListe = new StringContainer2 { Valeur = loopliste };
                unMessageRapportErreurUIInterop.ListeErreursFichier.Items.Add(stringListe);
            }

            // Each line's messages become separate "line=message" entries, in ErreursLigne's
            // enumeration order, so all entries of one line stay adjacent for the decoder.
            // Example: 3 → [A, B] gives "3=A" then "3=B".
            foreach (var loopliste in unMessageRapportErreurUI.ErreursLigne)
            {
                foreach (var loopindice in loopliste.Value)
                {
                    var stringErreurLigne = new StringContainer2 { Valeur = loopliste.Key.ToString(CultureInfo.CurrentCulture) + "=" + loopindice };
                    unMessageRapportErreurUIInterop.ListeErreursLigne.Items.Add(stringErreurLigne);
                }
            }

            return unMessageRapportErreurUIInterop;
	    }

		/// <summary>
		/// Dispatches on the command name sent by the native side; each matched branch ends the
		/// call, and a command matching none of the constants leads to no action here.
		/// </summary>
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			//Ouvrir l'assistant interop d'import des articles
			if (e.Command.Equals(CommandOuvrirAssistantConfigImportArticle))
			{
				//On inititialise le nouvel objet Infos retour
				var infosRetour = new InfosRetourImport();

				// The first argument is true only when the native side passed exactly
				// "ConfigurerFichier"; infosRetour is handed to the assistant and then
				// SOAP-serialized into e.Result.
				UIFormProxy<SaisieAssistantImportProduitsFormProxy>.Instance.OuvrirAssistant(e.Arguments == "ConfigurerFichier", infosRetour);

				//On parametre les infos renvoyées dans le result
				e.Result = SoapFormater.Serialize(infosRetour);

				return;
			}

			//import de la famille article
			if (e.Command.Equals(CommandImporterFamilleArticle))
			{
                // The module's untyped result is cast directly, so a result of another type throws
                // InvalidCastException, while a null result leaves e.Result untouched and no
                // report is returned.
                var rapport = (MessageRapportErreurUI)new ImportFamArtModuleProxy().Execute(null);
			    if (rapport != null)
			    {
                    var rapportImportERP = TransformerUnMessageRapportUIEnRapportInterop(rapport);
			        // The single report is wrapped in a container because reports are exchanged as
			        // a list, the same shape that EnvoyerRapport decodes.
			        var container = new ImportRapportInteropContainer();
			        container.Items.Add(rapportImportERP);
			        e.Result = InteropHelper.SerializerObjet(container);
			    }
			    return;
			}

			//import de l'inventaire contenant
			if (e.Command.Equals(CommandImporterInventaireContenant))
			{
				// This import, the article inventory import and the parameter import run and
				// return without writing any result back.
				new ImportInventairesModuleProxy().Execute(null);
				return;
			}

			//import de l'inventaire article
			if (e.Command.Equals(CommandImporterInventaireArticle))
			{
				var importInventairesArticlesModule = new ImportInventairesArticlesModule();
				importInventairesArticlesModule.LancerImportInventairesArticles();
				return;
			}

			//import des parametres standards saisie viticole
			if (e.Command.Equals(CommandImporterParametrageCuveSoftRioja))
			{
				new ImportParametresModuleProxy().Execute(null);
				return;
			}

			//envoyer le rapport à ERP
            if (e.Command.Equals(CommandEnvoyerRapport))
            {
                // With null arguments nothing is written. Otherwise the report container is
                // decoded, each report is converted to a UI message, and all of them are written
                // as report files into the import parameter folder under the commercial-management
                // report name.
                if (e.Arguments != null)
                {
                    var container = e.Arguments.Deserialize<ImportRapportInteropContainer>();
                    var listeMessagesRapport = new List<MessageRapportErreurUI>();

                    foreach (var rapportImport in container.Items)
                    {
                        var messageRapportUi = TransformerUnRapportInteropEnMessageRapportUI(rapportImport);
                        listeMessagesRapport.Add(messageRapportUi);
                    }

                    RapportImportUIRules.CreerFichiersRapportImport(listeMessagesRapport, CommonCst.DossierImport.NomDossierParam, CommonCst.NomRapportImport.NomRapportImportGestCom);
                }
                return;
            }

			// Evenement de redirection vers l'assistant d'import des clients
			if (e.Command.Equals(CommandOuvrirRecupClient) || e.Command.Equals(CommandOuvrirRecupFournisseur))
			{
				// Both assistant commands share this branch; the tiers type starts as Client and
				// switches to Fournisseur only for the supplier command.
				TypeTiersEnum typeTiers = TypeTiersEnum.Client;
				if (e.Command.Equals(CommandOuvrirRecupFournisseur))
				{
					typeTiers = TypeTiersEnum.Fournisseur;
				}

                // The assistant is opened with the chosen tiers type, and no result is written
                // back to the native side.
                new AssistantImportTiersFormProxy().ShowDialog(typeTiers);
			}
		}

        /// <summary>
        /// Sauver la Situation TVA
        /// </summary>
        /// <param name="codeLibelleInteropSituationTVA">Collection dde GCCodeLibelleInterop situation TVA</param>
        public void SauverSituationTva(GCCodeLibelleInteropCollectionContainer codeLibelleInteropSituationTVA)
        {
            // Each Sauver method serializes its code/label collection and sends it to the native
            // side under its own command constant.
            ExecuteToNativeWorld(CommandImporterSituationTva, codeLibelleInteropSituationTVA.Serialize());
        }

        /// <summary>
        /// Sauver les délais de règlement
        /// </summary>
        /// <param name="codeLibelleDelaisRglt">Collection GCCodeLibelleInterop delai</param>
        public void SauverDelaisReglement(GCCodeLibelleInteropCollectionContainer codeLibelleDelaisRglt)
        {
            ExecuteToNativeWorld(CommandImporterDelaisReglement, codeLibelleDelaisRglt.Serialize());
        }

        /// <summary>
        /// Sauver les modes de règlement
        /// </summary>
        /// <param name="codeLibelleModeRglt">Collection GCCodeLibelleInterop mode</param>
        public void SauverModeReglement(GCCodeLibelleInteropCollectionContainer codeLibelleModeRglt)
        {
            ExecuteToNativeWorld(CommandImporterModeReglement, codeLibelleModeRglt.Serialize());
        }

        /// <summary>
        /// Sauver les catégories tarifaires
        /// </summary>
        /// <param name="codeLibelleCategorieTarifaire">Collection GCCodeLibelleInterop categorie tarifaire</param>
        public void SauverCategorieTarifaire(GCCodeLibelleInteropCollectionContainer codeLibelleCategorieTarifaire)
        {
            // The command text sent here is "ImporterCategTarifaire", which differs from the
            // constant's name; only the text is transmitted.
            ExecuteToNativeWorld(CommandImporterCategoriesTarifaires, codeLibelleCategorieTarifaire.Serialize());
        }

	    /// <summary>
	    /// méthode de lancement de fenetre de choix import SoftRioja
	    /// </summary>
	    public void OuvrirFenetreChoixImportSoftRioja()
	    {
	        // Unlike the Sauver methods, this call uses a literal command name and sends an empty
	        // string as its payload.
	        ExecuteToNativeWorld("OuvrirFenetreChoixImportSoftRioja", "");
	    }
    }
}
