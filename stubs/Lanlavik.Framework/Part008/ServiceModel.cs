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

    /// <summary>Gives channels to the services of the client endpoint named in the configuration.</summary>
    public partial class ServiceProvider
    {
        private readonly string _endpointConfigurationName;

        public ServiceProvider(string endpointConfigurationName, Configuration.ConfigurationType configurationType, ClientContextBase context)
        {
            _endpointConfigurationName = endpointConfigurationName;
        }

        /// <summary>A channel to T, from the client endpoint of that name in the application's configuration.</summary>
        public T GetService<T>()
        {
            return new ChannelFactory<T>(_endpointConfigurationName).CreateChannel();
        }
    }
}

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>Kinds of client configuration; the code only passes the default.</summary>
    public enum ConfigurationType
    {
    }
}
