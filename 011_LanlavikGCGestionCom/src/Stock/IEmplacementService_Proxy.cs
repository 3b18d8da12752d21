/*
 * Implements the IEmplacementService contract on the client side, and each method runs a forwarded
 * call to base.InnerInterface between BeforeCall and AfterCall. The call is repeated while
 * OnExceptionCall, given the exception and the number of earlier failures, returns true, and
 * otherwise the exception is rethrown unchanged. Results and out parameters come back from the
 * inner service as they are.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.Runtime.CompilerServices;
using Lanlavik.GC.Common;


namespace Lanlavik.GC.GestionCom.Stock
{
	
    public class IEmplacementService_Proxy : ServiceProxyBase<IEmplacementService>, IEmplacementService
    {
        /// <summary>
        /// Forwards its four arguments to ServiceProxyBase and keeps nothing here.
        /// </summary>
        public IEmplacementService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

/// <summary>
/// The DepotId parameter is forwarded unchanged, and the emplacements come back in whatever list
/// the inner service returns, empty or not.
/// </summary>
public virtual List<Emplacement> ChargerLstEmplacementsParDepot(System.Guid DepotId, out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerLstEmplacementsParDepot");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				List<Emplacement> ret = base.InnerInterface.ChargerLstEmplacementsParDepot(DepotId, out gestionErreurs);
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
		this.AfterCall("ChargerLstEmplacementsParDepot");
	}
}

public virtual List<Emplacement> ChargerLstEmplacement(out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerLstEmplacement");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				List<Emplacement> ret = base.InnerInterface.ChargerLstEmplacement(out gestionErreurs);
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
		this.AfterCall("ChargerLstEmplacement");
	}
}

/// <summary>
/// Unlike the two list loaders, this method returns errors inside BusinessResult&lt;Emplacement&gt;
/// rather than through an out parameter.
/// </summary>
public virtual BusinessResult<Emplacement> ChargerEmplacementParId(System.Guid emplacementId) {
	this.BeforeCall("ChargerEmplacementParId");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<Emplacement> ret = base.InnerInterface.ChargerEmplacementParId(emplacementId);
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
		this.AfterCall("ChargerEmplacementParId");
	}
}

public virtual List<EmplacementDepotDefaut> ListeEmplacementParDefaut(out BusinessResult gestionErreurs) {
	this.BeforeCall("ListeEmplacementParDefaut");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				List<EmplacementDepotDefaut> ret = base.InnerInterface.ListeEmplacementParDefaut(out gestionErreurs);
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
		// AfterCall runs once per call, after the last attempt, even when that attempt's exception
		// is rethrown.
		this.AfterCall("ListeEmplacementParDefaut");
	}
}
    }
}
