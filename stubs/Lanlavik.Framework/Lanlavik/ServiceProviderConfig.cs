// Stand-in for the maker's framework (Lanlavik.ServiceModel): a service provider built for a client
// context, whose deployment groups (the client endpoints of the application's configuration, grouped
// by endpoint name) the registered management events may change before use (e.g. a group's address).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik
{
    /// <summary>A configured implementation (e.g. a deployment group) is not there.</summary>
    [Serializable]
    public class ImplementationNotExistException : Exception
    {
        public ImplementationNotExistException(string message) : base(message) { }
    }
}

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ClientContext
    {
        public ClientContext Clone()
        {
            var copie = new ClientContext();
            copie.CopyFrom(this);
            return copie;
        }
    }
}

namespace Lanlavik.ServiceModel
{
    /// <summary>A deployment group: the contracts reached through one client endpoint name.</summary>
    public class DeploymentGroupConfig
    {
        public DeploymentGroupConfig(string name, IEnumerable<string> contracts)
        {
            Name = name;
            Contracts = contracts.ToList();
        }

        public string Name { get; private set; }
        public IList<string> Contracts { get; private set; }
        /// <summary>Address that replaces the configured one for every contract of the group.</summary>
        public string SpecificAddress { get; set; }
    }

    /// <summary>A failure of a service call that no caller handled.</summary>
    [Serializable]
    public class UnhandledServiceException : Exception
    {
        public UnhandledServiceException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Told by a ServiceProvider when its configuration loads.</summary>
    public interface IServiceProviderManagementEvents
    {
        void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration);
        void UnhandledServiceException(UnhandledServiceException ex);
    }

    public partial class ServiceProvider : IDisposable
    {
        private readonly List<IServiceProviderManagementEvents> _managementEvents = new List<IServiceProviderManagementEvents>();
        private List<DeploymentGroupConfig> _deploymentGroups = new List<DeploymentGroupConfig>();

        public ServiceProvider(ClientContext clientContext)
        {
            Requires.NotNull(clientContext, "clientContext");
            _clientContext = clientContext;
        }

        private readonly ClientContext _clientContext;

        public void RegisterManagementEvents(IServiceProviderManagementEvents managementEvents)
        {
            Requires.NotNull(managementEvents, "managementEvents");
            _managementEvents.Add(managementEvents);
        }

        /// <summary>Reads the deployment groups from the client endpoints and lets the registered events change them.</summary>
        public void LoadDefaultConfig()
        {
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            var endpoints = client == null ? new List<ChannelEndpointElement>() : client.Endpoints.Cast<ChannelEndpointElement>().ToList();
            _deploymentGroups = endpoints.GroupBy(e => e.Name)
                .Select(g => new DeploymentGroupConfig(g.Key, g.Select(e => e.Contract))).ToList();
            foreach (var managementEvents in _managementEvents)
            {
                managementEvents.ClientConfigurationConfigLoading(_deploymentGroups);
            }
        }

        /// <summary>The channel to T through the deployment group that holds T, at its specific address when one was set; null where no group holds T.</summary>
        private T DeploymentGroupChannel<T>() where T : class
        {
            var groupe = _deploymentGroups.FirstOrDefault(g => g.Contracts.Contains(typeof(T).FullName) || g.Contracts.Contains(typeof(T).Name));
            if (groupe == null)
            {
                return null;
            }
            var factory = new ChannelFactory<T>(groupe.Name);
            return string.IsNullOrEmpty(groupe.SpecificAddress)
                ? factory.CreateChannel()
                : factory.CreateChannel(new EndpointAddress(groupe.SpecificAddress));
        }

        public void Dispose()
        {
            lock (_channels)
            {
                foreach (ICommunicationObject channel in _channels.Values.OfType<ICommunicationObject>())
                {
                    if (channel.State == CommunicationState.Opened) { channel.Close(); } else { channel.Abort(); }
                }
                _channels.Clear();
            }
        }
    }
}
