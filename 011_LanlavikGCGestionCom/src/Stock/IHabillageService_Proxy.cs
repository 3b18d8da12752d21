/*
 * Implements the IHabillageService contract on the client side, relaying load, save, delete and
 * existence calls to base.InnerInterface. Each call runs between BeforeCall and AfterCall with its
 * own name. It is repeated while OnExceptionCall, given the exception and a count of earlier
 * failures, returns true; otherwise the original exception is rethrown.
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
	
    public class IHabillageService_Proxy : ServiceProxyBase<IHabillageService>, IHabillageService
    {
        public IHabillageService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

public virtual Habillage ChargerParId(System.Guid id, out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerParId");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				Habillage ret = base.InnerInterface.ChargerParId(id, out gestionErreurs);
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
		this.AfterCall("ChargerParId");
	}
}

/// <summary>
/// The inner call assigns both id and gestionErreurs; if an attempt throws and is retried, the
/// caller receives the values from the attempt that succeeded.
/// </summary>
public virtual void Sauver(Habillage habillage, ExoComptaMat exoComptaSocieNegociant, out System.Guid id, out BusinessResult gestionErreurs) {
	this.BeforeCall("Sauver");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				base.InnerInterface.Sauver(habillage, exoComptaSocieNegociant, out id, out gestionErreurs);
				return ; 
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
		this.AfterCall("Sauver");
	}
}

/// <summary>
/// A retried delete sends the same Habillage reference to the inner service again.
/// </summary>
public virtual void Supprimer(Habillage habillage, out BusinessResult gestionErreurs) {
	this.BeforeCall("Supprimer");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				base.InnerInterface.Supprimer(habillage, out gestionErreurs);
				return ; 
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
		this.AfterCall("Supprimer");
	}
}

/// <summary>
/// The bool from the inner call is returned directly, and gestionErreurs is not checked here.
/// </summary>
public virtual bool Exister(System.Guid id, out BusinessResult gestionErreurs) {
	this.BeforeCall("Exister");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				bool ret = base.InnerInterface.Exister(id, out gestionErreurs);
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
		this.AfterCall("Exister");
	}
}

/// <summary>
/// Takes no arguments and reports errors inside the returned
/// BusinessResult&lt;List&lt;Habillage&gt;&gt; instead of an out parameter.
/// </summary>
public virtual BusinessResult<List<Habillage>> ChargerHabillages() {
	this.BeforeCall("ChargerHabillages");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<List<Habillage>> ret = base.InnerInterface.ChargerHabillages();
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
		this.AfterCall("ChargerHabillages");
	}
}
    }
}
