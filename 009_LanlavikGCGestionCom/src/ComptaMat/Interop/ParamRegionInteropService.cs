// Missing from the first commit, written from its caller (part 015's invoicing company module, which, once production towns
// or fiscal warehouses are added, passes the new Gamma send mode that ParamRegionRules works out to the regional settings):
// the native regional settings manager, reached as the other interop services reach theirs (command ModifierModeEnvoiGamma
// of TParamRegionInteropManager, the mode as its argument). The native manager is not to be had here: the call stops at
// the missing native connector, as the other interop services do.
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.ComptaMat.Interop
{
    public interface IParamRegionInteropService
    {
        /// <summary>Sets the regional settings' Gamma send mode.</summary>
        void ModifierModeEnvoiGamma(string modeEnvoiGamma);
    }

    /// <summary>The one instance of the service.</summary>
    public class ParamRegionInteropServiceProxy
    {
        private static readonly IParamRegionInteropService _instance = new ParamRegionInteropService();

        private ParamRegionInteropServiceProxy()
        {
        }

        public static IParamRegionInteropService Instance
        {
            get { return _instance; }
        }
    }

    public class ParamRegionInteropService : InteropServiceBase, IParamRegionInteropService
    {
        /// <summary>Nom de la classe COM pour accéder aux méthodes d'interopérabilité</summary>
        private const string ClassNameInterop = "TParamRegionInteropManager";

        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
        }

        public void ModifierModeEnvoiGamma(string modeEnvoiGamma)
        {
            ExecuteToNativeWorld("ModifierModeEnvoiGamma", modeEnvoiGamma);
        }
    }
}
