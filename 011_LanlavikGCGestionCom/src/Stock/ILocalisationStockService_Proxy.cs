/*
 * Implements the ILocalisationStockService contract on the client side with a single member,
 * RenvoyerParamRegion. It calls base.InnerInterface between BeforeCall and AfterCall and retries
 * while OnExceptionCall returns true for the exception and the count of earlier failures.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.Runtime.CompilerServices;

using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ILocalisationStockService_Proxy : ServiceProxyBase<ILocalisationStockService>, ILocalisationStockService
    {
        public ILocalisationStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

/// <summary>
/// Company id comes before depot id here and is passed to the inner service in that order.
/// </summary>
public virtual ParamRegion RenvoyerParamRegion(System.Guid SocieteId, System.Guid DepotId, out BusinessResult gestionErreurs) {
	this.BeforeCall("RenvoyerParamRegion");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				ParamRegion ret = base.InnerInterface.RenvoyerParamRegion(SocieteId, DepotId, out gestionErreurs);
				return ret;
			}
			catch (Exception ex)
			{
				if (this.OnExceptionCall(ex, retryCount))
				{
					retryCount++;
				}
				else
				{
					throw;
				}
			}
		}
		
	}
	finally {
		this.AfterCall("RenvoyerParamRegion");
	}
}
    }
}
