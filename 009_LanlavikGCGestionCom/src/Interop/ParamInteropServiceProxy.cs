/*
 * Exposes one ParamService, created when the type is initialized, as the shared IParamService; the
 * private constructor blocks other instances.
 */
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ParamInteropServiceProxy
    {
        private ParamInteropServiceProxy()
        {
        }
        public static IParamService Instance
        {
            get { return _instance; }
        }
        private static IParamService _instance = new ParamService();
    }
}
