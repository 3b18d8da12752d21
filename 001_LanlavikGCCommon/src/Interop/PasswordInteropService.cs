using System;

using Lanlavik.Runtime.InteropServices;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.Security;
using Lanlavik.Security.Cryptography;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Interop
{
   /// <summary>
   /// Service d'utilisation des méthodes de cryptage dans Delphi
   /// </summary>
    public class PasswordInteropService : InteropServiceBase
    {
        /// <summary>
        /// This manager both asks for password encoding and asks for the signed-in user's password.
        /// </summary>
        private const string ClassNameInterop							= "TPasswordInteropManager";
        private const string CommandEncoderPassword 					= "CommandEncoderPassword";
        private const string CommandDonnerPassword 						= "CommandDonnerPassword";

        /// <summary>
        /// Constructeur
        /// </summary>
        public PasswordInteropService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe
            interopConnector.TypeName = PasswordInteropService.ClassNameInterop;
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
        protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
            // The password is encrypted first and then encoded, so the native side receives the
            // encoded form of the encrypted text.
            if (string.Compare(e.Command, PasswordInteropService.CommandEncoderPassword, StringComparison.OrdinalIgnoreCase) == 0)
            {
                string encryptedPassword = PasswordHelper.EncodePassword(PasswordHelper.CryptPassword(e.Arguments));
                e.Result = encryptedPassword;
            }
            else if (string.Equals(e.Command, PasswordInteropService.CommandDonnerPassword, StringComparison.OrdinalIgnoreCase))
            {
                // Result stays unset when the user has no client password stored.
                var authenticatedUser = ClientContext.Current.AuthenticatedUser;
                if (authenticatedUser.ClientPassword != null)
                {
                    // The secure string is turned into plain text only long enough to encrypt it
                    // symmetrically before it is returned to the native side.
                    e.Result = SymetricCryptography.EncryptString(SecureStringHelper.ConvertToString(authenticatedUser.ClientPassword));
                }
            }
        }
    }

}
