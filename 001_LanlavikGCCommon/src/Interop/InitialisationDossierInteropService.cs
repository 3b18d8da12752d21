using System;

using Lanlavik.Runtime.InteropServices;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy desrvice <see cref="InitialisationDossierInteropService"/>
    /// </summary>
    public sealed class InitialisationDossierInteropServiceProxy
    {

        private InitialisationDossierInteropServiceProxy()
        {
        }

        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IInitialisationDossierInteropService Instance
        {
            // This is created with instanciationDepuisDotNet true, so the proxy instance always
            // has a native connector loaded.
            get { return _instance; }
        }

        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IInitialisationDossierInteropService _instance = new InitialisationDossierInteropService(true);
    }
    /// <summary>
    /// Service de gestion des initialisations de dossiers
    /// </summary>
    public class InitialisationDossierInteropService : InteropServiceBase, IInitialisationDossierInteropService
    {
        private const string ClassNameInterop           = "TInitialisationDossierInteropManager";

        /// <summary>
        /// Commande pour fusionner les données des tables de compta
        /// </summary>
        private const string CommandFusionnerComptaParadox  = "CommandFusionnerComptaParadox";
        /// <summary>
        /// Commande pour recodifier les données d'init de dossier
        /// </summary>
        private const string CommandRecodifierDossierInit   = "CommandRecodifierDossierInit";
        /// <summary>
        /// Commande pour mettre à jour les données en version paradox 
        /// pour l'init de dossier et les fusions-tris
        /// </summary>
        private const string CommandMettreAJourDonneesParadox = "CommandMettreAJourDonneesParadox";
        /// <summary>
        /// Commande pour ajouter une clé pour le réseau
        /// </summary>
        private const string CommandAjouterCleReseau         = "CommandAjouterCleReseau";
        /// <summary>
        /// Command sent after a fusion done on the .NET side, carrying the same fusion settings as
        /// FusionnerComptaParadox.
        /// </summary>
        private const string CommandLancerTraitementsApresFusionDotNet = "CommandLancerTraitementsApresFusionDotNet";

        /// <summary>
        /// Constructeur si appel depuis Delphi
        /// </summary>
        [Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils (si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
        public InitialisationDossierInteropService()
        {
            // Utilisé par les appels en réflexion depuis IWDevHost6.exe
        }

        /// <summary>
        /// Contructeur pour InitialisationDossierInteropService
        /// </summary>
        /// <param name="instanciationDepuisDotNet">Determine si l'appel au service est initié depuis .Net</param>
        public InitialisationDossierInteropService(bool instanciationDepuisDotNet)
        {
            // Only .NET callers load the connector. An instance built for the native side through
            // reflection has none, so its ExecuteToNativeWorld calls cannot reach the native
            // manager.
            if (instanciationDepuisDotNet)
            {
                //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
                InteropObject interopConnector = new InteropObject();
                //Chargement du connecteur sur la classe TInitialisationDossierInteropManager
                interopConnector.TypeName = InitialisationDossierInteropService.ClassNameInterop;
                // Shares the one native DLL that every interop manager in these services uses.
                interopConnector.DllName = NativeFormManagers.DllName;
                interopConnector.CallFromNativeWorld += CallFromNativeWorld;

                interopConnector.Load();
                this.SetNativeWorldConnector(interopConnector);
            }
        }

        #region Méthodes de IController

        /// <summary>
        /// MAJ des données sur base Oracle avec le contenu paradox si il y a des changements sinon on laisse les données de l'init de dossier
        /// </summary>
        public void MettreAJourDonneesParadox()
        {
            // Blocking call with no arguments and no reply; whether the data changed is decided on
            // the native side.
            this.ExecuteToNativeWorld(CommandMettreAJourDonneesParadox, string.Empty);
        }

        #endregion

        #region Méthodes du controller

        /// <summary>
        /// Fusionner les données des tables Client, fichiers, tris
        /// </summary>
        /// <param name="fusionComptaParadox">Paramètrage pour la fusion des tables client, fichiers, tris</param>
        public void FusionnerComptaParadox(FusionComptaParadoxInterop fusionComptaParadox)
        {
            // The fusion settings go to the native side as a serialized string.
            this.ExecuteToNativeWorld(CommandFusionnerComptaParadox, InteropHelper.SerializerObjet(fusionComptaParadox));            
        }

        /// <summary>
        /// Recodifier les données d'init de dossier
        /// </summary>
        /// <param name="infoNouveauDossier">Information sur le nouveau dossier</param>
        public void RecodifierDossierInit(InfoNouveauDossier infoNouveauDossier)
        {
            // Converts the .NET folder information to its interop form before serializing it,
            // because the native side expects the interop layout.
            this.ExecuteToNativeWorld(CommandRecodifierDossierInit, InteropHelper.SerializerObjet(InitialisationDossierRules.InfoNouveauDossierVersInitialisationDossierInterop(infoNouveauDossier)));
        }

        /// <summary>
        /// Ajouter une clé pour le réseau
        /// </summary>
        /// <remarks>
        /// Méthode avec lancement du Delphi pour le référentiel clé.
        /// </remarks>
        public void AjouterCleReseau()
        {
            // Runs the native key-reference step; it takes no arguments and returns nothing.
            this.ExecuteToNativeWorld(CommandAjouterCleReseau, string.Empty);
        }
        /// <summary>
        /// Lancer les traitements suite à une fusion
        /// </summary>
        /// <param name="fusionComptaParadox">Paramètrage pour la fusion des tables client, fichiers, tris</param>
        public void LancerTraitementsApresFusionDotNet(FusionComptaParadoxInterop fusionComptaParadox)
        {
            this.ExecuteToNativeWorld(CommandLancerTraitementsApresFusionDotNet, InteropHelper.SerializerObjet(fusionComptaParadox));            
        }
        #endregion
    }
}
