using System;
using System.IO;

using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="FormImpressionService"/>
    /// </summary>
    public class FormImpressionInteropServiceProxy
    {
        private FormImpressionInteropServiceProxy()
        {
        }
        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IFormImpressionService Instance
        {
            // The instance is created once by the static initializer, and the constructor is
            // private, so this is the only way to reach the service.
            get { return _instance; }
        }
        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IFormImpressionService _instance = new FormImpressionService();
    }

    /// <summary>
    /// Service de de formes d'impressions.
    /// </summary>
    public class FormImpressionService : InteropServiceBase, IFormImpressionService
    {
        private const string ClassNameInterop							= "TFormImpressionInteropManager";

        private const string CommandInvaliderCacheListe					= "InvaliderCacheListe";
        private const string CommandChargerListeFormesImpressionBinaire = "ChargerListeFormImpression";
        
        #region Constructeurs
        /// <summary>
        /// Constructeur
        /// </summary>
        public FormImpressionService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TFormImpressionInteropManager
            interopConnector.TypeName = FormImpressionService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            // The handler is subscribed before Load so that native callbacks arriving during or
            // after loading reach this service.
            interopConnector.CallFromNativeWorld += CallFromNativeWorld;

            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }
		#endregion

		#region Méthodes de IFormImpressionService

        public FormImpressionCollection ChargerListeFormImpression(string typeForme, out BusinessResult gestionErreurs)
		{
            gestionErreurs = new BusinessResult();
            FormImpressionCollectionContainer cnd;
            // Lire le flux .xml
            InteropHelper.DeserialiseString<FormImpressionCollectionContainer>(this.ExecuteToNativeWorld(CommandChargerListeFormesImpressionBinaire, typeForme), out cnd);
            // gestionErreurs is always returned empty; errors from the native call are not
            // collected into it.
            return cnd.Items;
        }

        /// <summary>
        /// Méthode de chargement d'une forme d'impression par flux transité par Interop.
        /// </summary>
        /// <param name="typeForme">Type de la forme</param>
        /// <param name="codeForme">Code de la forme</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>Flux d'impression de multiformat Ifm</returns>
        public Stream ChargerFormImpressionAvecFlux(string typeForme, string codeForme, out BusinessResult gestionErreurs)
        {
            // Envoi des paramètres au delphi
            ImpressionParam impression = new ImpressionParam();
            impression.TypeForme = typeForme;
            impression.CodeForme = codeForme;
            
            gestionErreurs             = new BusinessResult();
            // The native side returns a directory path, and the form file is expected to be inside
            // it under the name codeForme plus ".ifm".
            var fileName = ExecuteToNativeWorld("ChargerFormImpressionAvecFlux", InteropHelper.SerializerObjet(impression));
                
            // Opens an existing file only; FileMode.Open throws if the native side did not write
            // it. The caller owns the returned stream and must dispose it.
            return new FileStream(fileName + Path.DirectorySeparatorChar + codeForme + ".ifm", FileMode.Open);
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
            if(e == null)
            {
                throw new ArgumentNullException(@"e");
            }

			// Command names are matched case-insensitively, so the native side may send any
			// casing.
			if(e.Command.Equals(FormImpressionService.CommandInvaliderCacheListe, StringComparison.OrdinalIgnoreCase))
            {
                // Clears the cached print-form lists when the native side reports that they
                // changed.
                FormImpressionUIService.ViderCaches();
            }
        }
        #endregion		
    }
}
