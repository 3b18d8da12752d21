/*
 * Connects the managed application to a native module through an interop object and exchanges
 * dossier, licence, backup and journal commands with it. Outgoing calls pass a command name and a
 * string argument to ExecuteToNativeWorld, then read the string reply as "true", "O", a serialized
 * container or an OLE Automation date number. Incoming calls arrive in CallFromNativeWorld, which
 * matches e.Command case-insensitively and answers through e.Result or e.BusinessResult. Both
 * directions read and change shared state in ClientContext.Current (DomainId, DataBaseName,
 * credentials) and in the dossier and application UI contexts. ReinitialiserDomaineIdClientContext
 * and RestaurerDomaineIdClientContext form a pair: the first returns the id that the second later
 * puts back.
 */
using Lanlavik.Compta.External.Administrations.Licence;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Menus;
using Lanlavik.Net;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.License;
using Lanlavik.Progiciel.Licence.InternalProtection;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.Common.Interop
{
    using Application = Lanlavik.Progiciel.Windows.Application; // Lanlavik.Application is a namespace
	/// <summary>
	/// Outgoing calls go through ExecuteToNativeWorld. Callbacks come back through the overridden
	/// CallFromNativeWorld once the constructor has registered the connector.
	/// </summary>
	public class DossierInteropService : InteropServiceBase
	{
		#region Attributes

		/// <summary>
		/// Only the EnvoiInfosDossier callback sets this field, and each such callback overwrites
		/// it. It holds the last dossier information received, after the UI contexts have been
		/// refreshed from it.
		/// </summary>
		private InfosDossierInterop _infosDossierInterop;
		#endregion

		#region for Interop callback

		/// <summary>
		/// Each constant's value equals its name, and that value is the command sent by
		/// ChargerListeCodesSiteAvecCompteurTicket and ChargerListeCodesSiteDistant respectively.
		/// </summary>
		private const string CommandChargerListeCodeSitesAvecCompteurTickets = "CommandChargerListeCodeSitesAvecCompteurTickets";
		private const string CommandChargerListeSiteDistant = "CommandChargerListeSiteDistant";		
		#endregion

		#region Constructeur

		public DossierInteropService() : base()
		{
			// The native connector is built only when native forms are active. Otherwise no
			// connector is registered by this constructor.
			if (NativeFormManagers.Active)
			{
				InteropObject interopObject = new InteropObject();
				interopObject.TypeName = "TDossierInteropManager";
				interopObject.DllName = NativeFormManagers.DllName;
				// The handler is attached before Load, so any callback raised once loading starts
				// already reaches CallFromNativeWorld.
				interopObject.CallFromNativeWorld += new EventHandler<CallBackEventArgs>(CallFromNativeWorld);
				interopObject.Load();
				SetNativeWorldConnector(interopObject);
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Returns true only when the reply equals CommonCst.CODE_OUI, ignoring case. Any other
		/// reply, including an empty one, gives false.
		/// </summary>
		public bool EstDossierEtalonCompta(string dossierTemporaireSocieParadox)
		{
			return ExecuteToNativeWorld("EstDossierEtalonCompta", dossierTemporaireSocieParadox).Equals(CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Runs two checks in sequence. A non-empty reply to the first command is treated as an
		/// error text, and the version check is then skipped. Only an empty reply leads to the
		/// second command, whose reply must equal CODE_OUI. In both failure cases the returned
		/// result carries one error, and on full success it carries none.
		/// </summary>
		public BusinessResult EstDossierComptableRemontableEnCompta(string dossierTemporaireSocieParadox)
		{
			BusinessResult result = new BusinessResult();
			string reponse = ExecuteToNativeWorld("EstDossierComptableRemontableEnCompta", dossierTemporaireSocieParadox);
			if (!string.IsNullOrEmpty(reponse))
			{
				// The native reply text is passed along as the error's argument, so the message
				// shown includes what the native side reported.
				result.AddError(BusinessErrorKindsCommon.ErreursCompta.DossierComptaIncorrect, BusinessErrorResCommon.ErreurInfoNouveauDossier.DossierComptaIncorrect, reponse);
			}
			else
			{
				//si pas d'erreur on vérifie la version avant tout
				if (!ExecuteToNativeWorld("EstVersionDossierComptableCompatible", dossierTemporaireSocieParadox).Equals(CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase))
				{
					result.AddError(BusinessErrorKindsCommon.ErreursCompta.VersionDossierComptaIncompatible, BusinessErrorResCommon.ErreurInfoNouveauDossier.VersionDossierComptaIncompatible);
				}
			}
			return result;
		}

		/// <summary>
		/// Encodes a flag as "O" for true and "N" for false, the same letters the dispatcher writes
		/// literally for the licence commands.
		/// </summary>
		static string BoolToString(bool b)
		{
			return b ? "O" : "N";
		}
		#endregion


		/// <summary>
		/// Each branch compares e.Command case-insensitively and returns after handling, so only
		/// the first match runs. An unknown command leaves e.Result and e.BusinessResult untouched.
		/// The journal context is created lazily, only for branches that read
		/// contexteJournal.Value, and within one callback those branches share a single instance.
		/// </summary>
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			Lazy<ContexteJournal> contexteJournal = new Lazy<ContexteJournal>(delegate
			{
				return JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
			});

			if (string.Equals(e.Command, "EnvoiInfosDossier", StringComparison.OrdinalIgnoreCase))
			{
				// The XML argument is deserialized into the field first, because every refresh
				// step below reads from it.
				RecupererInfosDossier(e.Arguments, out _infosDossierInterop);

				// Mise à jour des informations d'application
				// Mise à jour des informations de dossier
				InfosAppliUIContext.DefaultContext.RafraichirInfos(_infosDossierInterop);
				// Rights data is invalidated and the dossier context is updated before the cache
				// is cleared. The rights notification is raised last, after all refresh steps have
				// completed.
				DroitManager.Instance.InvaliderDonnees();
				InfosDossierUIContext.DefaultContext.MettreAJourDepuisInfosInterop(_infosDossierInterop);
				Lanlavik.Data.CacheHelper.ClearAllCache();

				//Raffraichissement des contextes pour les menus
				InfosDossierUIContext.NotifierDroitsModifies();
				return;
			}
			if (string.Equals(e.Command, "SychroniserModulesEtDroits", StringComparison.OrdinalIgnoreCase))
			{
				//On ne met à jour que les droits et les modules GC
				InfosDossierUIContext.DefaultContext.MettreAJourModulesEtNotifierDroits().ShowViolations();
				return;
			}
			// The argument is a file path. The native side gets only "O" or "N", so the business
			// messages from the licence call are not passed back.
			if (string.Equals(e.Command, "ObtenirLicenceSecondaireGC", StringComparison.OrdinalIgnoreCase))
			{
				if (ObtenirLicenceSecondaireGC(e.Arguments).IsSuccess)
				{
					e.Result = "O";
				}
				else
				{
					e.Result = "N";
				}
				return;
			}
			if (string.Equals(e.Command, "InstallerLicenceSecondaireGC", StringComparison.OrdinalIgnoreCase))
			{
				if (InstallerLicenceSecondaireGC(e.Arguments).IsSuccess)
				{
					e.Result = "O";
				}
				else
				{
					e.Result = "N";
				}
				return;
			}
			if (string.Equals(e.Command, "ObtenirLicenceSecondaireCO", StringComparison.OrdinalIgnoreCase))
			{
				if (ObtenirLicenceSecondaireCO(e.Arguments).IsSuccess)
					e.Result = "O";
				else
					e.Result = "N";

				return;
			}
			if (string.Equals(e.Command, "InstallerLicenceSecondaireCO", StringComparison.OrdinalIgnoreCase))
			{
				if (InstallerLicenceSecondaireCO(e.Arguments).IsSuccess)
					e.Result = "O";
				else
					e.Result = "N";

				return;
			}
			if (string.Equals(e.Command, "Deconnexion", StringComparison.OrdinalIgnoreCase))
			{
				bool doisRentrerEnAuto = false;
				// Only "O", in any case, requests automatic re-entry. Any other argument,
				// including empty, gives a plain logoff and restart.
				if (e.Arguments.Equals("O", StringComparison.OrdinalIgnoreCase))
					doisRentrerEnAuto = true;
				Deconnexion(doisRentrerEnAuto).ShowViolations();
				return;
			}
			if (string.Equals(e.Command, "ReinitialiserDomaineIdClientContext", StringComparison.OrdinalIgnoreCase))
			{
				// The previous domain id is returned as text so that the native side can send it
				// back later with RestaurerDomaineIdClientContext.
				e.Result = ReinitialiserDomaineIdClientContext();
				return;
			}
			if (string.Equals(e.Command, "RestaurerDomaineIdClientContext", StringComparison.OrdinalIgnoreCase))
			{
				// The argument must be the integer text returned earlier by
				// ReinitialiserDomaineIdClientContext. Non-numeric text makes Convert.ToInt32
				// throw.
				RestaurerDomaineIdClientContext(Convert.ToInt32(e.Arguments));
				return;
			}
			if (string.Equals(e.Command, "EnvoyerVolumetriesConsommeesVersNET", StringComparison.OrdinalIgnoreCase))
			{
				// Only the three consumed counts are forwarded to the protection service. Other
				// content of the deserialized object is not used here.
				VolumetriesConsommeesInterop volConso = SerializeHelper.Deserialize<VolumetriesConsommeesInterop>(e.Arguments);
				ServiceProviderHelper<IProtectionService>.Instance.SauvegarderVolumetriesConsommeesParadox(volConso.NombreBouteilles, volConso.NombreSitesDistants, volConso.NombreTPVReseauNonDistant);
				return;
			}
			if (string.Equals(e.Command, "SortirDeApplication", StringComparison.OrdinalIgnoreCase))
			{
				// While this routing flag is set, the application is not closed here. Instead
				// SortieAppliDepuisRemonterSurDistant is raised for whichever code reads that
				// flag.
				if (GestCmdRouteesInterop.RemonterUnAutreDossierSurDistant)
				{
					GestCmdRouteesInterop.SortieAppliDepuisRemonterSurDistant = true;
				}
				else
				{
					Application.Current.Close();
				}
				return;
			}
			if (string.Equals(e.Command, "AjouterRapportTraitementConversion", StringComparison.OrdinalIgnoreCase))
			{
				var treatment = JournalRules.CreerEvenementJournal(contexteJournal.Value, e.Arguments, CommonCst.GCTreatmentTypeEnum.Conversion);
				// This is the only report branch that passes false as a third argument; the others
				// use the two-argument overload.
				e.BusinessResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatment, contexteJournal.Value, false);
				return;
			}
			if (string.Equals(e.Command, "AjouterRapportTraitementSauvegardeDossier", StringComparison.OrdinalIgnoreCase))
			{
				var treatment = JournalRules.CreerEvenementJournal(contexteJournal.Value, e.Arguments, CommonCst.GCTreatmentTypeEnum.SauvegardeDossier);
				e.BusinessResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatment, contexteJournal.Value);
				return;
			}
			if (string.Equals(e.Command, "AjouterRapportTraitementRestaurationDossier", StringComparison.OrdinalIgnoreCase))
			{
				DateTime? dateSauvegarde= null;
				//si on est sur le bon cas: Arguments pas vide
				if(Convert.ToDouble(e.Arguments, CultureInfo.CurrentCulture) != 0)
					dateSauvegarde = DateTime.FromOADate(Convert.ToDouble(e.Arguments, CultureInfo.CurrentCulture));

				// The company code is cleared on the shared lazy context before the event is
				// built, so both the event and the report use an empty company code.
				contexteJournal.Value.CodeSociete = string.Empty;

				var treatment = dateSauvegarde.HasValue
					? JournalRules.CreerEvenementJournal(contexteJournal.Value, string.Empty, string.Empty, CommonCst.GCTreatmentTypeEnum.RestaurationDossier, dateSauvegarde.Value)
					: JournalRules.CreerEvenementJournal(contexteJournal.Value, string.Empty, string.Empty, CommonCst.GCTreatmentTypeEnum.RestaurationDossier);

				e.BusinessResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatment, contexteJournal.Value);
				return;
			}
			if (string.Equals(e.Command, "AjouterRapportTraitementErreurSynchroSD", StringComparison.OrdinalIgnoreCase))
			{
				// The native argument becomes the event detail, and the title comes from a
				// resource. The event is stamped with the current time.
				var treatment = JournalRules.CreerEvenementJournal(contexteJournal.Value, e.Arguments, Lanlavik.ApplicationResources.Instance.GetString("Common.Journal.ErreurIntegrationCentral"), CommonCst.GCTreatmentTypeEnum.IntegrationSD, DateTime.Now);
				e.BusinessResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatment, contexteJournal.Value);
				return;
			}
			if (string.Equals(e.Command, "AjouterRapportTraitementUtilitaireDocumentDouble", StringComparison.OrdinalIgnoreCase))
			{
				// The argument order is the reverse of the branch above: the resource text comes
				// first and the native argument second.
				var treatment = JournalRules.CreerEvenementJournal(contexteJournal.Value, Lanlavik.ApplicationResources.Instance.GetString("Common.Journal.ReparationDocumentDouble"), e.Arguments, CommonCst.GCTreatmentTypeEnum.UtilitaireDocumentDouble);
				e.BusinessResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatment, contexteJournal.Value);
				return;
			}
			if (string.Equals(e.Command, "CommandAutoriseEnvoyerSauvegarde", StringComparison.OrdinalIgnoreCase))
			{
				// The flag goes back as "O"/"N" in e.Result, and the full messages go back in
				// e.BusinessResult.
				BusinessResult<bool> res = AutoriseEnvoyerSauvegarde();
				e.Result = BoolToString(res.Value);
				e.BusinessResult = res;
				return;
			}
			if (string.Equals(e.Command, "CommandPreparerEnvoyerSauvegarde", StringComparison.OrdinalIgnoreCase))
			{
				e.BusinessResult = PreparerEnvoiSauvegarde(e.Arguments);
				return;
			}
			if (string.Equals(e.Command, "RecupererIdentifiantClient", StringComparison.OrdinalIgnoreCase))
			{
				e.Result = ClientContext.Current.ClientId;
				return;
			}
			if (string.Equals(e.Command, "LoguerSauvegarde", StringComparison.OrdinalIgnoreCase))
			{
				var bsr = LoguerSauvegarde(e.Arguments, contexteJournal.Value);
				// Violations are shown to the user here and also returned, so the native side can
				// still inspect the outcome.
				bsr.ShowViolations();

				e.BusinessResult = bsr;
				return;
			}
			if (string.Equals(e.Command, "CommandEstPosteInterne", StringComparison.OrdinalIgnoreCase))
			{
				var bsr = EstPosteInterne();
				e.Result = BoolToString(bsr.Value);
				e.BusinessResult = bsr;
				return;
			}
		}

		private static BusinessResult<bool> EstPosteInterne()
		{
			return InternalLicenceProvider.IsEmployeeMachine(true);
		}

		/// <summary>
		/// When the argument deserializes to null, an empty result is returned and nothing is
		/// written. A failed company lookup is merged into the result, but the log entry is still
		/// built from entrepriseRes.Value. The entry is written to SauvegardeLog.csv under the
		/// application's ParamsPath.
		/// </summary>
		private BusinessResult LoguerSauvegarde(string arguments, ContexteJournal contexteJournal)
		{
			BusinessResult result = new BusinessResult();
			InfosSauvegardeInterop infos = Lanlavik.Runtime.InteropServices.Serialization.SerializeHelper.Deserialize<InfosSauvegardeInterop>(arguments);
			if (infos != null)
			{
				//Recupération de l'EntrepriseFacturante et construction d'un fichier de log
				BusinessResult<EntrepriseFacturante> entrepriseRes = this.InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription).DonnerElement(contexteJournal.SocieteId);
				result.Merge(entrepriseRes);
				FichierLogSauvegarde fichierLogSauvegarde = FichierLogSauvegardeRules.ConstruireFichierLogSauvegarde(infos, entrepriseRes.Value, DateTime.Now, contexteJournal.UserCode, contexteJournal.ComputerName);

				if (fichierLogSauvegarde != null)
					//écriture dans le fichier
                    result.Merge(FichierLogSauvegardeRules.CreerFichierLogSauvegarde(Path.Combine(Lanlavik.Progiciel.Windows.Application.Current.ParamsPath, "SauvegardeLog.csv"), fichierLogSauvegarde));
			}

			return result;
		}

		/// <summary>
		/// Local backup parameters are saved first, and the method stops if that save fails. The
		/// target folder is ProgramPath\&lt;export root&gt;\Envoi\&lt;domainId&gt;\&lt;parent name
		/// of pathSvg&gt;\&lt;last name of pathSvg&gt;. For example, domain 12 gives
		/// ...\Envoi\12\... The id is formatted with the invariant culture, so the folder name is
		/// plain digits.
		/// </summary>
		private static BusinessResult PreparerEnvoiSauvegarde(string pathSvg)
		{
            BusinessResult result = new BusinessResult();
			// sauvegarde des paramètres de sauvegarde locaux
			result.Merge(ServiceProviderHelper<IParametreSauvegardeService>.Instance.SauverParametreSauvegarde());
			if (!result.IsSuccess)
				return result;

			string sourceRoot = Lanlavik.Progiciel.Windows.Application.Current.ProgramPath;
			string racineEnvoi = CommonCst.DossierExport.NomDossierRacineExport;
			string sousDossierEnvoiRetours = "Envoi";
			string dossierEnvoiPourLeDepartement;
			string sousDossierLibelleNomBase;
			
			// Répertoire Dossier Depart Envoi : [Pc Client]{NomDossierRacineExport}\Envoi\[domaineId]
			int domaineId = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DomainId;
            // Path.Combine with several segments inserts separators between them, so none of the
            // segments needs a trailing backslash.
            string envoiDir = Path.Combine(sourceRoot, racineEnvoi, sousDossierEnvoiRetours, domaineId.ToString(CultureInfo.InvariantCulture));

			// Sous répertoire qui sera celui de la base : \[libelle]
			sousDossierLibelleNomBase = Lanlavik.IO.PathUtilsGC.GetParentDirectory(pathSvg, 1);
			// Répertoire à copier : [Pc Client]{NomDossierRacineExport}\Envoi\[domaineId]\[libelle]\[dossier a envoyer]				
			dossierEnvoiPourLeDepartement = Path.Combine(envoiDir, sousDossierLibelleNomBase, Path.GetFileName(pathSvg));

			try
			{
				// CreateDirectory does nothing when the folder already exists. GetFiles is not
				// recursive, so only top-level files of pathSvg are copied, and subfolders are
				// ignored.
				Directory.CreateDirectory(dossierEnvoiPourLeDepartement);

				foreach (var sourceFilePath in Directory.GetFiles(pathSvg))
				{
					// File.Copy does not overwrite, so an existing file throws IOException. That
					// stops the loop, and the remaining files are not copied.
					File.Copy(sourceFilePath, Path.Combine(dossierEnvoiPourLeDepartement, Path.GetFileName(sourceFilePath)));
				}
			}
			catch (IOException ex)
			{
				Lanlavik.Diagnostics.Trace.Write(ex);
			}
			catch (System.UnauthorizedAccessException ex)
			{
				Lanlavik.Diagnostics.Trace.Write(ex);
			}
			catch (NotSupportedException ex)
			{
				Lanlavik.Diagnostics.Trace.Write(ex);
			}

            return result;
		}

		/// <summary>
		/// Sending is allowed by default. The server parameters and the user dialog are consulted
		/// only on a central site of the France application with a working internet connection.
		/// When the loaded parameter forbids sending, or loading fails, the method returns before
		/// the dialog is shown, and result.Value keeps its default.
		/// </summary>
		private static BusinessResult<bool> AutoriseEnvoyerSauvegarde()
		{
			BusinessResult<bool> result = new BusinessResult<bool>();
			var envoiAutorise = true;
			if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral && InfosAppliUIContext.DefaultContext.EstAppliFrance && InternetConnection.CheckInternetConnection())
			{
				//si on est sur un site Central avec un accès internet: Chargement des paramètres
				var chargerRes = ServiceProviderHelper<IParametreSauvegardeService>.Instance.ChargerParametreEnvoiSauvegarde();
				result.Merge(chargerRes);
				envoiAutorise = chargerRes.Value;

				if (!result.IsSuccess || !envoiAutorise)
					return result;

				var uIFormProxy = RemonteeSauvegardeFormProxy.Instance;
				// Only an OK answer allows sending. Any other answer saves the parameters so that
				// the refusal is recorded.
				envoiAutorise = DialogResult.OK == uIFormProxy.GetSpecificDialogResult(uIFormProxy.ShowDialog());
				if (!envoiAutorise) //si l'envoi demandé n'est pas autorisé, on enregistre les paramètres correspondant à l'absence d'autorisation d'envoi
					result.Merge(ServiceProviderHelper<IParametreSauvegardeService>.Instance.SauverParametreSauvegarde());
			}
			result.Value = envoiAutorise;
			return result;
		}

		private static void RecupererInfosDossier(string infosXML, out InfosDossierInterop infosDossierInterop)
		{
			// The XML text is turned into UTF-8 bytes because the SOAP formatter reads from a
			// stream.
			using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(infosXML)))
			{
				SoapFormater.Deserialize(memoryStream, out infosDossierInterop);
			}
		}

		private static string ReinitialiserDomaineIdClientContext()
		{
			string domaineIdPrecedent = ClientContext.Current.DomainId.ToString();
			// -1 is the same value that Deconnexion uses for a context with no dossier.
			ClientContext.Current.DomainId = -1;
			return domaineIdPrecedent;
		}

		private static void RestaurerDomaineIdClientContext(int domaineId)
		{
			ClientContext.Current.DomainId = domaineId;
		}

		/// <summary>
		/// Only Nom and NomLogique are copied into each returned item. No error is ever added, so
		/// success depends only on the deserialization not throwing.
		/// </summary>
		public BusinessResult<IEnumerable<Lanlavik.CFGIP.Common.InfosBase>> LireListeBasesGC()
		{
			var result = new BusinessResult<IEnumerable<Lanlavik.CFGIP.Common.InfosBase>>();
			var containerBases = SerializeHelper.Deserialize<BaseInteropCollectionContainer>(ExecuteToNativeWorld("LireListeBasesGC", String.Empty));
			List<Lanlavik.CFGIP.Common.InfosBase> listeBases = new List<Lanlavik.CFGIP.Common.InfosBase>();
			foreach (var baseItem in containerBases.Items)
			{
				listeBases.Add(new Lanlavik.CFGIP.Common.InfosBase() { Nom = baseItem.Nom, NomLogique = baseItem.NomLogique });
			}
			result.Value = listeBases;
			return result;
		}

		public BusinessResult LanceConversionBase(string nomBaseDonnees)
		{
            //sauvegarde des infos divers avant conversion dossier car paradox les modifie
            var currentDataBaseName = ClientContext.Current.DataBaseName;
            var domainId = ClientContext.Current.DomainId;

            BusinessResult result;
            // The finally block restores both values even if the native call throws. The returned
            // result comes from the call's out parameter.
            try
            {
                ExecuteToNativeWorld("LanceConversionBase", nomBaseDonnees, out result);
            }
            finally
            {
                ClientContext.Current.DataBaseName = currentDataBaseName;
                ClientContext.Current.DomainId = domainId;
            }            

			return result;
		}

		/// <summary>
		/// Envoi des paramètres de dossier nouvelle entree
		/// </summary>
		public BusinessResult EnvoiParametresDossierNouvelleEntree(string codeEntrepriseEntree)
		{
			// DateEntree is formatted with the UI culture. VersionPerimee is true only for an
			// OutDated licence. EstDemoOuEcole is true for a demo licence or a School client.
			var param = new ParametresDossierNouvelleEntreeInterop
			{
				RepertoireBase = ObtenirNomRepertoireBase(),
				SocieteEntree = codeEntrepriseEntree,
				CollaborateurEntree = ClientContext.Current.AuthenticatedUser.Login,
				DateEntree = Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.DateTravail.ToString(CultureInfo.CurrentUICulture),
				DomaineId = ClientContext.Current.DomainId,
				MotDePasse = ClientContext.Current.Password,
				Etiquette = ClientContext.Current.DataSetLabel,
                VersionPerimee = ClientContext.Current.InstalledLicence.Validity == CheckValidity.LicenceValidity.OutDated,
                EstDemoOuEcole = ClientContext.Current.InstalledLicence.IsDemo || (ClientContext.Current.InstalledLicence.ClientKind == ClientKind.School)
                
			};

			BusinessResult resultCo;
			// Only the reply "true" counts as success. Any other reply adds an error to resultCo,
			// the result that the same call filled through its out parameter.
			if (!String.Equals(ExecuteToNativeWorld("EnvoiInfosDossierDepuisNet", SerializeHelper.Serialize(param), out resultCo), "true", StringComparison.OrdinalIgnoreCase))
			{
				resultCo.AddError(BusinessErrorKindsCommon.ErreursInterop.ErreurEnvoiInfosEntreeInterop, BusinessErrorResCommon.ErreursInterop.ErreurEnvoiInfosEntreeInterop, null);
			}

			return resultCo;
		}

		/// <summary>
		/// Obtention de nom du dossier paradox courant
		/// </summary>
		public static string ObtenirNomRepertoireBase()
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DataBaseName);
			StringBuilder builder = new StringBuilder(directoryInfo.Parent.FullName);
			builder.Append("\\B");
			builder.Append(directoryInfo.Name);
			builder.Append('W');
			return builder.ToString();
		}

		public RetourEntreeAppliInterop TraitementsSuiteEntreeApplication(bool  estInitDossier)
		{
			// The flag is sent as "O"/"N", and the reply is deserialized into the return object.
			return SerializeHelper.Deserialize<RetourEntreeAppliInterop>(ExecuteToNativeWorld("TraitementsSuiteEntreeApplication", estInitDossier? "O": "N")) ;
		}

		public bool RemonterAncienneSauvegarde()
		{
			// Returns true only for the reply "true", ignoring case. The same convention applies
			// to the next calls that return bool.
			return string.Equals(ExecuteToNativeWorld("RemonterAncienneSauvegarde", string.Empty), "true", StringComparison.OrdinalIgnoreCase);
		}

		public bool FermerToutesLesFenetres()
		{
			return string.Equals(ExecuteToNativeWorld("FermerToutesLesFenetres", string.Empty), "true", StringComparison.OrdinalIgnoreCase);
		}

		public void DeconnexionBaseCourante()
		{
			ExecuteToNativeWorld("DeconnexionBaseCourante", string.Empty);
		}

		public bool EstInstallationSiteCentral()
		{
			return string.Equals(ExecuteToNativeWorld("EstInstallationSiteCentral", string.Empty), "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// With automatic re-entry, the login, password and domain details are stored for the next
		/// startup. The current context is then reset to one with no dossier, keeping only the
		/// application radical and the language. After logoff, startup is rebuilt for code-based
		/// login and rerun with domain selection.
		/// </summary>
		public static BusinessResult Deconnexion(bool doisRentrerEnAuto)
		{
			var result = new BusinessResult();
			if (doisRentrerEnAuto)
			{
                System.Security.SecureString secureStringPassWord;
                // A null password is replaced by an empty SecureString, so the conversion below
                // always receives a value.
                if (ClientContext.Current.AuthenticatedUser.ClientPassword != null)
                    secureStringPassWord = ClientContext.Current.AuthenticatedUser.ClientPassword;
                else
                    secureStringPassWord = new System.Security.SecureString();

                // The credentials and domain info are read from ClientContext.Current before
                // CopyFrom overwrites its contents below.
                Lanlavik.GC.Common.GCByCodeAuthenticationInfoProvider.SetAuthenticationInfoPourReentrer(ClientContext.Current.AuthenticatedUser.Login, SecureStringHelper.ConvertToString(secureStringPassWord));

				Lanlavik.GC.Common.GCByCodeAuthenticationInfoProvider.SetDomainInfoPourReentrer(ClientContext.Current.InstalledLicence.Domain.Id, ClientContext.Current.ClientId, ClientContext.Current.DataSetLabel);

                // The temporary context serves only as a copy source and is disposed right after
                // its values are copied.
                using (var contexteSansDossier = new ClientContext())
                {
                    contexteSansDossier.DomainId = -1; //pas de dosier
                    contexteSansDossier.RadicalApplication = ClientContext.Current.RadicalApplication;
                    contexteSansDossier.Language = ClientContext.Current.Language;
                    ClientContext.Current.CopyFrom(contexteSansDossier);
                }
				Application.Current.LogOff();

                Application.Current.StartupManager = Application.Current.BuildStartupManager(StartupMode.LogInOnlyBasedOnCode);
                try
                {
                    result.Merge(Application.Current.LaunchStartingProcess(ForcingMode.DomaineSelection, true));
                }
                catch (Lanlavik.Progiciel.Startup.AuthenticationFailException)
                {
                    Application.Current.StartupManager = Application.Current.BuildStartupManager(StartupMode.LogInOnly);
                    result.Merge(Application.Current.LaunchStartingProcess(ForcingMode.DomaineSelection, true));
                }

			}
			else
			{
				// Without re-entry, the current context is left untouched before logoff and the
				// domain selection restart.
				Application.Current.LogOff();
				result.Merge(Application.Current.LaunchStartingProcess(ForcingMode.DomaineSelection, true));
			}

			return result;
		}

		/// <summary>
		/// Retourne le code de l'ancien fichier paramétrage utilisateur
		/// </summary>
		public string ObtenirCodeUtilisateurAncienFichierParametrage()
		{
			return ExecuteToNativeWorld("ObtenirCodeUtilisateurAncienFichierParametrage", string.Empty);
		}

		/// <summary>
		/// Vérifie si le dossier est exploitable
		/// </summary>
		public AfterDomainIsSelectedResult? VerifieErreursDossier()
		{
			var parametres = new ParametresDossierNouvelleEntreeInterop
			{
				RepertoireBase = ObtenirNomRepertoireBase(),
				SocieteEntree = Path.GetFileNameWithoutExtension(ObtenirNomRepertoireBase()).Remove(0, 1),
				CollaborateurEntree = ClientContext.Current.AuthenticatedUser.Login,
				DateEntree = DateTime.Now.ToString(),
				DomaineId = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DomainId,
				MotDePasse = string.Empty,
				Etiquette = string.Empty
			};

			var result = ExecuteToNativeWorld("VerifieErreursDossier", SerializeHelper.Serialize(parametres));

			if (result.Equals("EXIT", StringComparison.OrdinalIgnoreCase) || result.IsNullOrEmpty())
				return AfterDomainIsSelectedResult.Exit;
			if (result.Equals("false", StringComparison.OrdinalIgnoreCase))
				return AfterDomainIsSelectedResult.ModuleOutdated;

			return null;
		}

		/// <summary>
		/// Si le dossier n'est pas comptable, retourne true si l'utilisateur a forcé la conversion du dossier.
		/// </summary>
		public bool DoisForcerEntreeEnCompta()
		{
			// Only "O", in any case, returns true.
			if (ExecuteToNativeWorld("DoisForcerEntreeEnCompta", string.Empty).Equals("O", StringComparison.OrdinalIgnoreCase))
				return true;

			return false;
		}

        /// <summary>
        /// The stream is written to the file whatever the business result says, and File.Create
        /// replaces any existing file. The caller sees failure only through the returned result.
        /// </summary>
        public static SimpleBusinessResult ObtenirLicenceSecondaireGC(string fileName)
        {
            using (var simpleResponse = ServiceProviderHelper<ILicenceService>.Instance.ObtenirLicenceSecondaire())
            {
                using (var fileStream = File.Create(fileName))
                {
                    simpleResponse.Stream.CopyTo(fileStream);
                }
                return simpleResponse.BusinessResult;
            }
        }

		/// <summary>
		/// Installe la licence secondaire GC
		/// </summary>
		public static BusinessResult InstallerLicenceSecondaireGC(string fileName)
		{
			BusinessResult result = new BusinessResult();
			using (FileStream fs = new FileStream(fileName, FileMode.Open))
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					Lanlavik.IO.StreamHelper.CopyStream(fs, memoryStream);
					// The copy leaves the memory stream at its end, so the position is reset to 0
					// for the licence service to read from the start.
					memoryStream.Seek(0, SeekOrigin.Begin);
					result.Merge(ServiceProviderHelper<ILicenceService>.Instance.InstallerLicenceSecondaire(memoryStream));
				}
			}

			return result;
		}

		/// <summary>
		/// Lecture du fichier image
		/// </summary>
		public static SimpleBusinessResult ObtenirLicenceSecondaireCO(string fileName)
		{
			var response = ServiceProvider.Instance.GetService<ILicenceStreamingServiceV1>().ObtientLicenceSecondaire(new LicenceSecondaireParametres() { Contexte = ExternalServicesHelper.ExternalContextV1 });

            // Unlike the GC variant, a failed response returns before any file is created.
            if (!response.BusinessResult.IsSuccess)
				return response.BusinessResult;

			using (var fileStream = File.Create(fileName))
			{
				response.Stream.CopyTo(fileStream);
			}
			return response.BusinessResult;
		}

		/// <summary>
		/// Installe la licence secondaire CO
		/// </summary>
		public static BusinessResult InstallerLicenceSecondaireCO(string fileName)
		{
			BusinessResult result = new BusinessResult();
			using (FileStream fs = new FileStream(fileName, FileMode.Open))
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					Lanlavik.IO.StreamHelper.CopyStream(fs, memoryStream);
					memoryStream.Seek(0, SeekOrigin.Begin); //pour réinitialiser le corps du message
                    result.Merge(ServiceProviderHelper<ILicenceService>.Instance.InstallerLicenceSecondaire(memoryStream));
				}
			}

			//on inscrit la date du fichier de licence dans la licence COM
			ServiceProviderHelper<ILicenceService>.Instance.InscrireExtendedPropertyCO();
			return result;
		}

		/// <summary>
		/// Recupération de la volumetrie à partir de la licence courante et envoi vers dossier Paradox
		/// </summary>
		public BusinessResult EnvoyerVolumetries()
		{
			// Each limit is looked up by code, ignoring case. A missing code is sent as -1, and a
			// present value is cast to int.
			VolumeCollection volumes = ClientContext.Current.InstalledLicence.Volumes;

			var bouteilleVol = volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.Bouteilles, StringComparison.OrdinalIgnoreCase));
			var sitesDisVol = volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.SitesDistants, StringComparison.OrdinalIgnoreCase));
			var utilisateurVol = volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.Utilisateurs, StringComparison.OrdinalIgnoreCase));
            var documentsChorusProVol = volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.DocumentsChorusPro, StringComparison.OrdinalIgnoreCase));

            VolumetriesInterop souhait = new VolumetriesInterop
            {
                NombreMaxBouteilles = bouteilleVol != null ? (int)bouteilleVol.Value : -1,
                NombreMaxSitesDistants = sitesDisVol != null ? (int)sitesDisVol.Value : -1,
                NombreMaxUtilisateurs = utilisateurVol != null ? (int)utilisateurVol.Value : -1,
                NombreMaxDocumentsChorusPro = documentsChorusProVol != null ? (int)documentsChorusProVol.Value : -1
            };

            BusinessResult result;
			var serializeResult = SerializeHelper.Serialize(souhait);
			// The textual reply is ignored; only the business result filled through the out
			// parameter is returned.
			ExecuteToNativeWorld("EnvoyerVolumetries", serializeResult, out result);
			return result;
		}

		/// <summary>
		/// Envoi du type logiciel vers le dossier paradox current
		/// </summary>
		public BusinessResult EnvoyerTypeLogiciel(CommonCst.LogicielGC typeLogiciel)
		{
			BusinessResult result;
			// The enum's data value, not its name, is sent to the native side.
			ExecuteToNativeWorld("EnvoyerTypeLogiciel", Lanlavik.Data.EnumHelper.GetDataValue(typeLogiciel), out result);

			return result;
		}



		/// <summary>
		/// Change l'icone du raccourci de l'application pour la licencier
		/// </summary>
		public BusinessResult MettreAJourRaccourciApplication()
		{
			BusinessResult result;
			ExecuteToNativeWorld("MettreAJourRaccourciApplication", "", out result);

			return result;
		}

		/// <summary>
		/// Retourne le nom du dossier recodifié
		/// </summary>
		public string ObtenirNomDossierRecodifie()
		{
			return ExecuteToNativeWorld("ObtenirNomDossierRecodifie", string.Empty);
		}

		/// <summary>
		/// Permet de changé l'id du domaine en cours (pour les sauvegardes en ligne)
		/// </summary>
		public void MiseAJourDomaineIdSauvegardeEnLigne(int domaineId)
		{
			// The id is formatted with the current culture, unlike the invariant formatting used
			// for the send folder.
			ExecuteToNativeWorld("MiseAJourDomaineIdSauvegardeEnLigne", domaineId.ToString());
		}

		public void MettreEnPlaceBlocageLicence()
		{
			ExecuteToNativeWorld("MiseEnPlaceDateBlocageLicence", "");
		}

		/// <summary>
		/// Permet de savoir si le dossier est bloqué à cause de la licnece
		/// </summary>
		public DateTime? DonnerDateBlocageProtection()
		{
			DateTime? dateBlocage = null;
			var date = ExecuteToNativeWorld("DonnerDateBlocageProtection", "");
			// The reply uses the same OLE Automation date convention as the restoration report.
			// For example, "0" means no blocking date and returns null.
			if (Convert.ToDouble(date, CultureInfo.CurrentCulture) != 0)
				dateBlocage = DateTime.FromOADate(Convert.ToDouble(date, CultureInfo.CurrentCulture));

			return dateBlocage;
		}

		/// <summary>
		/// Met à jour la variable globale qui indique que le dosser peut être utilisé
		/// </summary>
		public void EnleverBlocageProtection()
		{
			ExecuteToNativeWorld("EnleverBlocageProtection", "");
		}

		public void DesactiverModuleStock()
		{
			ExecuteToNativeWorld("DesactiverModuleStock", string.Empty);
		}

		public void DesactiverModuleExpedition()
		{
			ExecuteToNativeWorld("DesactiverModuleExpedition", string.Empty);
		}

		public string EstDesactivationModuleTravauxAutorise()
		{
			// The raw native reply is returned unparsed.
			return ExecuteToNativeWorld("EstDesactivationModuleTravauxAutorise", string.Empty);
		}

		public void RaffraichirDroits()
		{
			ExecuteToNativeWorld("RaffraichirDroits", string.Empty);
		}

		/// <summary>
		/// The native reply is a list of key/value pairs, grouped here into one list per key in
		/// arrival order. For example, (A,1), (B,2), (A,3) gives A→[1,3] and B→[2]. When the reply
		/// is blank or the interop result failed, Value is left unset and only the merged messages
		/// come back.
		/// </summary>
		public BusinessResult<Dictionary<string, List<string>>> ParametrerCompteurs()
		{
			var result = new BusinessResult<Dictionary<string, List<string>>>();
			BusinessResult resulInterop;
			string strResult = ExecuteToNativeWorld("CommandParametrerCompteurs", null, out resulInterop);
			result.Merge(resulInterop);

			if (!String.IsNullOrWhiteSpace(strResult) && result.IsSuccess)
			{
				var containerDictionnaire2 = SerializeHelper.Deserialize<DictionnaireCollectionContainer>(strResult);
				result.Value = new Dictionary<string, List<string>>();

				foreach (var item in containerDictionnaire2.Items)
				{
					List<string> liste;
					if (result.Value.TryGetValue(item.Cle, out liste))
					{
						liste.Add(item.Valeur);
					}
					else
					{
						liste = new List<string>();
						liste.Add(item.Valeur);
						result.Value.Add(item.Cle, liste);
					}
				}
			}

			return result;

		}

		#region V2013

		public bool VerrouillerDossier()
		{
			// Returns true only for the reply "true", ignoring case.
			return ExecuteToNativeWorld("CommandVerrouillerDossier", string.Empty).Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		public void DeverouillerDossier()
		{
			ExecuteToNativeWorld("CommandDeverrouillerDossier", string.Empty);
		}

		public List<string> ChargerListeCodesSiteAvecCompteurTicket()
		{
			// The site list is returned as the native side ordered it.
			return InteropHelper.StringCollectionContainer2ToListString(SerializeHelper.Deserialize<StringCollectionContainer2>(ExecuteToNativeWorld(CommandChargerListeCodeSitesAvecCompteurTickets, string.Empty)));
		}

		public int DonnerVolumetrieConsommePourTPVReseauAvecCeSite(string siteId)
		{
			var result = ExecuteToNativeWorld("CommandeDonnerVolumetrieConsommePourTPVReseauAvecCeSite", siteId);
			// An empty reply counts as zero. Other replies are parsed with the current culture,
			// and non-numeric text throws FormatException.
			if (string.IsNullOrEmpty(result))
				return 0;
			return Int32.Parse(result, CultureInfo.CurrentCulture);
		}

		public List<string> ChargerListeCodesSiteDistant()
		{
			return InteropHelper.StringCollectionContainer2ToListString(SerializeHelper.Deserialize<StringCollectionContainer2>(ExecuteToNativeWorld(CommandChargerListeSiteDistant, string.Empty)));
		}

		/// <summary>
		/// Permet de remonter dossier via interop
		/// </summary>
		public bool RemonteeAutoDossierMoulinetteMasse(string cheminDuDossier)
		{
			// The comparison uses the invariant culture instead of ordinal, but for "true" the
			// outcome is the same.
			return ExecuteToNativeWorld("CommandRemonteeAutoDossierMoulinette", cheminDuDossier).Equals("true", StringComparison.InvariantCultureIgnoreCase);
		}
		/// <summary>
		/// Supprime le Lock du dossier Paradox
		/// </summary>
		public void SupprimerLockParadoxSuiteRecodificationDossier(string nouveauCodeDossier)
		{
			ExecuteToNativeWorld("CommandSupprimerLockParadox", nouveauCodeDossier);
		}

		#endregion
	}
}
