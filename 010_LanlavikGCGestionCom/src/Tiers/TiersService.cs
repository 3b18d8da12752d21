namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;

    using Lanlavik.ServiceModel;

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITiersService>
    {
        /// <summary>
        /// Per-caller proxy for this contract; the base class handles all setup.
        /// </summary>
        public TiersServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedTiersServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ITiersService>
    {
        /// <summary>
        /// Same contract over the shared base class; this body adds nothing.
        /// </summary>
        public SharedTiersServiceProxy()
        {
        }
    }
}
