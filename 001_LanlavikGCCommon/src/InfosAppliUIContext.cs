using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Progiciel.Windows.Configuration;

using Lanlavik.Application.RemotingContracts;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Informations Appli disponibles côté UI
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Clarify intention") /* Classe instanciée ailleurs */]
    public class InfosAppliUIContext : UIContextBase<InfosAppliUIContext>
    {
        #region attributs
        private int _typeImageFond;
        private string _imageFond;
        private string _langueDefaut;
        // Logiciel GC actif
        private CommonCst.LogicielGC _applicationGC;
        private bool _versionDEV;
        private bool _modeNoReindexation;
        private bool _modeTraduction;
        private bool _multiProcess;
        private string _paysAppli;
        private string _copyRightClient;
        private bool _saisieApurementsEstOuverte;
        private bool _saisieTitreMouvementEstOuverte;
        private bool _estLogicielCuve;
        private bool _estModeCQL;
        private bool _estModeRemonteeAuto;

        #endregion

        #region Propriétés
        /// <summary>
        ///  Type image de fond
        /// </summary>
        public int TypeImageFond
        {
            get { return _typeImageFond; }
            set
            {
                CheckIsNotFrozen();
                _typeImageFond = value;
                RaisePropertyChanged("TypeImageFond");

            }
        }
        /// <summary>
        /// Image de fond
        /// </summary>
        public string ImageFond
        {
            get { return _imageFond; }
            set
            {
                CheckIsNotFrozen();
                _imageFond = value;
                RaisePropertyChanged("ImageFond");

            }
        }

        /// <summary>
        /// Langue par défaut
        /// </summary>
        public string LangueDefaut
        {
            get { return _langueDefaut; }
            set
            {                
                CheckIsNotFrozen();
                _langueDefaut = value;
                RaisePropertyChanged("LangueDefaut");

            }
        }

        /// <summary>
        /// applicationGC
        /// </summary>
        public CommonCst.LogicielGC ApplicationGC
        {
            get { return _applicationGC; }
            set
            {
                CheckIsNotFrozen();
                _applicationGC = value;
                RaisePropertyChanged("ApplicationGC");
            }
        }

        /// <summary>
        /// VersionDEV
        /// </summary>
        public bool VersionDEV
        {
            get { return _versionDEV; }
            set
            {
                CheckIsNotFrozen();
                _versionDEV = value;
                RaisePropertyChanged("VersionDEV");
            }
        }

        /// <summary>
        /// ModeNoReindexation
        /// </summary>
        public bool ModeNoReindexation
        {
            get { return _modeNoReindexation; }
            set
            {
                CheckIsNotFrozen();
                _modeNoReindexation = value;
                RaisePropertyChanged("ModeNoReindexation");
            }
        }

        /// <summary>
        /// ModeTraduction
        /// </summary>
        public bool ModeTraduction
        {
            get { return _modeTraduction; }
            set
            {
                CheckIsNotFrozen();
                _modeTraduction = value;
                RaisePropertyChanged("ModeTraduction");
            }
        }

        /// <summary>
        /// MultiProcess
        /// </summary>
        public bool MultiProcess
        {
            get { return _multiProcess; }
            set
            {
                CheckIsNotFrozen();
                _multiProcess = value;
                RaisePropertyChanged("MultiProcess");
            }
        }

        /// <summary>
        /// PaysAppli
        /// </summary>
        public string PaysAppli
        {
            get { return _paysAppli; }
            set
            {                
                CheckIsNotFrozen();
                _paysAppli = value;
                RaisePropertyChanged("PaysAppli");

            }
        }

        /// <summary>
        /// CopyRightClient
        /// </summary>
        public string CopyRightClient
        {
            get { return _copyRightClient; }
            set
            {
                CheckIsNotFrozen();
                _copyRightClient = value;
                RaisePropertyChanged("CopyRightClient");
            }
        }

        /// <summary>
        /// SaisieApurementEstOuverte
        /// </summary>
        public bool SaisieApurementsEstOuverte
        {
            get { return _saisieApurementsEstOuverte; }
            set
            {
                CheckIsNotFrozen();
                _saisieApurementsEstOuverte = value;
                RaisePropertyChanged("SaisieApurementsEstOuverte");
            }
        }

        /// <summary>
        /// SaisieTitreMouvementEstOuverte
        /// </summary>
        public bool SaisieTitreMouvementEstOuverte
        {
            get { return _saisieTitreMouvementEstOuverte; }
            set
            {
                CheckIsNotFrozen();
                _saisieTitreMouvementEstOuverte = value;
                RaisePropertyChanged("SaisieTitreMouvementEstOuverte");
            }
        }

        /// <summary>
        /// EstLogicielCuve
        /// </summary>
        public bool EstLogicielCuve
        {
            get { return _estLogicielCuve; }
            set
            {
                CheckIsNotFrozen();
                _estLogicielCuve = value;
                RaisePropertyChanged("EstLogicielCuve");
            }
        }

        /// <summary>
        /// EstLogicielRegistreDeCaveAutonome
        /// </summary>
        public bool EstLogicielRegistreDeCaveAutonome { get { return _applicationGC == CommonCst.LogicielGC.CaveAutonome; } }

        /// <summary>
        /// Est ce que l'utilisateur est administrateur (permissions DRA_ALLAvantLogiciel et DRA_ALLApresLogiciel)
        /// </summary>
        public bool ToutLesDroits { get; set; }

        /// <summary>
        /// EstModeCQL
        /// </summary>
        public bool EstModeCQL
        {
            get { return _estModeCQL; }
            set
            {
                CheckIsNotFrozen();
                _estModeCQL = value;
                RaisePropertyChanged("EstModeCQL");
            }
        }

        /// <summary>
        /// EstModeRemonteeAuto
        /// </summary>
        public bool EstModeRemonteeAuto
        {
            get { return _estModeRemonteeAuto; }
            set
            {
                CheckIsNotFrozen();
                _estModeRemonteeAuto = value;
                RaisePropertyChanged("EstModeRemonteeAuto");
            }
        }

        /// <summary>
        /// Est ce que l'installation est en mode site central
        /// </summary>
        public bool EstInstallationSiteCentral { get; set; }

        /// <summary>
        /// Est-ce que le logiciel courant en cours d'utilisation est un logiciel viticole ou s'agit il d'une autre application.
        /// </summary>
        public bool EstLogicielViticole
        {
            get
            {
                return ApplicationGC == CommonCst.LogicielGC.CaveCooperative ||
                       ApplicationGC == CommonCst.LogicielGC.UniteDeVinification ||
                       ApplicationGC == CommonCst.LogicielGC.CaveAutonome;
            }
        }

        /// <summary>
        /// Renvoi true si est en France, false s'il ne l'est pas
        /// </summary>
        public bool EstAppliFrance
        {
            // A null or empty country counts as France, so an unset PaysAppli is treated as FRA
            // and EstAppliHorsFrance is false.
            get { return string.IsNullOrEmpty(PaysAppli) || PaysAppli == "FRA"; }
        }

        /// <summary>
        /// Renvoi true si est en Italie, false s'il ne l'est pas
        /// </summary>
        public bool EstAppliItalie
        {
            get { return PaysAppli == "ITA"; }
        }

        /// <summary>
        /// Renvoi true si est en Espagne, false s'il ne l'est pas
        /// </summary>
        public bool EstAppliEspagne
        {
            get { return PaysAppli == "ESP"; }
        }

        /// <summary>
        /// Renvoi true si est hors France, false s'il est en France
        /// </summary>
        public bool EstAppliHorsFrance
        {
            get { return !EstAppliFrance; }
        }

        /// <summary>
        /// Renvoi true si est en Belgique, false s'il ne l'est pas
        /// </summary>
        public bool EstAppliBelge
        {
            get { return PaysAppli == "BEL"; }
        }

        /// <summary>
        /// Version majeure (Version sur 5 caractères pour gérer les codes emballages sur 5 car.)
        /// </summary>
        public static string VersionMajeure
        {
            // This value is kept at 5 characters to match packaging codes, as in 13.85.
            get { return "13.85"; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// default ctor
        /// </summary>
        public InfosAppliUIContext() { }

        /// <summary>
        /// Contructeur depuis l'InfoAppli
        /// </summary>
        public InfosAppliUIContext(InfoAppli infosAppli)
        {
            // Each setter runs CheckIsNotFrozen, so this constructor only works while the instance
            // is still mutable.
            ApplicationGC = infosAppli.ApplicationGC;
            CopyRightClient = infosAppli.CopyRightClient;
            ImageFond = infosAppli.ImageFond;
            LangueDefaut = infosAppli.LangueDefaut;
            ModeTraduction = infosAppli.ModeTraduction;
            MultiProcess = infosAppli.MultiProcess;
            PaysAppli = infosAppli.PaysAppli;
            SaisieApurementsEstOuverte = infosAppli.SaisieApurementEstOuverte;
            SaisieTitreMouvementEstOuverte = infosAppli.SaisieTitreMouvementEstOuverte;
            TypeImageFond = infosAppli.TypeImageFond;
            VersionDEV = infosAppli.VersionDEV;
            ModeNoReindexation = infosAppli.ModeNoReindexation;
            // EstLogicielCuve and EstModeRemonteeAuto are not copied here and keep their default
            // of false.
            EstModeCQL = infosAppli.EstModeCQL;
        }
        #endregion

        /// <summary>
        /// Assign Method redéfinie pour gérer l'affectation depuis le contexte métier applicatif
        /// </summary>
        /// <param name="source">Les informations affectées au contexte UI, dans ce contexte, elles peuvent venir du fichier maitre appli ou des informations métiers du dossier</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Method used on clone: parameter initialized to non distinguishable value")]
        protected override void Assign(InfosAppliUIContext source)
        {
            // Fields are assigned directly so that no frozen check runs and no property-change
            // events are raised while copying.
            _applicationGC = source._applicationGC;
            _copyRightClient = source._copyRightClient;
            _imageFond = source._imageFond;
            _langueDefaut = source._langueDefaut;
            _modeTraduction = source._modeTraduction;
            _multiProcess = source._multiProcess;
            _paysAppli = source._paysAppli;
            _saisieApurementsEstOuverte = source._saisieApurementsEstOuverte;
            _saisieTitreMouvementEstOuverte = source._saisieTitreMouvementEstOuverte;
            _typeImageFond = source._typeImageFond;
            _versionDEV = source._versionDEV;
            _modeNoReindexation = source._modeNoReindexation;
            _estLogicielCuve = source._estLogicielCuve;
            _estModeCQL = source._estModeCQL;
            _estModeRemonteeAuto = source._estModeRemonteeAuto;

            // The base copy runs last, after all local fields have been set.
            base.Assign(source);
        }

        /// <summary>
        /// Charger les informations depuis le fichier maitre appli qui permettra de connaitre les informations sur le pays et le depositaire (copyRight)
        /// </summary>
        /// <param name="masterInfos">Les informations venant du fichier masterinfos</param>
        public void ChargerDepuisFichierMaitreAppli(MasterInformations masterInfos)
        {
            // Changes are made on a clone and applied through TryChange, so the current instance
            // is never modified directly.
            InfosAppliUIContext clone = this.Clone();

            MettreAJourTypeLogiciel(clone);
            clone.PaysAppli = masterInfos.CountryCode;
            clone.CopyRightClient = masterInfos.CustomerCopyright;

            // The software type is recomputed here as well, so loading the master file also
            // refreshes ApplicationGC.
            TryChange(clone);
        }

        /// <summary>
        /// Rafraichir les informations du contexte UI depuis les informations du domaine
        /// </summary>
        /// <param name="infos">Les informations venant de la couche applicative</param>
        public void RafraichirInfos(InfosDossierInterop infos)
        {
            InfosAppliUIContext clone = this.Clone();

            MettreAJourTypeLogiciel(clone);

            clone.TypeImageFond = infos.TypeImageFond;
            clone.ImageFond = infos.ImageFond;
            clone.LangueDefaut = infos.LangueDefaut;

            TryChange(clone);

            // Subscribers are notified after TryChange, whether or not the change was accepted.
            new ObjectContext(null).InstanceFor(InfosAppliUIContextDescription.InfosAppliUIContextChangedNotifierDescription).Notify(new InfosAppliUIContextChangedEventArgs());
        }

        /// <summary>
        /// If the first software in use is Inconnu, the context falls back to Chai.
        /// </summary>
        private static void MettreAJourTypeLogiciel(InfosAppliUIContext contexteAppli)
        {
            contexteAppli.ApplicationGC = GCActiviteHelper.PremierLogicielUtilise != CommonCst.LogicielGC.Inconnu ? GCActiviteHelper.PremierLogicielUtilise : CommonCst.LogicielGC.Chai;
        }

        /// <summary>
        /// Methode permettant de changer l'etat de la saisie  des titres mouvements
        /// </summary>
        /// <param name="etatSaisieTitreMvt">etat de la saisie des titres mouvements </param>        
        public void ModifierEtatSaisieTitreMvt(bool etatSaisieTitreMvt)
        {
            InfosAppliUIContext clone = this.Clone();
            clone.SaisieTitreMouvementEstOuverte = etatSaisieTitreMvt;
            TryChange(clone);
        }

        /// <summary>
        /// Activer le mode logiciel Cuve
        /// </summary>
        public void ActiverEstLogicielCuve()
        {
            InfosAppliUIContext clone = this.Clone();
            clone.EstLogicielCuve = true;
            TryChange(clone);
        }

        /// <summary>
        /// Methode permettant de changer l'etat de la saisie  des apurements
        /// Cette methode est uniquement utilisé pour retourner les titres de mouvements en saisi
        /// </summary>
        /// <param name="etatSaisieApurement">etat de la saisie des apurements </param>
        public void ModifierEtatSaisieApurement(bool etatSaisieApurement)
        {
            InfosAppliUIContext clone = this.Clone();
            clone.SaisieApurementsEstOuverte = etatSaisieApurement;
            TryChange(clone);
        }

        /// <summary>
        /// méthode pour modifier le paramètre indiquant que plusieurs instances du logiciel peuvent s'exécuter simultanément
        /// </summary>
        public void ModifierEtatMultiProcess(bool etatMultiProcess)
        {
            InfosAppliUIContext clone = this.Clone();
            clone.MultiProcess = etatMultiProcess;            
            TryChange(clone);
        }

        /// <summary>
        /// Initialiser les options avec les paramètre de ligne de commande 
        /// </summary>
        /// <param name="listeParametres">liste de paramètres</param>
        [SuppressMessage("Globalization", "CA1308:Normalize strings to uppercase", Justification = "All statements use the same...")]
        public void InitParametresLigneCommande(string[] listeParametres)
        {
            InfosAppliUIContext clone = this.Clone();

            List<string> listeParmsUC = new List<string>();
            // The loop uses the array bounds, so an empty array gives an empty list, and a null
            // element would throw on ToUpper.
            for (int compteurParms = listeParametres.GetLowerBound(0); compteurParms <= listeParametres.GetUpperBound(0); compteurParms++)
            {
                // Arguments are upper-cased invariantly so that matching ignores case, making /dev
                // equal to /DEV.
                listeParmsUC.Add(listeParametres[compteurParms].ToUpper(CultureInfo.InvariantCulture));
            }

            // Activer le mode version de dev
            clone.VersionDEV = ParametreLigneCommandeEstPresent("/DEV", listeParmsUC);
            clone.ModeNoReindexation = ParametreLigneCommandeEstPresent("/NOREINDEXATION", listeParmsUC);
            clone.MultiProcess = ParametreLigneCommandeEstPresent("/MULTIPROCESS", listeParmsUC);
            clone.ModeTraduction = ParametreLigneCommandeEstPresent("/TRADUCTION", listeParmsUC);
            clone.EstModeCQL = ParametreLigneCommandeEstPresent("/CQL_GC", listeParmsUC);
            // Auto-upload mode is enabled by any non-empty value of its flag, read through
            // CommandLineHelper rather than from listeParametres.
            clone.EstModeRemonteeAuto = !string.IsNullOrEmpty(CommandLineHelper.GetValueFlag(CommonCst.LIGNE_COMMANDE_REMONTE_AUTO_TEST, string.Empty));
            TryChange(clone);
        }

        /// <summary>
        /// Transformer ce contexte en InfoAppli
        /// </summary>
        /// <returns>InfoAppli</returns>
        [SuppressMessage("Design", "CA1024:UsePropertiesWhereAppropriate", Justification=".")]
        public InfoAppli ContexteVersInfoAppli()
        {
            // EstModeRemonteeAuto is not carried over to InfoAppli.
            return new InfoAppli
            {
                ApplicationGC = this.ApplicationGC,
                CopyRightClient = this.CopyRightClient,
                EstAppliEspagne = this.EstAppliEspagne,
                EstAppliFrance = this.EstAppliFrance,
                EstAppliHorsFrance = this.EstAppliHorsFrance,
                EstAppliItalie = this.EstAppliItalie,
                EstLogicielViticole = this.EstLogicielViticole,
                ImageFond = this.ImageFond,
                LangueDefaut = this.LangueDefaut,
                ModeTraduction = this.ModeTraduction,
                MultiProcess = this.MultiProcess,
                PaysAppli = this.PaysAppli,
                SaisieApurementEstOuverte = this.SaisieApurementsEstOuverte,
                SaisieTitreMouvementEstOuverte = this.SaisieTitreMouvementEstOuverte,
                TypeImageFond = this.TypeImageFond,
                VersionDEV = this.VersionDEV,
                ModeNoReindexation = this.ModeNoReindexation,
                EstLogicielCuve = this.EstLogicielCuve,
                EstAppliBelge = this.EstAppliBelge,
                VersionMajeure = VersionMajeure,
                EstModeCQL = this.EstModeCQL,
            };

        }

        private static bool ParametreLigneCommandeEstPresent(string aParametre, List<string> listeParametresLigneCommande)
        {
            // The match is exact on the whole argument, so /DEV=1 does not count as /DEV.
            return listeParametresLigneCommande.IndexOf(aParametre.ToUpper(CultureInfo.InvariantCulture)) >= 0;
        }
    }
}
