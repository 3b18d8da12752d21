using System;

using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;

using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="RessourceInteropService"/>
    /// </summary>
    public class RessourceInteropServiceProxy
    {
        private RessourceInteropServiceProxy()
        {
        }
        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IRessourceInteropService Instance
        {
            // This is the single shared instance; its connector loads when the type initializes.
            get { return _instance; }
        }
        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IRessourceInteropService _instance = new RessourceInteropService();
    }

    /// <summary>
    /// Service interop pour la récupération des resources des resx depuis le BO
    /// présentes dans les ressoures COMMON (ApplicationResources)
    /// </summary>
    public class RessourceInteropService : InteropServiceBase, IRessourceInteropService
    {
        private const string ClassNameInterop = "TRessourceInteropManager";

        /// <summary>
        /// Commande pour récupérer la ressource à partir du BO avec le nom de la ressource
        /// </summary>
        private const string CommandRecupererRessource = "CommandRecupererRessource";

        /// <summary>
        /// Constructeur
        /// </summary>
        public RessourceInteropService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TRessourceInteropManager
            interopConnector.TypeName = RessourceInteropService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            interopConnector.CallFromNativeWorld += CallFromNativeWorld;

            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }

        /// <summary>
        /// Méthode exécutée par la partie native lorsque le connecteur est lancé en mode Callback
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les arguements de l'événements</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Arguments holds the resource name, and the text found in the application resources
            // is returned as Result.
            if (String.Equals(e.Command, CommandRecupererRessource, StringComparison.OrdinalIgnoreCase))
            {
                // Resource lookup goes through the application resources and not through this
                // assembly's own resources.
                e.Result = ApplicationResources.Instance.GetString(e.Arguments);
            }

        }
    }

}
