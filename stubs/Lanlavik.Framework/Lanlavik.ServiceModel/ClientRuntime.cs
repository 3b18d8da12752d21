// Stand-in for the maker's framework (Lanlavik.ServiceModel, Lanlavik.ServiceModel.Runtime.Proxies):
// the generated proxies of the service contracts (ServiceProxyBase<T>), which the client's
// ServiceProvider hands out where one is loaded, and the shared helper.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;

namespace Lanlavik.ServiceModel
{
    public partial class ServiceProvider
    {
        private readonly Dictionary<Type, object> _proxies = new Dictionary<Type, object>();

        /// <summary>The generated proxy of T (T's full name + "_Proxy", in a loaded assembly), one per provider; null where there is none.</summary>
        private T GeneratedProxy<T>() where T : class
        {
            lock (_proxies)
            {
                object proxy;
                if (!_proxies.TryGetValue(typeof(T), out proxy))
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(typeof(T).FullName + "_Proxy", false))
                        .FirstOrDefault(t => t != null && typeof(T).IsAssignableFrom(t));
                    if (type == null)
                    {
                        return null;
                    }
                    proxy = Activator.CreateInstance(type, _endpointConfigurationName, null, null, this);
                    _proxies[typeof(T)] = proxy;
                }
                return (T)proxy;
            }
        }
    }

    /// <summary>Gives every caller the same proxy of the service T.</summary>
    public partial class SharedServiceProviderHelper<T> where T : class
    {
        public static T Instance
        {
            get { return ServiceProvider.Instance.GetService<T>(); }
        }
    }
}

namespace Lanlavik.ServiceModel.Runtime.Proxies
{
    /// <summary>
    /// Base of the generated proxies: InnerInterface is the channel to the service; a failure of the
    /// transport is retried once on a new channel, a fault sent by the service goes back to the caller.
    /// </summary>
    public abstract partial class ServiceProxyBase<T> where T : class
    {
        private readonly string _endpointConfigurationName;
        private T _innerInterface;

        protected ServiceProxyBase(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
        {
            _endpointConfigurationName = endpointConfigurationName;
        }

        protected T InnerInterface
        {
            get { return _innerInterface ?? (_innerInterface = ServiceProvider.CreateChannel<T>(_endpointConfigurationName)); }
        }

        protected virtual void BeforeCall(string methodName)
        {
            Trace.WriteLine(typeof(T).Name + "." + methodName, "ServiceProxy");
        }

        protected virtual void AfterCall(string methodName)
        {
            Trace.WriteLine(typeof(T).Name + "." + methodName + " done", "ServiceProxy");
        }

        /// <summary>True when the call is to be made again: once, after a communication failure that is not a fault.</summary>
        protected virtual bool OnExceptionCall(Exception exception, int retryCount)
        {
            if (exception is FaultException || !(exception is CommunicationException || exception is TimeoutException) || retryCount > 0)
            {
                return false;
            }
            ((ICommunicationObject)_innerInterface).Abort();
            _innerInterface = null;
            return true;
        }
    }
}
