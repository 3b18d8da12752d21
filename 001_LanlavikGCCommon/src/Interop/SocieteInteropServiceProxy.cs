namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Singleton de accès au service SocieteInteropService
    /// </summary>
    public class SocieteInteropServiceProxy
    {
        /// <summary>
        /// Created once when the type is first used, which loads the native manager; every caller
        /// shares this connector.
        /// </summary>
        private static ISocieteInteropService _instance = new SocieteInteropService();

        /// <summary>
        /// Private so the only way in is through Instance.
        /// </summary>
        private SocieteInteropServiceProxy()
        {
        }

        /// <summary>
        /// Accès à l'instance singleton du SocieteInteropService
        /// </summary>
        public static ISocieteInteropService Instance { get { return _instance; } }
    }
}
