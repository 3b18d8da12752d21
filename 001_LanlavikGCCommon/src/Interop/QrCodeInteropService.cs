using System;
using System.Drawing.Imaging;

using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Proxy de la classe <see cref="QrCodeInteropService"/>
    /// </summary>
    public class QrCodeInteropServiceProxy
    {
        private QrCodeInteropServiceProxy()
        {
        }

        /// <summary>
        /// Accesseur sur le service
        /// </summary>
        public static IQrCodeInteropService Instance
        {
            // This is the single shared instance; its connector loads when the type initializes.
            get { return _instance; }
        }

        /// <summary>
        /// Objet instancié servant de service
        /// </summary>
        private static IQrCodeInteropService _instance = new QrCodeInteropService();
    }
    /// <summary>
    /// Service de génération de QrCode.
    /// </summary>
    public class QrCodeInteropService : InteropServiceBase, IQrCodeInteropService
    {
        private const string ClassNameInterop   = "TQrCodeInteropManager";
        /// <summary>
        /// Commande pour générer un QrCode
        /// </summary>
        private const string CommandGenererQrCode = "GenererQrCode";

        #region Constructeurs
        /// <summary>
        /// Constructeur.
        /// </summary>
        public QrCodeInteropService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            //Chargement du connecteur sur la classe TQrCodeInteropManager
            InteropObject interopConnector = new InteropObject();
            interopConnector.TypeName = QrCodeInteropService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            
            interopConnector.CallFromNativeWorld += CallFromNativeWorld;

            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }
        #endregion

        #region Méthodes de IQrCodeInteropService

        /// <summary>
        /// Méthode pour appeler la génération de QrCode passée en paramètre
        /// </summary>
        public void GenererQrCode(string chaine, string repertoire)
		{
			// An empty or null string produces no image and raises no error.
			if (!string.IsNullOrEmpty(chaine))
			{
				// The image is always written as a JPEG into the given directory.
				QrCodeHelper.CreateImageFromData(chaine, repertoire, ImageFormat.Jpeg);
			}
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
            // Exact, case-sensitive match.
            if (e.Command.Equals(QrCodeInteropService.CommandGenererQrCode))
            {
                QrCodeParametre param;
                // The native side sends the text to encode and the output path as one serialized
                // parameter object.
                InteropHelper.DeserialiseString<QrCodeParametre>(e.Arguments, out param);
				GenererQrCode(param.ChaineACodifier, param.CheminGeneration);
            }
        }
        #endregion
    }
}
