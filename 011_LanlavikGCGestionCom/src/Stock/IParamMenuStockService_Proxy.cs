using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IParamMenuStockService "

using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Stock {
/// <summary>
/// Classe de Proxy pour la classe IParamMenuStockService
/// </summary>
public class IParamMenuStockService_Proxy : ServiceProxyBase<IParamMenuStockService>, IParamMenuStockService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IParamMenuStockService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IParamMenuStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge la fiche de paramétrage du menu stock
	/// </summary>
	public virtual BusinessResult<ParamMenuStock> ChargerParamMenuStock ()
	{
		// The method takes no arguments, so every retry is an identical request.
		this.BeforeCall("ChargerParamMenuStock");
		// i counts failures and is handed to OnExceptionCall.
		try { int i = 0;
			// The loop only exits by returning the loaded settings or rethrowing.
			while (true)
			{ try { return InnerInterface.ChargerParamMenuStock();

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerParamMenuStock"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// sauvegarde la fiche de paramétrage du menu stock
	/// </summary>
	/// <param name="paramMenuStock">nouveau paramétrage du menu stock</param>
	public virtual BusinessResult SauverParamMenuStock (ParamMenuStock paramMenuStock)
	{
		// This is a save call. After a failure it can be repeated with the same paramMenuStock
		// object when OnExceptionCall returns true.
		this.BeforeCall("SauverParamMenuStock");
		// The counter is reset for each save.
		try { int i = 0;
			// When no retry is granted, the bare throw rethrows the original exception with its
			// stack trace.
			while (true)
			{ try { return InnerInterface.SauverParamMenuStock(paramMenuStock);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("SauverParamMenuStock"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IParamMenuStockService
//----------------------------------------------------------------
