/*
 * Bridges digital-signature requests between .NET and a native module. When built with a true
 * flag, the service loads a native interop object by its class name, subscribes to its callbacks
 * and registers it as the connector. Incoming commands are matched by exact string. One opens the
 * signature-settings dialog, one disables signing for a company whose id is parsed as a Guid, and
 * one deserializes a document description and signs the PDF, answering with a business result and
 * a "1" or "0" flag.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.GC.Common.SignaturesNumeriques;
using System;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Service d'interopérabilité pour les opérations liées à la signature numérique.
    /// </summary>
    public class SignatureNumeriqueInteropService : InteropServiceBase, ISignatureNumeriqueInteropService
    {
        private const string ClassNameInterop = "TSignatureNumeriqueInteropManager";

        private const string CommandSignerPDFSiNecessaire = "SignerPDFSiNecessaire";
        private const string CommandOuvrirSaisieParamSignature = "OuvrirSaisieParamSignature";
        private const string CommandDesactiverSignatureNumerique = "DesactiverSignatureNumerique";

        public SignatureNumeriqueInteropService(bool instanciationDepuisDotNet)
        {
            // Only a .NET-side construction wires the native connector; when the flag is false
            // this constructor sets none.
            if (instanciationDepuisDotNet)
            {
                var concreteInteropService = new InteropObject { TypeName = ClassNameInterop, DllName = NativeFormManagers.DllName };
                concreteInteropService.CallFromNativeWorld += CallFromNativeWorld;
                concreteInteropService.Load();
                SetNativeWorldConnector(concreteInteropService);
            }
        }

        /// <summary>
        /// The obsolete attribute has error set to true, so compiling a .NET call to this
        /// constructor fails, and the instance it builds has no native connector wired.
        /// </summary>
        [Obsolete("Constructeur sans arguments, à n'utiliser que depuis Delphi via la réflexion outils " +
                  "(si utilisé depuis .Net, les appels ne seronts pas fonctionnels)", true)]
        public SignatureNumeriqueInteropService()
        { }

        protected override void CallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
            if (String.Equals(e.Command, CommandOuvrirSaisieParamSignature))
            {
                // With empty arguments the parameterless dialog overload is used; otherwise the
                // raw argument string is passed through unchanged.
                if (string.IsNullOrEmpty(e.Arguments))
                    UIFormProxy<SaisieParamSignatureFormProxy>.Instance.ShowDialog();
                else
                    UIFormProxy<SaisieParamSignatureFormProxy>.Instance.ShowDialog(e.Arguments);
            }
            else if (String.Equals(e.Command, CommandDesactiverSignatureNumerique))
            {
                //On ne récupère pas de résultat BusinessResult car il n'y a pas besoin de traiter la réception côté delphi
                if (!String.IsNullOrEmpty(e.Arguments) && Guid.TryParse(e.Arguments, out Guid societeId))
                {
                    // A missing or malformed company id skips this call silently, and the event is
                    // given no business result.
                    ServiceProviderHelper<IParamSignatureStreamingService>.Instance.DesactiverSignature(societeId);
                } 
            }
            else if (String.Equals(e.Command, CommandSignerPDFSiNecessaire))
            {
                BusinessResult<bool> businessResult = SignerPDF(e.Arguments);
                // The event gets a new result into which the signing result's messages are merged.
                e.BusinessResult = new BusinessResult();
                e.BusinessResult.Merge(businessResult);

                if (!businessResult.IsSuccess)
                {
                    // Any failure adds a generic no-signature error on top of the merged messages.
                    e.BusinessResult.AddError(BusinessErrorKindsCommon.SignatureNumerique.PasDeSignature, BusinessErrorResCommon.SignatureNumerique.PasDeSignature);
                }

                // The flag is "1" only when signing succeeded and returned true; success with a
                // false value, or any failure, gives "0".
                if(businessResult.IsSuccess && businessResult.Value)
                {
                    e.Result = "1";
                }
                else
                {
                    e.Result = "0";
                }
            }
        }

        public BusinessResult<bool> SignerPDF(string arguments)
        {
            // The arguments must be the serialized form of DocumentPDFASignerInterop; its company
            // id and file name go to the signing helper together with this service's Context.
            DocumentPDFASignerInterop documentASigner = SerializeHelper.Deserialize<DocumentPDFASignerInterop>(arguments);
            return SignatureNumeriqueHelper.SignerPDF(documentASigner.SocieteId, documentASigner.NomFichier, Context);
        }
    }
}
