using System;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Log;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Progression;
using Lanlavik.GC.Common.DossierSauvegardeRestoration;
using Lanlavik.GC.Common.Interop;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom
{
	/// <summary>
	/// Classe permettant d'encapsuler les services nécessaires à l'initialisation de donnée (Cérération base/Checksum).
	/// Il n'y a pas de DataProviderUI.
	/// </summary>
	public class InitialisationBusinessDataProvider : BusinessDataProviderBase, IInitialisationBusinessDataProvider
	{
        #region Propriétés

        /// <summary>
        /// Initialise à l'ouverture du dossier indique
        /// </summary>
        public InfoNouveauDossier InfoNouveauDossier { get; set; }

        /// <summary>
        /// Identifiant du collaborateur créé lors de l'initialisation de la base
        /// </summary>
        private Guid? _idCollaborateur;

        /// <summary>
        /// Indicateur d'une initialisation en cours
        /// </summary>
        private bool _estEnCoursInit = false;
        /// <summary>
        /// Set to true when FinaliserInitialisationDomaine starts and set back to false only at the
        /// end of InitialiserBaseParadox, so an exception between the two leaves it true.
        /// </summary>
        public bool EstEnCoursInit
        {
            get { return this._estEnCoursInit; }
        }

        private static BusinessDataProviderDescription<InitialisationBusinessDataProvider> _defaultDescription = null;
        /// <summary>
        /// Description par défaut du provider, donne le scope, c'est-à-dire la durée de vie de l'objet 
        /// </summary>
        public static BusinessDataProviderDescription<InitialisationBusinessDataProvider> DefaultDescription
        {
            // On doit surcharger cette propriété afin que chaque DataProvider ait sa propre Description.
            get
            {
                // The description is created lazily on first access and then reused, so every
                // caller shares the same scope description.
                if (_defaultDescription == null)
                {
                    _defaultDescription = new BusinessDataProviderDescription<InitialisationBusinessDataProvider>(Scope);
                }
                return _defaultDescription;
            }
        }

        /// <summary>
        /// Renvoi la portée de l'objet
        /// </summary>
        private static ObjectScope Scope
        {
            get
            {
                // The application-service scope gives this provider the lifetime of the
                // application service, so the stored collaborator id survives between
                // InitialiserDossier and InitialiserBaseParadox.
                return ObjectScope.ApplicationService;
            }
        }
        #endregion

        #region Méthodes Background : exécutées dans un thread

        /// <summary>
		/// Permet de lancer l'initialisation de la base des données à partir des formules de checksums
		/// </summary>
		/// <returns>Permet de renvoyer des informations de succés importance et/ou d'erreur</returns>
		public BusinessResult InitialiserDossier()
		{
            BusinessResult brOutput = new BusinessResult();
			InitialisationInformation info = InitialisationDossierRules.InitialiserInformationInit(ClientContext.Current.InstalledLicence, ClientContext.Current.DataSetLabel, InfoNouveauDossier.RaisonSociale, InfosAppliUIContext.DefaultContext.PaysAppli, InfosAppliUIContext.DefaultContext.EstLogicielViticole);
			//L'initialisation de la base n'est pas fait à l'aide d'ApplicationServiceManager 
			//car on n'a pas encore de licence associé donc il n'y a pas le numéro de base de données.
			//On fait donc un localservice.
            BusinessResult<Guid?> br = ServiceProviderHelper<IInitialisationService>.Instance.InitialiserBase(info);            
			
			// The service result is merged first so that its errors reach the caller even when no
			// collaborator id is kept.
			brOutput.Merge(br);
			
            //Stockage de l'ID du collaborateur pour l'initialisation dans paradox dans la méthode InitialiserBaseParadox
            if (brOutput.IsSuccess)
            {
				// The id is kept only on success; after a failure the previous value stays, and
				// InitialiserBaseParadox will not save a collaborator when it is still null.
				_idCollaborateur = br.Value;
            }
            return brOutput;
        }

        /// <summary>
        /// Initialise les données Paradox du dossier créé puis lance sa recodification
        /// </summary>
        public void InitialiserBaseParadox()
        {
            // The collaborator is saved only when InitialiserDossier stored an id, while the
            // company is saved in every case.
            if(_idCollaborateur != null)
            {
				TiersInteropServiceProxy.Instance.SauverCollaborateur((Guid)_idCollaborateur);
            }
			TiersInteropServiceProxy.Instance.SauverEntreprise(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);
			InitialisationDossierInteropServiceProxy.Instance.MettreAJourDonneesParadox();
			// Si il s'agit d'un dossier en réseau on ajoute la clé "CleReseau" à ID_INI.
			if (ApplicationRules.EstDossierReseau(ClientContext.Current.InstalledLicence))
			{
				InitialisationDossierInteropServiceProxy.Instance.AjouterCleReseau();
			}

			// Recodification runs after the Paradox data and the optional network key are written,
			// so it works on the completed file.
			InitialisationDossierInteropServiceProxy.Instance.RecodifierDossierInit(InfoNouveauDossier);
			ParamRecodif paramRecodif = new ParamRecodif();
			paramRecodif.MessageIdProgressBar = "Common.SaisieInfoNouveauDossierForm.ProgressBarFin";
			// Mobilier files get an application-exit message; all other software types open
			// accounting after recodification instead.
			if (InfoNouveauDossier.TypeLogiciel == CommonCst.LogicielGC.MOBILIER)
			{
				paramRecodif.MessageIdSortieAppli = "Common.SaisieInfoNouveauDossierForm.SortieAppli";
			}
			else
			{
				paramRecodif.EstOuvertureCompta = true;
			}
			// Accounting is merged only when an accounting file code is given; an empty or null
			// code means no merge.
			paramRecodif.EstFusionCompta = EnumerableHelper.IsNotNullOrEmpty(InfoNouveauDossier.CodeDossierCompta);
			paramRecodif.CheminSVG = InfoNouveauDossier.CheminSVGCompta;

			// Le module de récodification est lancé par du code .Net dans le projet
			ModuleProxy recodifierModule = new GC.RecodificationDossierModuleProxy();
			recodifierModule.Execute(paramRecodif);

			// Cleared only after the recodification module returns, so the flag covers the whole
			// run started by FinaliserInitialisationDomaine.
			_estEnCoursInit = false;
        }
        #endregion

        #region Méthode Front : exécutée sur le thread UI

        /// <summary>
        /// Méthode permettant la finalisation de l'initialisation de la base :
        ///     * Remplissage des tables Titrecommun, Titrealcool, Cuvecommun et Cuvealcool.
        ///     * Initialisation de la table graal_ET.
        ///     * Vérification des éléments nécessaires à la finalisation et affichage d'un message.
        /// </summary>
        /// <param name="ancienDomaine">Ancien domaine</param>
        /// <param name="nouveauDomaine">Nouveau domaine</param>
        /// <param name="cheminApplication">Chemin de l'application</param>
        /// <param name="cheminPathData">Chemin du dossier des fichiers de données.</param>
        /// <param name="codeDossier">Code dossier/domaine</param>
        public void FinaliserInitialisationDomaine(int ancienDomaine, int nouveauDomaine, string cheminApplication, string cheminPathData, string codeDossier)
        {
            // The flag is set before the service call, so it already reads true while the database
            // is being finalised.
            this._estEnCoursInit = true; 
            ServiceProviderHelper<IInitialisationService>.Instance.FinaliserInitialisationBDD(ancienDomaine, nouveauDomaine, cheminApplication, cheminPathData, codeDossier);
        }

        /// <summary>
        /// Méthode permettant le contrôle de la présence des valeurs du dico BI0 nécessaires au démarrage de l'application.
        /// </summary>
		/// <param name="cheminApplication">Chemin de l'application</param>
		/// <param name="codeDossier">Code dossier/domaine</param>
		/// <returns>BusinessResult avec la liste des valeurs manquantes éventuelles.</returns>
        public BusinessResult ControlerPresenceValdico(string cheminApplication, string codeDossier)
        {
			return ServiceProviderHelper<IInitialisationService>.Instance.ControlerPresenseValdico(cheminApplication, codeDossier);
		}
		#endregion
	}
}
