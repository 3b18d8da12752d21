// Stand-in for the maker's framework (Lanlavik.ServiceModel): the base class of the server's
// services, and the client side that reaches a WCF service through a named client endpoint.
using System.ServiceModel;

namespace Lanlavik.ServiceModel
{
    /// <summary>Base class of the services that the GC server start hosts over WCF.</summary>
    public abstract partial class ServiceBase
    {
    }

    /// <summary>Context of the calling client.</summary>
    public partial class ClientContextBase
    {
    }
}

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>Kinds of client configuration; the code only passes the default.</summary>
    public enum ConfigurationType
    {
        // named by callers; no file shows its code
        WebRIA = 1,
    }
}
