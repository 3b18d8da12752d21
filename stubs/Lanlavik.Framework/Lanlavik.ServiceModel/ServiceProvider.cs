// Stand-in for the maker's framework (Lanlavik.ServiceModel): the client side of the services,
// one WCF channel per contract, reaching the service at the GC server's address.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Gives the channel to a service contract. The service T is reached with BasicHttpBinding at
    /// http://{GCServer.Adresse}:{GCServer.Port}/{contract name}, the settings of the GC server
    /// start (127.0.0.1 and 8008 when not set).
    /// </summary>
    public partial class ServiceProvider
    {
        private static readonly ServiceProvider _instance = new ServiceProvider();
        private static Uri _serverAddress;
        private readonly Dictionary<Type, object> _channels = new Dictionary<Type, object>();
        private readonly string _endpointConfigurationName;

        public ServiceProvider()
        {
        }

        /// <summary>Channels from the client endpoint of that name in the application's configuration.</summary>
        public ServiceProvider(string endpointConfigurationName, Configuration.ConfigurationType configurationType, ClientContextBase context)
        {
            _endpointConfigurationName = endpointConfigurationName;
        }

        public static ServiceProvider Instance
        {
            get { return _instance; }
        }

        /// <summary>The GC server's address from the settings, unless one was set.</summary>
        public static Uri ServerAddress
        {
            get
            {
                return _serverAddress ?? new Uri("http://" + (ConfigurationManager.AppSettings["GCServer.Adresse"] ?? "127.0.0.1") + ":"
                    + (ConfigurationManager.AppSettings["GCServer.Port"] ?? "8008") + "/");
            }
            set { _serverAddress = value; }
        }

        public static Uri AddressOf(Type contract)
        {
            return new Uri(ServerAddress, contract.FullName);
        }

        /// <summary>The generated proxy of T where one is loaded (part 011's IXxx_Proxy classes), else the channel to T.</summary>
        public T GetService<T>() where T : class
        {
            T proxy = GeneratedProxy<T>();
            if (proxy != null)
            {
                return proxy;
            }
            lock (_channels)
            {
                object channel;
                if (!_channels.TryGetValue(typeof(T), out channel) || ((ICommunicationObject)channel).State == CommunicationState.Faulted)
                {
                    channel = DeploymentGroupChannel<T>() ?? CreateChannel<T>(_endpointConfigurationName);
                    _channels[typeof(T)] = channel;
                }
                return (T)channel;
            }
        }

        /// <summary>A new channel to T, from the client endpoint of that name, or else at AddressOf(T).</summary>
        internal static T CreateChannel<T>(string endpointConfigurationName)
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            return endpointConfigurationName != null
                ? new ChannelFactory<T>(endpointConfigurationName).CreateChannel()
                : new ChannelFactory<T>(binding, new EndpointAddress(AddressOf(typeof(T)))).CreateChannel();
        }
    }

    public partial class ServiceProviderHelper<T> where T : class
    {
        public static T Instance
        {
            get { return ServiceProvider.Instance.GetService<T>(); }
        }
    }
}
