// Missing from the first commit, written from its callers (DocumentInteropServiceProxy and part 015, which build
// the service with true) and as the other interop services of parts 001 and 009 build theirs: the constructor used
// from .NET, which loads the native document manager and listens for its calls.
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class DocumentInteropService
    {
        public DocumentInteropService(bool instanciationDepuisDotNet)
        {
            if (instanciationDepuisDotNet)
            {
                var connecteur = new InteropObject { TypeName = ClassNameInterop, DllName = NativeFormManagers.DllName };
                connecteur.CallFromNativeWorld += CallFromNativeWorld;
                connecteur.Load();
                SetNativeWorldConnector(connecteur);
            }
        }
    }
}
