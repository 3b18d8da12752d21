/*
 * Sends a monthly DRM declaration to the Démat'vin web service for Bourgogne users, checks the
 * state of a month's DRM before closing or unclosing it, and copies the service's product or
 * appellation list to the clipboard. Each public method creates a ServiceProviderBourgogne, which
 * reads BourgogneUrlConfig.xml to pick a production or test URL from the declarant status, then
 * registers SurchargeBourgogneAdresseServeur to put that URL on the matching deployment group. The
 * callers use that same status to pick one of three service interfaces: IWS_NV for NoEAcise,
 * IWS_NP for NoPAcise and IWS for everything else. Each method turns the service's numeric return
 * codes into BusinessResult errors, and turns an EndpointNotFoundException into errors built from
 * its whole inner-exception chain. EnvoyerDRM, ControlerDeclotureDRM and
 * ChargerListeAppellationDansPressePapier also trace diagnostics through
 * LoggerConfigErreurWebService when they fail.
 */
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Tools.IW.GC;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
using static Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat;
using Lanlavik.GC.ComptaMat.Dialogs;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.Declaration;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Méthodes spécifiques à l'interface DRM dématérialisée pour le FR BOURGOGNE.
    /// </summary>
    public static class DematerialisationBourgogneUIRules
    {
		#region Constantes
		/// <summary>
		/// Only EnvoyerDRM uses this, as the limit it passes to the progress-bar helper; the other
		/// service calls here run without any wait limit of their own.
		/// </summary>
		private const int MAXWAIT = 10; // 10 secondes d'attente maximum pour Web Service Démat'vin 
		#endregion

		#region Classes imbriquées
		/// <summary>
		/// Classe pour remplacer l'adresse du serveur WebService Démat'vin de l'utilisateur courant par la valeur choisie par le client.
		/// </summary>
		class SurchargeBourgogneAdresseServeur : IServiceProviderManagementEvents
		{
			private string _contrat;
			/// <summary>
			/// This becomes the SpecificAddress of the matched deployment group; it comes from
			/// BourgogneUrlConfig and is null when the XML has no URL element with the wanted id.
			/// </summary>
			private string _adresse;

			/// <summary>
			/// This name is compared ignoring case against each group's name, so
			/// "gcbourgognedeployment" also matches.
			/// </summary>
			private const string NomGCBourgogneDeployment = "GCBourgogneDeployment";

			public SurchargeBourgogneAdresseServeur(string contrat, string adresse)
			{
				_contrat = contrat;
				_adresse = adresse;
			}

			/// <summary>
			/// Used by ServiceProviderBourgogne, which has only the URL; the contract is left as an
			/// empty string.
			/// </summary>
			public SurchargeBourgogneAdresseServeur(string adresse)
				: this(string.Empty, adresse)
			{
				_adresse = adresse;
			}

			#region Implementation de l'interface IServiceProviderManagementEvents

			/// <summary>
			/// Permet de modifier l'adresse vers le serveur Web Service Démat'vin.
			/// (Cette méthode n'est appelé que lors de la première création d'un objet service Démat'vin)
			/// </summary>
			/// <param name="deploymentGroupConfiguration"></param>
			public void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
			{
				// A null configuration returns quietly. An empty one goes through the loop without
				// a match and reaches the exception below.
				if (deploymentGroupConfiguration == null)
					return;

				bool isConfigApplied = false;
				// Only the first group with a matching name is changed, because of the break;
				// later groups with the same name keep their address.
				foreach (var dg in deploymentGroupConfiguration)
				{
					if (String.Compare(dg.Name, NomGCBourgogneDeployment, StringComparison.OrdinalIgnoreCase) == 0)
					{
						isConfigApplied = true;
						// The address is set on the group, not on c, so the loop sets the same
						// value once per contract. A group with no contracts keeps its old address
						// but still counts as applied.
						foreach (var c in dg.Contracts)
						{
							dg.SpecificAddress = this._adresse;
						}
						break;
					}
				}

				// Si pas de configuration trouvé
				if (!isConfigApplied)
				{
					// Thrown when no group has the expected name. Because ServiceProviderBourgogne
					// registers this handler, a configuration without that group makes the service
					// unusable.
					throw new ImplementationNotExistException("Erreur technique, le groupe de déploiement " + NomGCBourgogneDeployment + " n'est pas trouvé dans le fichier de configuration");
				}

			}

			/// <summary>
			/// Unhandled service exceptions are ignored on purpose, so the outcome of a call
			/// depends only on the exceptions the callers catch themselves.
			/// </summary>
			public void UnhandledServiceException(UnhandledServiceException ex)
			{
				//vide
			}

			#endregion
		}

		/// <summary>
		/// Classe ServiceProvider pour utiliser le WebService Démat'vin de l'utilisateur courant.
		/// </summary>
		class ServiceProviderBourgogne : ServiceProvider
		{
			/// <summary>
			/// Both values are copied from BourgogneUrlConfig when the object is built and never
			/// change afterwards, so LoggerConfigErreurWebService can report the mode and URL that
			/// were actually used.
			/// </summary>
			private bool _estModeTest;
			private string _uRL;

			/// <summary>
			/// Each construction reads the XML file from disk again. Every public method and the
			/// logger build their own instance, so one failing send reads the file twice.
			/// </summary>
			public ServiceProviderBourgogne(ClientContext clientContext, StatutDeclarantEnum statutDeclarant)
				: base(clientContext)
			{
				var infosConfig = new BourgogneUrlConfig(statutDeclarant);
				_estModeTest = infosConfig.EstModeTest;
				_uRL = infosConfig.URL;
				var overrideAddressEvent = new SurchargeBourgogneAdresseServeur(infosConfig.URL);
				// The address override is registered before LoadDefaultConfig is called; the
				// handler is what applies the XML URL to the GCBourgogneDeployment group.
				base.RegisterManagementEvents(overrideAddressEvent);
				base.LoadDefaultConfig();
			}

			/// <summary>
			/// Used for declarants that are neither NoEAcise nor NoPAcise; the callers choose the
			/// property with the same three-way test on StatutDeclarantEnum.
			/// </summary>
			public IWS WebService
			{
				get
				{
					return base.GetService<IWS>();
				}
			}

			/// <summary>
			/// Used only when the status is NoEAcise.
			/// </summary>
			public IWS_NV WebServiceNV
			{
				get
				{
					return base.GetService<IWS_NV>();
				}
			}

			/// <summary>
			/// Used only when the status is NoPAcise.
			/// </summary>
			public IWS_NP WebServiceNP
			{
				get
				{
					return base.GetService<IWS_NP>();
				}
			}

			/// <summary>
			/// True whenever the XML root's first attribute is anything other than exactly "PROD".
			/// </summary>
			public bool EstModeTest
			{
				get
				{
					return _estModeTest;
				}
			}

			public string URL
			{
				get
				{
					return _uRL;
				}
			}
		}

		/// <summary>
		/// Turns the XML file and the declarant status into one URL and a test flag;
		/// ServiceProviderBourgogne is its only user.
		/// </summary>
		class BourgogneUrlConfig
		{
			private string _url;
			private bool _estModeTest;

			public string URL
			{
				get
				{
					return _url;
				}
			}

			public bool EstModeTest
			{
				get
				{
					return _estModeTest;
				}
			}

			private static XDocument ObtenirConfiguration()
			{
				XDocument config = null;
				// The path is relative to the application's base directory, not to the working
				// directory. XDocument.Load throws if the file is missing or malformed, and that
				// exception escapes the constructor.
				var fichier = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"XSD\Dematerialisation\BourgogneUrlConfig.xml");
				config = XDocument.Load(fichier);

				return config;
			}

			public BourgogneUrlConfig(StatutDeclarantEnum statutDeclarant)
			{
				XDocument xml = ObtenirConfiguration();
				if (xml != null)
				{
					// Only the root's first attribute is read, whatever its name. With no
					// attribute the value is "PROD". The test is case-sensitive, so a value such
					// as "prod" selects test mode.
					string etat = xml.Root.FirstAttribute != null ? xml.Root.FirstAttribute.Value : "PROD";
					string idRecherche = "";

					// The id is built from the mode and the status. For example, NoPAcise in test
					// mode gives "BourgogneNPTest", and any other status in production gives
					// "BourgogneProd".
					if (etat == "PROD")
					{
						if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
						{
							idRecherche = "BourgogneNVProd";
						}
						else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
						{
							idRecherche = "BourgogneNPProd";
						}
						else
						{
							idRecherche = "BourgogneProd";
						}
						_estModeTest = false;
					}
					else
					{
						if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
						{
							idRecherche = "BourgogneNVTest";
						}
						else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
						{
							idRecherche = "BourgogneNPTest";
						}
						else
						{
							idRecherche = "BourgogneTest";
						}
						_estModeTest = true;
					}

					// Picks the first URL child of the root whose id attribute equals the wanted
					// id; URL elements without an id are skipped.
					var element = xml.Root.Elements("URL").FirstOrDefault(
						(elt) =>
						{
							return elt.Attribute("id") != null && elt.Attribute("id").Value == idRecherche;
						});
					// When nothing matches, _url stays null while _estModeTest has already been
					// set, so the provider gets a null address.
					if (element != null)
					{
						_url = element.Value;
					}
				}
			}
		}
		#endregion

		#region Methodes publiques

		/// <summary>
		/// Méthode qui appelle le WebService de Demat'Vin pour les utilisateurs Bourgogne, 
		/// Gère l'animation et la récupération des paramètres.
		/// </summary>
		/// <param name="drmXml">Le fichier xml en byte[]</param>
		/// <param name="rapportErreur">Le rapport d'erreur</param>
		/// <param name="dRMDematParam">Les paramètres de Dematerialisation de la DRM</param>
		/// <param name="nomFichier">Le nom du fichier xml</param>
		/// <returns>Un résultat métier contenant l'URL de la DRM déposée et les erreurs si besoin.</returns>
		public static BusinessResult<string> EnvoyerDRM(byte[] drmXml, RapportErreurDematerialisation rapportErreur, DRMDematParam dRMDematParam, string nomFichier, StatutDeclarantEnum statutDeclarant)
		{
			// Value is set only for return codes 200 and 950; for 950 it is cleared again if the
			// user does not confirm that the declaration was closed.
			BusinessResult<string> br = new BusinessResult<string>();

			try
			{
				// The XML bytes are sent base64-encoded. A null array makes Convert throw
				// ArgumentNullException, which the catch below does not handle.
				var drmBase64 = Convert.ToBase64String(drmXml);

				// Both values are filled through the worker's out parameters inside the lambda and
				// read here once the helper returns.
				ReponseRCI resultatDRM = null;
				BusinessResult brEnvoi = null;
				// The web service call runs inside the helper so that the progress bar is animated
				// with the transmission message while the call is in progress.
				ProgressBarHelper.AnimerProgressBarPendantTache(() =>
				{
					EnvoyerFichierWebServiceThreaded(drmBase64, dRMDematParam, nomFichier, statutDeclarant, out resultatDRM, out brEnvoi);
				}, MAXWAIT, ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgTransmissionWebService"), 250);

				//Conversion des erreurs métiers en erreurs techniques
				if (brEnvoi != null)
				{
					// The worker's errors come from exceptions it caught; merging them makes br
					// fail, so the return-code handling below is skipped.
					br.Merge(brEnvoi);
				}
				// Without this check, a worker that produced neither errors nor a response would
				// lead to a null dereference in the switch below.
				if (br.IsSuccess && resultatDRM == null)
				{
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
				}

				// Si technique OK
				if (br.IsSuccess)
				{
					// 200 is a plain success and 950 is a success with warnings. 403, 500 and 900
					// are errors that carry ErreurBloquante, and any other code is reported as
					// unknown.
					const int URL_OK = 200;

					const int URL_OK_AVEC_AVERTISSEMENT = 950;
					const int ERREUR_BLOQUANTE_METIER = 403;
					const int ERREUR_INTERNE = 500;
					const int ERREURINCONNUE = 900;

					ErreurDematerialisation erreur;
					switch (resultatDRM.CodeRetour)
					{
						// Url en retour - cas normal
						case URL_OK:
							br.Value = resultatDRM.UrlRetour;
							break;
						// Adds one generic warning, then one non-blocking entry for each service
						// message, formatted with the code. For example, two service messages add
						// three entries to rapportErreur.
						case URL_OK_AVEC_AVERTISSEMENT:
							erreur = new ErreurDematerialisation();
							erreur.Bloquant = false;
							erreur.RaisonRejet = DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceAvertissement");
							rapportErreur.Erreurs.Add(erreur);
							foreach (string s in resultatDRM.ErreursNonBloquantes.ListErreur)
							{
								erreur = new ErreurDematerialisation();
								erreur.Bloquant = false;
								erreur.RaisonRejet = String.Format(CultureInfo.CurrentCulture, DematerialisationBourgogneRules.ObtenirRessourceErreur("CodeRetourWebServiceFmt"), resultatDRM.CodeRetour, s);
								rapportErreur.Erreurs.Add(erreur);
							}

							// The URL is set before the report dialog and the question, so it
							// stays in place only when the user does not answer No.
							br.Value = resultatDRM.UrlRetour;

							// Voir erreurs
							RapportErreurDematerialisationFormProxy.Instance.ShowDialog(rapportErreur, DialogHostButton.OK);

							// Déclaration clôturée ?
							if (DialogBox.ShowMessage(DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceCloturerDRM"), MessageBoxButton.YesNo) == MessageBoxResult.No)
							{
								// Void de l'url en retour si pas clôturé
								br.Value = null;
								// Answering No clears the URL and adds an error, so the result
								// fails and the diagnostics trace at the end of the method runs.
								br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceAbandonCloture"));
							}

							// For 950 the error file is generated whatever the user answered; 200
							// is the only code that does not produce one.
							DematerialisationUIRules.GenererFichierErreur(drmXml);

							break;
						case ERREUR_BLOQUANTE_METIER:
							// The resource format receives the code and the service's blocking
							// message as arguments. Codes 500 and 900 below work the same way with
							// their own resources.
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur403Fmt"), resultatDRM.CodeRetour, resultatDRM.ErreurBloquante);
							DematerialisationUIRules.GenererFichierErreur(drmXml);
							break;
						case ERREUR_INTERNE:
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur500Fmt"), resultatDRM.CodeRetour, resultatDRM.ErreurBloquante);
							DematerialisationUIRules.GenererFichierErreur(drmXml);
							break;
						case ERREURINCONNUE:
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreurInconnueFmt"), resultatDRM.CodeRetour, resultatDRM.ErreurBloquante);
							DematerialisationUIRules.GenererFichierErreur(drmXml);
							break;
						// Erreurs inconnues
						default:
							// Unlisted codes, 404 for instance, pass only the code to the format,
							// because the service message is not used here.
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("CodeRetourInconnuWebServiceFmt"), resultatDRM.CodeRetour);
							DematerialisationUIRules.GenererFichierErreur(drmXml);
							break;
					}
				}
			}
			catch (EndpointNotFoundException ex)
			{
				// Adds the generic message, then the exception's message, then each inner message
				// from outermost to innermost. For example, an exception with two nested inner
				// exceptions yields four errors.
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
				Exception exInterne = ex.InnerException;
				while (exInterne != null)
				{
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
					exInterne = exInterne.InnerException;
				}
			}

			// Any failure, whether technical, a business error or the user declining, is traced
			// along with the mode and the URL that was contacted.
			if (!br.IsSuccess)
			{
				LoggerConfigErreurWebService(br, statutDeclarant);
			}

			return br;
		}

		/// <summary>
		/// Exécute l'appel WS dans une méthode pour pouvoir être appelée depuis un AnimerProgressBarPendantTache.
		/// </summary>
		/// <param name="drmBase64"></param>
		/// <param name="dRMDematParam"></param>
		/// <param name="nomFichier"></param>
		/// <param name="statutDeclarant"></param>
		/// <param name="reponse"></param>
		/// <param name="br"></param>
		private static void EnvoyerFichierWebServiceThreaded(string drmBase64, DRMDematParam dRMDematParam,
													string nomFichier, StatutDeclarantEnum statutDeclarant, out ReponseRCI reponse, out BusinessResult br)
		{
			// Both outputs are set before anything can throw, so a caught exception leaves the
			// caller with a null response and a populated error result.
			br = new BusinessResult();
			reponse = null;
			// Exceptions raised while building the provider, such as a missing configuration file
			// or deployment group, occur outside the try below and propagate to the helper's
			// caller.
			using (var ws = new ServiceProviderBourgogne(ClientContext.Current.Clone(), statutDeclarant))
			{
				try
				{
					// The two stored parameters go through StringHelperGc.Decoder before being
					// sent. The declarant status selects the interface, always with the same four
					// arguments.
					if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
					{
						reponse = ws.WebServiceNV.importDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), drmBase64, nomFichier);
					}
					else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
					{
						reponse = ws.WebServiceNP.importDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), drmBase64, nomFichier);
					}
					else
					{
						reponse = ws.WebService.importDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), drmBase64, nomFichier);
					}
				}
				catch (EndpointNotFoundException ex)
				{
					// This builds the same message chain as in EnvoyerDRM, so a connection failure
					// reads the same whichever catch handles it.
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
					Exception exInterne = ex.InnerException;
					while (exInterne != null)
					{
						br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
						exInterne = exInterne.InnerException;
					}
				}
				catch (Exception ex)
				{
					// Any other exception is turned into errors made only of its message chain,
					// without the generic call-failure message, so it never escapes the background
					// task.
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
					Exception exInterne = ex.InnerException;
					while (exInterne != null)
					{
						br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
						exInterne = exInterne.InnerException;
					}
				}
			}

		}

		/// <summary>
		/// Méthode qui appelle le WebService de Demat'Vin pour les utilisateurs Bourgogne,
		/// pour indiquer que la DRM a été cloturée hors WebService.
		/// </summary>
		/// <param name="dRMDematParam"></param>
		/// <param name="nrAccise"></param>
		/// <param name="moisACloturer"></param>
		/// <returns></returns>
		public static BusinessResult ControlerClotureHorsWebService(DRMDematParam dRMDematParam, string nrAccise, DateTime moisACloturer, StatutDeclarantEnum statutDeclarant)
		{
			// The null check runs before any service call, so a missing parameter throws instead
			// of becoming a business error.
			Requires.NotNull(dRMDematParam, "dRMDematParam");

			BusinessResult br = new BusinessResult();

			try
			{
				// Assigned in all three branches and read after the using block, once the provider
				// has been disposed.
				ReponseRCI_ETAT etatDRM;
				using (var ws = new ServiceProviderBourgogne(ClientContext.Current.Clone(), statutDeclarant))
				{
					if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
					{
						// The service is asked for the state of the month being closed, with the
						// year passed before the month.
						etatDRM = ws.WebServiceNV.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisACloturer.Year, (int)moisACloturer.Month);
					}
					else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
					{
						etatDRM = ws.WebServiceNP.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisACloturer.Year, (int)moisACloturer.Month);
					}
					else
					{
						etatDRM = ws.WebService.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisACloturer.Year, (int)moisACloturer.Month);
					}
				}

				const int URL_OK = 200;
				const int ERREUR_BLOQUANTE_METIER = 403;
				const int ERREUR_INTERNE = 500;
				const int ERREURINCONNUE = 900;

				// The result succeeds only for code 200 with state 2 (validated), or when the user
				// confirms for state 1 or for code 900. Cancelling adds the generic error meaning
				// the processing was abandoned.
				switch (etatDRM.CodeRetour)
				{
					// Url en retour - cas normal
					case URL_OK:
						const int DRM_VALIDEE = 2;
						const int DRM_NON_TROUVEE = 0;
						const int DRM_EDITEE_MAIS_NON_VALIDEE = 1;
						switch (etatDRM.EtatDrm)
						{
							// OK
							case DRM_VALIDEE:
								break;
							// Erreur normale
							case DRM_NON_TROUVEE:
								br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, etatDRM.ErreurBloquante);
								break;
							// Undefined
							case DRM_EDITEE_MAIS_NON_VALIDEE:
								// State 1 and code 900 use the same confirmation resource. Here it
								// is formatted with an empty string; for 900 it gets the service
								// message in parentheses.
								if (DialogBox.Confirm(string.Format(CultureInfo.CurrentCulture, DematerialisationBourgogneRules.ObtenirRessourceErreur("ClotureHorsWebServiceEtDRMNonValideeDematVinFmt"), "")) != MessageBoxResult.OK)
								{
									br.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, DematerialisationBourgogneRules.ObtenirRessourceErreur("MsgTraitementAbandonne"));
								}
								break;
							// Erreur inconnue
							default:
								// Any other state is reported with its value; a state of 3, for
								// example, produces "Etat DRM inconnu retourné par le WebService :
								// 3".
								br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "Etat DRM inconnu retourné par le WebService : " + etatDRM.EtatDrm.ToString(CultureInfo.CurrentCulture));
								break;
						}
						break;
					case ERREUR_BLOQUANTE_METIER:
						br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur403Fmt"), etatDRM.CodeRetour, etatDRM.ErreurBloquante);
						break;
					case ERREUR_INTERNE:
						br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur500Fmt"), etatDRM.CodeRetour, etatDRM.ErreurBloquante);
						break;
					case ERREURINCONNUE:
						if (DialogBox.Confirm(string.Format(CultureInfo.CurrentCulture, DematerialisationBourgogneRules.ObtenirRessourceErreur("ClotureHorsWebServiceEtDRMNonValideeDematVinFmt"), "(" + etatDRM.ErreurBloquante + ")")) != MessageBoxResult.OK)
						{
							br.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, DematerialisationBourgogneRules.ObtenirRessourceErreur("MsgTraitementAbandonne"));
						}
						break;
					// Erreurs inconnues
					default:
						// Codes outside 200, 403, 500 and 900 are reported with the raw number.
						br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "Code erreur inconnu retourné par le WebService : " + etatDRM.CodeRetour.ToString(CultureInfo.CurrentCulture));
						break;
				}
			}
			catch (EndpointNotFoundException ex)
			{
				// Same message chain as the other catches. Unlike the other public methods, this
				// one never calls LoggerConfigErreurWebService.
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
				Exception exInterne = ex.InnerException;
				while (exInterne != null)
				{
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
					exInterne = exInterne.InnerException;
				}
			}

			return br;
		}

		/// <summary>
		/// Joins every violation message, one per line, and traces it with the mode, the
		/// internal-workstation check and the URL. It builds its own provider only to read
		/// EstModeTest and URL.
		/// </summary>
		static void LoggerConfigErreurWebService(BusinessResult br, StatutDeclarantEnum statutDeclarant)
		{
			StringBuilder policesMessages = new StringBuilder();
			foreach (BusinessViolation bv in br.Violations)
			{
				policesMessages.AppendLine(bv.Message);
			}

			using (var ws = new ServiceProviderBourgogne(ClientContext.Current.Clone(), statutDeclarant))
			{
				Trace.WriteLine("Webservice Demat'Vin - Erreur à l'appel du Webservice", TraceLevel.Error);
				Trace.WriteLine("Webservice Demat'Vin : " + policesMessages, TraceLevel.Error);
				if (ws.EstModeTest)
				{
					Trace.WriteLine("Webservice Demat'Vin : Webservice de test (preprod)", TraceLevel.Error);
				}
				else
				{
					Trace.WriteLine("Webservice Demat'Vin : Webservice de production", TraceLevel.Error);
				}

				// The check's own errors are merged into the caller's result object, which the
				// caller then returns.
				var resultPosteInt = DematerialisationUIRules.EstPosteInternePourTraitementWebService();
				br.Merge(resultPosteInt);
				if (br.IsSuccess && resultPosteInt.Value)
				{
					Trace.WriteLine("Webservice Demat'Vin : Poste interne", TraceLevel.Error);
				}
				else
				{
					Trace.WriteLine("Webservice Demat'Vin : Ce poste n'est pas un poste interne", TraceLevel.Error);
				}
				Trace.WriteLine("Webservice Demat'Vin : URL contactée " + ws.URL, TraceLevel.Error);
			}
		}

		/// <summary>
		/// Méthode qui appelle le WebService de Demat'Vin pour les utilisateurs Bourgogne,
		/// Pour supprimer des validations de DRM faites en préprod.
		/// </summary>
		/// <param name="dRMDematParam"></param>
		/// <param name="nrAccise"></param>
		/// <param name="moisADecloturer"></param>
		/// <param name="statutDeclarant"></param>
		/// <returns></returns>
		static BusinessResult SupprimerDRMPreprod(ServiceProviderBourgogne serviceProvider, DRMDematParam dRMDematParam, string nrAccise, DateTime moisADecloturer, StatutDeclarantEnum statutDeclarant)
		{
			BusinessResult br = new BusinessResult();
			// In production the method returns an empty, successful result without showing any
			// dialog.
			if (serviceProvider.EstModeTest)
			{
				var resultPosteInt = DematerialisationUIRules.EstPosteInternePourTraitementWebService();
				br.Merge(resultPosteInt);
				if (br.IsSuccess && resultPosteInt.Value)
				{
					List<DialogButtonDescription> buttons = new List<DialogButtonDescription>();
					buttons.Add(new DialogButtonDescription() { Button = DialogHostFlags.Button1, Content = "Supprimer toutes les DRM", WindowDialogResult = true });
					buttons.Add(new DialogButtonDescription() { Button = DialogHostFlags.Button2, Content = "Supprimer la DRM validée de " + moisADecloturer.Month.ToString(CultureInfo.InvariantCulture) + "/" + moisADecloturer.Year.ToString(CultureInfo.InvariantCulture), WindowDialogResult = true });
					buttons.Add(new DialogButtonDescription() { Button = DialogHostFlags.Button3, Content = "Ignorer cette possibilite", WindowDialogResult = true, IsDefault = true });

					// SUPPRESSION
					DialogResult dialogResult = DialogBox.ShowMessage("Détection d'un contexte de test - préproduction. Que souhaitez-vous faire des DRM validées sur Démat'vin preprod", buttons);
					// Any answer other than Button3 goes ahead with the deletion; only Button1
					// asks for every DRM to be deleted.
					if (dialogResult != DialogResult.Button3)
					{
						bool supprimerToutes = dialogResult == DialogResult.Button1;

						// Appel WS
						ReponseRCI etatDRM = null; 					
						if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
						{
							// suppressionDRM takes the month before the year, the reverse of the
							// order used by getEtatDRM.
							etatDRM = serviceProvider.WebServiceNV.suppressionDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, moisADecloturer.Month, moisADecloturer.Year, supprimerToutes);
						}
						else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
						{
							etatDRM = serviceProvider.WebServiceNP.suppressionDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, moisADecloturer.Month, moisADecloturer.Year, supprimerToutes);
						}
						else
						{
							etatDRM = serviceProvider.WebService.suppressionDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, moisADecloturer.Month, moisADecloturer.Year, supprimerToutes);
						}

						const int OK = 200;
						
						// Le service renvoit 200 mais on veut vraiment une confirmation de sa part...
						if (etatDRM.CodeRetour != OK)
						{
							string erreurBloquante = etatDRM.ErreurBloquante;
							// When there is no blocking message, the non-blocking messages are
							// joined, each followed by a space; for example, "A" and "B" become "A
							// B ".
							if (String.IsNullOrEmpty(erreurBloquante) && etatDRM.ErreursNonBloquantes != null && etatDRM.ErreursNonBloquantes.ListErreur != null && etatDRM.ErreursNonBloquantes.ListErreur.Any())
							{
								foreach (string erreur in etatDRM.ErreursNonBloquantes.ListErreur)
								{
									erreurBloquante += erreur + " ";
								}
							}
							// This is always true here, because the workstation check has already
							// succeeded for this branch to run.
							if (br.IsSuccess)
							{
								DialogBox.Warning("Suppression de DRM validée - Pour information code retour " + etatDRM.CodeRetour.ToString() + " - " + erreurBloquante);
							}
						}
					}
				}
			}

			return br;
		}

		/// <summary>
		/// Checks that a month can be unclosed. Success needs code 200 with state 1 (edited but not
		/// validated), or the user's confirmation for code 900. Any test-mode deletions run first
		/// on the same provider, so the state read afterwards reflects them.
		/// </summary>
		public static BusinessResult ControlerDeclotureDRM(DRMDematParam dRMDematParam, string nrAccise, DateTime moisADecloturer, StatutDeclarantEnum statutDeclarant)
		{
			Requires.NotNull(dRMDematParam, "dRMDematParam");

			BusinessResult br = new BusinessResult();

			try
			{
				ReponseRCI_ETAT etatDRM;
				using (ServiceProviderBourgogne ws = new ServiceProviderBourgogne(ClientContext.Current.Clone(), statutDeclarant))
				{
					// supression pour préprod
					br.Merge(SupprimerDRMPreprod(ws, dRMDematParam, nrAccise, moisADecloturer, statutDeclarant));

					// Appel WS
					if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
					{
						// The state is read after SupprimerDRMPreprod, so when all DRMs or the
						// month's DRM were just deleted in test mode, the service may report state
						// 0 instead of 2.
						etatDRM = ws.WebServiceNV.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisADecloturer.Year, (int)moisADecloturer.Month);
					}
					else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
					{
						etatDRM = ws.WebServiceNP.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisADecloturer.Year, (int)moisADecloturer.Month);
					}
					else
					{
						etatDRM = ws.WebService.getEtatDRM(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), nrAccise, (int)moisADecloturer.Year, (int)moisADecloturer.Month);
					}

					const int URL_OK = 200;
					const int ERREUR_BLOQUANTE_METIER = 403;
					const int ERREUR_INTERNE = 500;
					const int ERREURINCONNUE = 900;

					switch (etatDRM.CodeRetour)
					{
						// Url en retour - cas normal
						case URL_OK:
							const int DRM_VALIDEE = 2;
							const int DRM_NON_TROUVEE = 0;
							const int DRM_EDITEE_MAIS_NON_VALIDEE = 1;
							switch (etatDRM.EtatDrm)
							{
								// OK
								case DRM_EDITEE_MAIS_NON_VALIDEE:
									break;
								// Erreur normale
								case DRM_NON_TROUVEE:
									// State 0 uses the service's message when there is one, and
									// otherwise falls back to the same "validated" message as
									// state 2.
									if (String.IsNullOrEmpty(etatDRM.ErreurBloquante))
									{
										br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("DRMValideeDematVin"));
									}
									else
									{
										br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, etatDRM.ErreurBloquante);
									}
									break;
								case DRM_VALIDEE:
									br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("DRMValideeDematVin"));
									break;
								// Erreur inconnue
								default:
									br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "Etat DRM inconnu retourné par le WebService : " + etatDRM.EtatDrm.ToString(CultureInfo.CurrentCulture));
									break;
							}
							break;
						case ERREUR_BLOQUANTE_METIER:
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur403Fmt"), etatDRM.CodeRetour, etatDRM.ErreurBloquante);
							break;
						case ERREUR_INTERNE:
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("WebServiceErreur500Fmt"), etatDRM.CodeRetour, etatDRM.ErreurBloquante);
							break;
						case ERREURINCONNUE:
							// Code 900 asks the user whether to continue, with the service message
							// inserted into the format; cancelling adds the generic
							// abandoned-processing error.
							if (DialogBox.Confirm(string.Format(CultureInfo.CurrentCulture, DematerialisationBourgogneRules.ObtenirRessourceErreur("MsgErreurControleDeclotureDrmFmt"), etatDRM.ErreurBloquante)) != MessageBoxResult.OK)
							{
								br.AddError(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, DematerialisationBourgogneRules.ObtenirRessourceErreur("MsgTraitementAbandonne"));
							}
							break;
						// Erreurs inconnues
						default:
							br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, "Code erreur inconnu retourné par le WebService : " + etatDRM.CodeRetour.ToString(CultureInfo.CurrentCulture));
							break;
					}
				}
			}
			catch (EndpointNotFoundException ex)
			{
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
				Exception exInterne = ex.InnerException;
				while (exInterne != null)
				{
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
					exInterne = exInterne.InnerException;
				}
			}

			// The result may already hold errors from the workstation check run during the
			// test-mode deletion; any failure is traced.
			if (!br.IsSuccess)
			{
				LoggerConfigErreurWebService(br, statutDeclarant);
			}

			return br;

		}


		/// <summary>
		/// Récupère la liste des appellations et la met dans le clipboard
		/// </summary>
		/// <param name="dRMDematParam"></param>
		/// <returns></returns>
		public static BusinessResult ChargerListeAppellationDansPressePapier(DRMDematParam dRMDematParam, StatutDeclarantEnum statutDeclarant)
		{
			// The null check happens before the service is contacted; a null parameter throws
			// rather than being returned as an error.
			Requires.NotNull(dRMDematParam, "dRMDematParam");

			BusinessResult br = new BusinessResult();

			try
			{
				ClientContext clientContext = ClientContext.Current.Clone();

				string appellationsCsv = null;

				using (ServiceProviderBourgogne ws = new ServiceProviderBourgogne(clientContext, statutDeclarant))
				{
					if (statutDeclarant == StatutDeclarantEnum.NoEAcise)
					{
						// NoEAcise and NoPAcise declarants call getListeProduits, and everyone
						// else calls getListeAppellations, all asking for the "CSV" format.
						appellationsCsv = ws.WebServiceNV.getListeProduits(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), "CSV");
					}
					else if (statutDeclarant == StatutDeclarantEnum.NoPAcise)
					{
						appellationsCsv = ws.WebServiceNP.getListeProduits(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), "CSV");
					}
					else
					{
						appellationsCsv = ws.WebService.getListeAppellations(StringHelperGc.Decoder(dRMDematParam.BourgInfo1), StringHelperGc.Decoder(dRMDematParam.BourgInfo2), "CSV");
					}
				}
				// The list comes back base64-encoded and is decoded as UTF-8. A null or malformed
				// string throws an exception that only the EndpointNotFoundException catch would
				// see, so it is not handled here.
				var buffer = System.Convert.FromBase64String(appellationsCsv);
				// Only CRLF pairs are replaced by Environment.NewLine; lone line feeds or carriage
				// returns reach the clipboard unchanged.
				ClipboardCopyHelper.SetText(Encoding.UTF8.GetString(buffer).Replace("\r\n", Environment.NewLine));
			}
			catch (EndpointNotFoundException ex)
			{
				// Connection failures produce the same message chain as the other methods and are
				// then traced through LoggerConfigErreurWebService.
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
				br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, ex.Message);
				Exception exInterne = ex.InnerException;
				while (exInterne != null)
				{
					br.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, exInterne.Message);
					exInterne = exInterne.InnerException;
				}
			}

			if (!br.IsSuccess)
			{
				LoggerConfigErreurWebService(br, statutDeclarant);
			}

			return br;

		}

		#endregion
	}

}
