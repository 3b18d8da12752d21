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
    /// {server address}/{contract name}, the server address being the application setting
    /// GC.ServerAddress, or http://127.0.0.1:{GC.ServerPort}/ (port 8733 when not set).
    /// </summary>
    public partial class ServiceProvider
    {
        private static readonly ServiceProvider _instance = new ServiceProvider();
        private readonly Dictionary<Type, object> _channels = new Dictionary<Type, object>();

        public static ServiceProvider Instance
        {
            get { return _instance; }
        }

        public static Uri ServerAddress
        {
            get
            {
                var address = ConfigurationManager.AppSettings["GC.ServerAddress"];
                if (string.IsNullOrEmpty(address))
                {
                    address = "http://127.0.0.1:" + (ConfigurationManager.AppSettings["GC.ServerPort"] ?? "8733") + "/";
                }
                return new Uri(address.EndsWith("/", StringComparison.Ordinal) ? address : address + "/");
            }
        }

        public static Uri AddressOf(Type contract)
        {
            return new Uri(ServerAddress, contract.Name);
        }

        public T GetService<T>() where T : class
        {
            lock (_channels)
            {
                object channel;
                if (!_channels.TryGetValue(typeof(T), out channel) || ((ICommunicationObject)channel).State == CommunicationState.Faulted)
                {
                    var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
                    channel = new ChannelFactory<T>(binding, new EndpointAddress(AddressOf(typeof(T)))).CreateChannel();
                    _channels[typeof(T)] = channel;
                }
                return (T)channel;
            }
        }
    }

    public static partial class ServiceProviderHelper<T> where T : class
    {
        public static T Instance
        {
            get { return ServiceProvider.Instance.GetService<T>(); }
        }
    }
}
