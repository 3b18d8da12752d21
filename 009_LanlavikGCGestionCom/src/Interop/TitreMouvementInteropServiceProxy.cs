/*
 * Exposes one ITitreMouvementInteropService, created once in a static field, through Instance; the
 * private constructor prevents instantiation.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;

    public sealed class TitreMouvementInteropServiceProxy
    {
        private static ITitreMouvementInteropService _instance = new TitreMouvementInteropService();

        private TitreMouvementInteropServiceProxy()
        {
        }

        public static ITitreMouvementInteropService Instance {
            get {
                return _instance;
            }
        }
    }
}
