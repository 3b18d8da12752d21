namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class DegorgementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDegorgementService>
    {
        /// <summary>
        /// Per-caller proxy; construction is left entirely to the base class.
        /// </summary>
        public DegorgementServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Stock
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedDegorgementServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IDegorgementService>
    {
        /// <summary>
        /// Shared variant of the same contract; it adds no setup of its own.
        /// </summary>
        public SharedDegorgementServiceProxy()
        {
        }
    }
}
