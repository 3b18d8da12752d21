using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Entities.Messages;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.MailingEnregistrable;
using Lanlavik.GC.Common.Main;
using Lanlavik.GC.Common.RechercheMem;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Documents.Avoirs;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Reports;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Progiciel.Common.Rowsets.ESessionBL;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Proxy du service report
	/// </summary>
	public class ReportGInteropServiceProxy
	{
		private ReportGInteropServiceProxy()
		{
		}

		/// <summary>
		/// The proxy holds one service instance for the whole process, created when the class is
		/// first used; the private constructor prevents any other instance.
		/// </summary>
		private static IReportGInteropService _instance = new ReportGInteropService();
		/// <summary>
		/// Sous jacent ar le service COM
		/// </summary>
		public static IReportGInteropService Instance { get { return _instance; } }
	}
	/// <summary>
	/// Classe d'interopérabilité COM
	/// Service de gestion des report Gestion Commerciale
	/// </summary>
	public class ReportGInteropService : InteropServiceBase, IReportGInteropService
	{

		/// <summary>
		/// Nom de la classe COM pour accéder aux méthodes d'interopérabilité
		/// </summary>
		private const String ClassNameInterop = "TReportGInteropManager";


		/// <summary>
		/// Traitement côté natif
		/// </summary>
		/// <param name="sender">l'objet sender</param>
		/// <param name="e">les arguments venant de l'objet appelant</param>
		protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
		{
		}

		/// <summary>
		/// Imprimer le stock simple
		/// </summary>
		/// <param name="codeForme">code forme retenu</param>
		public void ImprimerStockSimple(String codeForme)
		{
			ImpressionStockParam param = new ImpressionStockParam();
			param.CodeForme = codeForme;
			this.ExecuteToNativeWorld(
									"ImprimerStockSimple",
									InteropHelper.SerializerObjet(param)
			);
		}


		/// <summary>
		/// Imprimer le registre de cave
		/// </summary>
		/// <param name="regCaveParamRG">objet RegCaveParamRG avec les paramètres renseignes (a minima le site)</param>
		/// <param name="gestionErreurs">gestion erreur</param>
		/// <returns>toutes les informations obtenues d'ID Report</returns>
		public RegCaveInfoRetour ImprimerRegCave(RegCaveParamRG regCaveParamRG, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();
			// This call takes no error output, so native errors are not seen, and gestionErreurs
			// always comes back empty.
			var regCaveInfoRetourSerialise = this.ExecuteToNativeWorld(
				"ImprimerRegCave",
				InteropHelper.SerializerObjet(regCaveParamRG));

			RegCaveInfoRetour regCaveinfoRetour;
			// An empty reply is read as the user cancelling, and the result is marked Abandon
			// instead of being null.
			if (String.IsNullOrEmpty(regCaveInfoRetourSerialise))
			{
				regCaveinfoRetour = new RegCaveInfoRetour();
				regCaveinfoRetour.Abandon = true;
			}
			else
			{
				InteropHelper.DeserialiseString
					(regCaveInfoRetourSerialise, out regCaveinfoRetour);
			}
			return regCaveinfoRetour;
		}

		/// <summary>
		/// Exporter le registre de cave
		/// </summary>
		/// <param name="regCaveParamRG">
		/// objet RegCaveParamRG avec les paramètres renseignes
		///	(a minima le site, le nom du fichier, son emplacement et le format d'export)
		/// </param>
		/// <param name="gestionErreurs">gestion erreur</param>
		/// <returns>toutes les informations obtenues d'ID Report</returns>
		public RegCaveInfoRetour ExporterRegCave(RegCaveParamRG regCaveParamRG, out BusinessResult gestionErreurs)
		{
			gestionErreurs = new BusinessResult();
			var regCaveInfoRetourSerialise = this.ExecuteToNativeWorld(
				"ExporterRegCave",
				InteropHelper.SerializerObjet(regCaveParamRG));

			RegCaveInfoRetour regCaveinfoRetour;
			// As with printing, an empty reply becomes an Abandon result, so callers never receive
			// null.
			if (String.IsNullOrEmpty(regCaveInfoRetourSerialise))
			{
				regCaveinfoRetour = new RegCaveInfoRetour();
				regCaveinfoRetour.Abandon = true;
			}
			else
			{
				InteropHelper.DeserialiseString
					(regCaveInfoRetourSerialise, out regCaveinfoRetour);
			}
			return regCaveinfoRetour;
		}

		/// <summary>
		/// Imprimer le carnet de commandes par produit
		/// </summary>
		/// <param name="codeForme">code forme retenu</param>
		/// <param name="gestionErreurs">gestion erreur</param>
		public void ImprimerCarnetCmdParProduit(String codeForme, out BusinessResult gestionErreurs)
		{
			// gestionErreurs is always empty, because the native call is made without an error
			// output.
			gestionErreurs = new BusinessResult();
			this.ExecuteToNativeWorld(
									"ImprimerCarnetCommandeParProduit",
									codeForme
			);
		}

		/// <summary>
		/// Ouvrir la fenêtre de choix d'impression ID report.
		/// </summary>
		/// <param name="impressionParam">Toutes les informations à envoyer</param>
		/// <param name="gestionErreurs">Gestion erreurs</param>
		/// <returns>Toutes les informations retournées par ID report</returns>
		public ReportGInfoRetour OuvrirChoixImpression(ReportGChoixImpression impressionParam, out BusinessResult gestionErreurs)
		{
			ReportGInfoRetour paramsRetour;

			var serialisation = this.ExecuteToNativeWorld(
				"OuvrirChoixImpression",
				InteropHelper.SerializerObjet(impressionParam), out gestionErreurs);

			// Any failure or empty reply gives a result with Abandon set, so the caller stops
			// instead of working on a null object.
			if (gestionErreurs != null && gestionErreurs.IsSuccess && !String.IsNullOrEmpty(serialisation))
			{
				InteropHelper.DeserialiseString(serialisation, out paramsRetour);
			}
			else
			{
				//cas d'erreurs : abandonner le traitement.
				paramsRetour = new ReportGInfoRetour { Abandon = true };
			}

			//dans tous les cas retourner le paramsRetour (pour l'abandon de traitement dans le cas d'objet null)
			return paramsRetour;
		}



		/// <summary>
		/// Envoyer par mail
		/// </summary>
		/// <param name="paramEnvoiParMail">Toutes les informations pour envoyer un mail</param>
		/// <returns>résultat de l'envoi mail</returns>
		private BusinessResult EnvoyerParMail(ReportGInfoRetour paramEnvoiParMail)
		{
			BusinessResult returnBusinessResult;

			this.ExecuteToNativeWorld(
								"EnvoyerParMail",
								InteropHelper.SerializerObjet(paramEnvoiParMail), out returnBusinessResult);
			return returnBusinessResult;
		}

		/// <summary>
		/// Methode pour imprimer un document (focus-IW)
		/// </summary>
		/// <param name="render">render du document a imprimer</param>
		/// <param name="paramImpression">Toutes les informations retournées par ID report</param>
		/// <param name="br">résultat du traitement</param>
		public void ImprimerDocumentVers(DocumentRender render, ReportGInfoRetour paramImpression, out BusinessResult br)
		{
			Requires.NotNull(render, "render");
			Requires.NotNull(paramImpression, "paramImpression");
			br = new BusinessResult();
			switch (paramImpression.Destination)
			{
				case ReportGInfoRetourDestination.Imprimante:
					//Gestion de l'imprimante
					if (!String.IsNullOrEmpty(paramImpression.NomImprimante))
					{
						render.RenderSettings.PrinterSettings.PrintQueue =
							PrinterSettings.GetPrintQueue(paramImpression.NomImprimante);
					}
					else if (System.Printing.LocalPrintServer.GetDefaultPrintQueue() != null &&
							 !String.IsNullOrEmpty(System.Printing.LocalPrintServer.GetDefaultPrintQueue().FullName))
					{
						render.RenderSettings.PrinterSettings.PrintQueue =
							 PrinterSettings.GetPrintQueue(System.Printing.LocalPrintServer.GetDefaultPrintQueue().FullName);
					}

					//Gestion de l'impression sur plusieurs exemplaires
					if (paramImpression.NbExemplaires > 1 && render.RenderSettings.PrinterSettings.PrintTicket != null)
					{
						render.RenderSettings.PrinterSettings.PrintTicket.CopyCount = paramImpression.NbExemplaires;
						render.RenderSettings.PrinterSettingsSelection = PrinterSettingsSelection.FromPrintTicket;
					}

					render.Print();
					break;
				case ReportGInfoRetourDestination.PrevisualisationEcran:

					render.ShowDialog();
					break;
				case ReportGInfoRetourDestination.Enregistrer:
				case ReportGInfoRetourDestination.Mail:
					//Export fichier TEXTE
					if (paramImpression.TypeExportFichier ==
						ReportGInfoRetourTypeExportFichier.ExportCSV)
					{
						var export = new ExportTxtSettings
										 {
											 ExportFilePath = paramImpression.CheminFichierExport + paramImpression.NomFichier
										 };

						br.Merge(render.ExportToTxt(export));
					}
						//Export fichier PDF
					else if (paramImpression.TypeExportFichier ==
							 ReportGInfoRetourTypeExportFichier.ExportPDF)
					{
						var export = new ExportPdfSettings
									{
										ExportFilePath = paramImpression.CheminFichierExport + paramImpression.NomFichier,
										ExportAndPrint = false
									};

						br.Merge(render.ExportToPdf(export));
					}

					//En plus envoyer le fichier par mail
					if (paramImpression.Destination == ReportGInfoRetourDestination.Mail)
					{
						br.Merge(EnvoyerParMail(paramImpression));
					}
					break;
			}
		}

	}
}
