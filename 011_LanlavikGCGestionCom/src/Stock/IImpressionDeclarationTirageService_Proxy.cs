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
#region " Définition de Contrat de service pour la classe IImpressionDeclarationTirageService "


namespace Lanlavik.GC.GestionCom.Stock {
/// <summary>
/// Classe de Proxy pour la classe IImpressionDeclarationTirageService
/// </summary>
public class IImpressionDeclarationTirageService_Proxy : ServiceProxyBase<IImpressionDeclarationTirageService>, IImpressionDeclarationTirageService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IImpressionDeclarationTirageService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IImpressionDeclarationTirageService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge les champs uniques nécessaires à l'impression de déclaration de tirage
	/// </summary>
	/// <param name="entrFiscId">nom du champ guidEntrFic de la table EntreprisesFiscales</param>
	public virtual BusinessResult<ImpressionDeclarationTirageChampsUniques> ChargerDonneesDeclarationTirageChampsUniques (System.Guid entrFiscId)
	{
		// The hook name matches the method name and the one given to AfterCall in the finally
		// block below.
		this.BeforeCall("ChargerDonneesDeclarationTirageChampsUniques");
		// i is the number of failed attempts so far. It is passed to OnExceptionCall, which
		// decides whether to retry.
		try { int i = 0;
			// The loop has no exit of its own. It stops only on a successful return or when
			// OnExceptionCall returns false and the exception is rethrown.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDeclarationTirageChampsUniques(entrFiscId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDeclarationTirageChampsUniques"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données nécessaires à l'impression de déclaration de tirage pour la synthèse
	/// </summary>
	/// <param name="dateDebut">date début pour la déclaration de tirage</param>
	/// <param name="dateFin">date fin pour la déclaration de tirage</param>
	/// <param name="entrFiscId">nom du champ guidEntrFic de la table EntreprisesFiscales</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesDeclarationTirageSynthese (System.DateTime dateDebut, System.DateTime dateFin, System.Guid entrFiscId)
	{
		// BeforeCall is outside the try, so AfterCall runs only for calls whose BeforeCall
		// succeeded.
		this.BeforeCall("ChargerDonneesDeclarationTirageSynthese");
		// Retries reuse dateDebut, dateFin and entrFiscId unchanged. The date range is not
		// adjusted between attempts.
		try { int i = 0;
			// Each failed attempt raises i by one before the next try. Example: two failures then
			// a success means OnExceptionCall saw i = 0 and then i = 1.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDeclarationTirageSynthese(dateDebut, dateFin, entrFiscId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDeclarationTirageSynthese"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données nécessaires à l'impression de déclaration de tirage pour les détails
	/// </summary>
	/// <param name="dateDebut">date de début pour la déclaration de tirage</param>
	/// <param name="dateFin">date de fin pour la déclaration de tirage</param>
	/// <param name="entrFiscId">nom du champ guidEntrFic de la table EntreprisesFiscales</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesDeclarationTirageDetails (System.DateTime dateDebut, System.DateTime dateFin, System.Guid entrFiscId)
	{
		// This operation takes the same parameters as the summary load but reports under its own
		// name to the hooks.
		this.BeforeCall("ChargerDonneesDeclarationTirageDetails");
		// The failure count is reset to 0 on every call to this method.
		try { int i = 0;
			// Whatever the number of attempts, the finally block runs AfterCall exactly once after
			// the loop exits.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDeclarationTirageDetails(dateDebut, dateFin, entrFiscId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDeclarationTirageDetails"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IImpressionDeclarationTirageService
//----------------------------------------------------------------
