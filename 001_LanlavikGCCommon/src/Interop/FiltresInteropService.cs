using System;

using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
	/// Proxy de la classe <see cref="FiltresInteropService"/>
    /// </summary>
    public static class FiltresInteropServiceProxy
    {
        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IFiltresInteropService Instance
        {
            // Returns the single instance built when the class is first used, so every caller
            // shares one native connector.
            get { return _instance; }
        }
        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IFiltresInteropService _instance = new FiltresInteropService();
    }
    /// <summary>
    /// Service de gestion des filtres
    /// </summary>
    internal class FiltresInteropService : InteropServiceBase, IFiltresInteropService
    {
        /// <summary>
        /// Name of the native manager class that the connector loads; it must match the name
        /// exported by the native DLL.
        /// </summary>
        private const string ClassNameInterop = "TFiltresInteropManager";
        
        /// <summary>
        /// Commande pour demander les filtres sur les travaux
        /// </summary>
        private const string CommandDonnerFiltres = "DonnerFiltres";
        /// <summary>
        /// Argument passed with DonnerFiltres that selects which set of filters the native side
        /// returns.
        /// </summary>
        private const string TravauxClient        = "TravauxClient";
        private const string TravauxFournisseur   = "TravauxFournisseur";
        #region constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public FiltresInteropService()
        {
            // Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TFiltresInteropManager
            interopConnector.TypeName = FiltresInteropService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;

            // The connector has to be loaded before it is handed to the base class, which sends
            // commands through it.
            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }
        #endregion
        #region méthodes de IFiltresInteropService

        public FiltreCollectionContainer DonnerFiltreTravauxClient()
        {
            // The native side may answer with an empty string when no filters exist.
            string filtres = this.ExecuteToNativeWorld(CommandDonnerFiltres, TravauxClient);
            if (!string.IsNullOrEmpty(filtres))
            {
                return SerializeHelper.Deserialize<FiltreCollectionContainer>(filtres);
            }
            // When the reply is empty, callers get an empty container instead of null.
            return new FiltreCollectionContainer();
        }

        public FiltreCollectionContainer DonnerFiltreTravauxFournisseur()
        {
            // Same command as the client filters, with only the argument changed to select the
            // supplier filters.
            string filtres = this.ExecuteToNativeWorld(CommandDonnerFiltres, TravauxFournisseur);
            if (!string.IsNullOrEmpty(filtres))
            {
                return SerializeHelper.Deserialize<FiltreCollectionContainer>(filtres);
            }
            return new FiltreCollectionContainer();
        }
        #endregion
    }
}
