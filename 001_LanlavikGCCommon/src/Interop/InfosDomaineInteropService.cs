using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="InfosDomaineInteropService"/>
    /// </summary>
    public class InfosDomaineInteropServiceProxy
    {
        private InfosDomaineInteropServiceProxy()
        {
        }

        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IInfosDomaineInteropService Instance
        {
            // This is the single shared instance; the native connector is loaded when the type
            // initializes.
            get { return _instance; }
        }

        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IInfosDomaineInteropService _instance = new InfosDomaineInteropService();
    }
	/// <summary>
    /// Service de gestion des infos domaines.
    /// </summary>
    public class InfosDomaineInteropService : InteropServiceBase, IInfosDomaineInteropService
    {
        private const string ClassNameInterop                = "TInfosDomaineInteropManager";
        /// <summary>
        /// Commande pour charger les infos domaines
        /// </summary>
        private const string CommandChargerInfosDomaine      = "ChargerInfosDomaine";
		/// <summary>
		/// Commande pour charger les paramètres du module quantité
		/// </summary>
		private const string CommandChargerInfosQuantite = "ChargerInfosQuantite";
		/// <summary>
		/// Commande pour InvaliderCache
		/// </summary>
		private const string CommandInvaliderCache = "InvaliderCache";

        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public InfosDomaineInteropService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TInfosDomaineInteropManager
            interopConnector.TypeName = InfosDomaineInteropService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            interopConnector.CallFromNativeWorld += CallFromNativeWorld;

            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }
		#endregion

		#region Méthodes de IInfosDomaineInteropService

        /// <summary>
        /// Méthode permettant de charger les infos Domaine
        /// </summary>
        public InfosDomaine ChargerInfosDomaine()
        {
            InfosDomaine infosDomaine;

            // Sends an empty argument; ChargerInfosDomaine needs no parameter on the native side.
            InteropHelper.DeserialiseString(this.ExecuteToNativeWorld(CommandChargerInfosDomaine, ""), out infosDomaine);
			// A null or empty Guid coming back from the native side is turned into a real null, so
			// .NET code can test for null only.
			if (GuidHelper.IsNullOrEmpty(infosDomaine.EntrFiscId)) 
				// Forcer la valeur nulle en .NET
			{
				infosDomaine.EntrFiscId =null;
			}
			return infosDomaine;
        }

		/// <summary>
		/// Méthode permettant de charger les Paramètres du module quantité
		/// </summary>
		public ParamQuantite ChargerParamQuantite()
		{
			// No empty check is made here, unlike the filter service, so an empty reply fails
			// during deserialization.
			string dataChargerParamQuantite = ExecuteToNativeWorld(CommandChargerInfosQuantite, "");
			QuantiteCollectionContainer resultat = SerializeHelper.Deserialize<QuantiteCollectionContainer>(dataChargerParamQuantite);
			ParamQuantite param = new ParamQuantite();

			// Codes other than Q1 and Q2 are ignored; if a code appears twice, the last one wins,
			// and a code that is missing leaves its property unset.
			foreach (Quantite quantite in resultat.Items)
			{
				if (quantite.Code == CommonCst.QuantiteCode.Q1)
				{
					param.Quantite1 = quantite;
				}
				if (quantite.Code == CommonCst.QuantiteCode.Q2)
				{
					param.Quantite2 = quantite;
				}
			}
			// The monetary quantity is always built locally with no decimals and with the
			// separator shown; it is never read from the native side.
			param.QuantiteMonetaire = new Quantite
			{
				Code = "QM",
				EstAfficheSeparateur = true,
				NbDecimales = 0
			};
			return param;
		}
		#endregion
		#region Méthodes de type callback
		/// <summary>
		/// Méthode exécutée par la partie native lorsque le connecteur est lancé en mode Callback
		/// </summary>
		/// <param name="sender">L'émetteur de l'événement</param>
		/// <param name="e">Les arguements de l'événements</param>
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			// Exact, case-sensitive match, unlike the other services. The arguments are not
			// checked for null.
			if (e.Command == CommandInvaliderCache)
			{
				// The domain-info element is invalidated first, and then every cache is cleared.
				InfosDomaineUIService service = this.InstanceFor(InfosDomaineUIService.DefaultDescription);

				service.InvaliderElement();
				CacheHelper.ClearAllCache();
			}
		}
		#endregion
	}
}
