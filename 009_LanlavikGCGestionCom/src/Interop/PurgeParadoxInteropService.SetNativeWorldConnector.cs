// Missing from the first commit, written from its caller (PurgeParadoxInteropServiceProxy, which builds the service
// with true) and as the other interop services of parts 001 and 009 build theirs: the constructor used from .NET,
// which loads the native purge manager; the one without arguments stays for the native side.
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class PurgeParadoxInteropService
    {
        public PurgeParadoxInteropService()
        {
        }

        public PurgeParadoxInteropService(bool instanciationDepuisDotNet)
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
