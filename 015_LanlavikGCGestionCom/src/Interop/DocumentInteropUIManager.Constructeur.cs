// Missing from the first commit, written from its caller (DocumentInteropUIManagerProxy, which builds the manager with true)
// and as the other interop managers and services build theirs (DocumentInteropService, part 009): the constructor used from
// .NET, which loads the native document manager and listens for its calls (the parameterless one is for the native side only).
using Lanlavik.GC.Common.Interop;
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.GC.GestionCom.Interop
{
    public partial class DocumentInteropUIManager
    {
        public DocumentInteropUIManager(bool instanciationDepuisDotNet)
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
