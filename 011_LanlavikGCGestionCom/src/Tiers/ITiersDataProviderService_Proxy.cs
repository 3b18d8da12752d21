/*
 * Forwards ITiersDataProviderService.Charger to the inner service interface from ServiceProxyBase,
 * bracketing it with BeforeCall and AfterCall and retrying while OnExceptionCall returns true.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ITiersDataProviderService_Proxy : ServiceProxyBase<ITiersDataProviderService>, ITiersDataProviderService, IServiceBase
    {
        public ITiersDataProviderService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual TiersRequetesCache Charger(TiersRequetesCache requetesCacheACharger, out BusinessResult businessResult)
        {
            BeforeCall("Charger");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // requetesCacheACharger goes in and a TiersRequetesCache comes back, with
                        // the status in businessResult; each retry reuses the same request object
                        // and assigns businessResult again.
                        return base.InnerInterface.Charger(requetesCacheACharger, out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // i is 0 on the first failure; a false answer ends the loop with a
                        // rethrow, after which AfterCall still runs.
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("Charger");
            }
        }
    }
}
