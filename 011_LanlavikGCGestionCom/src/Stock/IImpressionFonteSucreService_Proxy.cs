using System;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Entities;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Common.Entity;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IImpressionFonteSucreService "


namespace Lanlavik.GC.GestionCom.Stock {
/// <summary>
/// Classe de Proxy pour la classe IImpressionFonteSucreService
/// </summary>
public class IImpressionFonteSucreService_Proxy : ServiceProxyBase<IImpressionFonteSucreService>, IImpressionFonteSucreService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IImpressionFonteSucreService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IImpressionFonteSucreService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge les données nécessaires à l'impression de la fonte de sucre
	/// </summary>
	/// <param name="fonteSucreId">nom du champ id de la table FonteSucre</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesFonteSucre (System.Guid fonteSucreId)
	{
		// The hook name matches the method and its AfterCall, and brackets all attempts together.
		this.BeforeCall("ChargerDonneesFonteSucre");
		// The failure counter starts at 0 and grows by one per approved retry.
		try { int i = 0;
			// The loop ends only on success or when OnExceptionCall returns false, in which case
			// the original exception is rethrown.
			while (true)
			{ try { return InnerInterface.ChargerDonneesFonteSucre(fonteSucreId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesFonteSucre"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données du détail contenant les sucres obtenus et consommés
	/// </summary>
	/// <param name="fonteSucreId">nom du champ id de la table FonteSucre</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesFonteSucreDetail (System.Guid fonteSucreId)
	{
		// As above, BeforeCall runs once. If it throws, AfterCall is not run.
		this.BeforeCall("ChargerDonneesFonteSucreDetail");
		// i is handed to OnExceptionCall so the number of retries can be limited there.
		try { int i = 0;
			// Each retry sends the same fonteSucreId.
			while (true)
			{ try { return InnerInterface.ChargerDonneesFonteSucreDetail(fonteSucreId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesFonteSucreDetail"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IImpressionFonteSucreService
//----------------------------------------------------------------
