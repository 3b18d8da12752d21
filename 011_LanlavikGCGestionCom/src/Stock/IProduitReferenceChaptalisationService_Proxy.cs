using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IProduitReferenceChaptalisationService "

using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Stock {

/// <summary>
/// Classe de Proxy pour la classe IProduitReferenceChaptalisationService
/// </summary>
public class IProduitReferenceChaptalisationService_Proxy : ServiceProxyBase<IProduitReferenceChaptalisationService>, IProduitReferenceChaptalisationService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IProduitReferenceChaptalisationService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IProduitReferenceChaptalisationService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge liste produits référence chastalisation
	/// </summary>
	public virtual BusinessResult<System.Collections.Generic.List<ProduitReferenceChaptalisation>> ChargerListe ()
	{
		// The method takes no arguments, so retries repeat an identical request. AfterCall still
		// runs once.
		this.BeforeCall("ChargerListe");
		// i is the number of failed attempts, starting at 0.
		try { int i = 0;
			// The loop ends only on success, or when OnExceptionCall returns false and the
			// exception is rethrown.
			while (true)
			{ try { return InnerInterface.ChargerListe();

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerListe"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IProduitReferenceChaptalisationService
//----------------------------------------------------------------
