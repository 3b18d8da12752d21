using System;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Entities;
using System.Data;
using Lanlavik.Common.Entity;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IImpressionDeclarationStockService "


namespace Lanlavik.GC.GestionCom.Stock {
/// <summary>
/// Classe de Proxy pour la classe IImpressionDeclarationStockService
/// </summary>
public class IImpressionDeclarationStockService_Proxy : ServiceProxyBase<IImpressionDeclarationStockService>, IImpressionDeclarationStockService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IImpressionDeclarationStockService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IImpressionDeclarationStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// déclare méthode pour charger les données nécessaires à l'impression de déclaration de stocks vins et alcools
	/// </summary>
	/// <param name="entrFiscId">nom du champ guidEntrFiscEvt de la table EntrepriseFiscaleEvolution</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesDeclarationStockVinAlc (System.Guid entrFiscId, System.DateTime date)
	{
		// BeforeCall runs once per logical call and sits outside the try, so if it throws,
		// AfterCall is not run for this call.
		this.BeforeCall("ChargerDonneesDeclarationStockVinAlc");
		// i counts the failures already handed to OnExceptionCall: 0 on the first failure, 1 on
		// the second, and so on.
		try { int i = 0;
			// The loop only ends by returning a result or rethrowing. While OnExceptionCall keeps
			// returning true, the same call is sent again with the same arguments.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDeclarationStockVinAlc(entrFiscId, date);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDeclarationStockVinAlc"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les champs uniques nécessaires à l'impression de déclaration de stocks vins et alcools
	/// </summary>
	/// <param name="dtFinCampagne">champ date de la table finCampagne</param>
	/// <param name="entrFiscId">nom du champ guidEntrFic de la table EntreprisesFiscales</param>
	public virtual BusinessResult<ImpressionDeclarationStockChampsUniques> ChargerDonneesChampsUniques (System.Guid entrFiscId, System.DateTime dtFinCampagne)
	{
		// Same call pattern as above. AfterCall runs once, however many attempts the loop makes.
		this.BeforeCall("ChargerDonneesChampsUniques");
		// The counter is local, so every call to this method starts again from zero failures.
		try { int i = 0;
			// A retry passes the same entrFiscId and dtFinCampagne. Nothing is recomputed between
			// attempts.
			while (true)
			{ try { return InnerInterface.ChargerDonneesChampsUniques(entrFiscId, dtFinCampagne);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesChampsUniques"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// déclare méthode pour charger les données nécessaires à l'impression de déclaration de stocks de chaque produit dérivé
	/// </summary>
	/// <param name="entrFiscId">nom du champ guidEntrFiscEvt de la table EntrepriseFiscaleEvolution</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesDeclarationStockProduitDerive (System.Guid entrFiscId, System.DateTime dtInventaire)
	{
		// The name string must match the one passed to AfterCall so the two hooks pair up for the
		// same operation.
		this.BeforeCall("ChargerDonneesDeclarationStockProduitDerive");
		// The counter starts at 0 and only grows when OnExceptionCall asks for another attempt.
		try { int i = 0;
			// If OnExceptionCall returns false, the bare throw rethrows the original exception
			// with its stack trace intact.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDeclarationStockProduitDerive(entrFiscId, dtInventaire);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDeclarationStockProduitDerive"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IImpressionDeclarationStockService
//----------------------------------------------------------------
