// Missing from the first commit, written from its callers (part 005's DRM print and part 015's DRM help, which warn before
// printing when documents stand twice): the check of the native document manager, reached as the other interop services
// reach theirs (command PossedeDocumentEnDouble of TVerificationDocumentInteropManager, answering "1" when some document
// stands twice; chosen, no file shows the answer's form). The native manager is not to be had here: the call stops at the
// missing native connector, as the other interop services do.
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.ComptaMat.Interop
{
    public interface IVerificationDocumentInteropService
    {
        /// <summary>Whether some sales document stands twice.</summary>
        bool PossedeDocumentEnDouble();
    }

    /// <summary>The one instance of the service.</summary>
    public class VerificationDocumentInteropServiceProxy
    {
        private static readonly IVerificationDocumentInteropService _instance = new VerificationDocumentInteropService();

        private VerificationDocumentInteropServiceProxy()
        {
        }

        public static IVerificationDocumentInteropService Instance
        {
            get { return _instance; }
        }
    }

    public class VerificationDocumentInteropService : InteropServiceBase, IVerificationDocumentInteropService
    {
        /// <summary>Nom de la classe COM pour accéder aux méthodes d'interopérabilité</summary>
        private const string ClassNameInterop = "TVerificationDocumentInteropManager";

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
        }

        public bool PossedeDocumentEnDouble()
        {
            return string.Equals(ExecuteToNativeWorld("PossedeDocumentEnDouble", string.Empty), "1", StringComparison.Ordinal);
        }
    }
}
