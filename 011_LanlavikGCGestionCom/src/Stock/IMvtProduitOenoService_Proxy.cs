using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IMvtProduitOenoService "

using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Stock {

/// <summary>
/// Classe de Proxy pour la classe IMvtProduitOenoService
/// </summary>
public class IMvtProduitOenoService_Proxy : ServiceProxyBase<IMvtProduitOenoService>, IMvtProduitOenoService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IMvtProduitOenoService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IMvtProduitOenoService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge le mouvement de produit d'œnologie correspondant à l'identifiant passé en paramètre
	/// </summary>
	/// <param name="mvtProduitOenoId">Identifiant du mouvement de produit d'&#156;nologie à charger</param>
	public virtual BusinessResult<MvtProduitOeno> ChargerMvtProduitOenoParId (System.Guid mvtProduitOenoId)
	{
		// BeforeCall sits outside the try, so AfterCall only pairs with a BeforeCall that
		// completed.
		this.BeforeCall("ChargerMvtProduitOenoParId");
		// i counts failed attempts: 0 for the first, 1 for the second.
		try { int i = 0;
			// The loop has no exit of its own. It ends on a returned result or a rethrow decided
			// by OnExceptionCall.
			while (true)
			{ try { return InnerInterface.ChargerMvtProduitOenoParId(mvtProduitOenoId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerMvtProduitOenoParId"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge une liste de mouvements de produit d'œnologie correspondant aux critères passés en paramètre
	/// </summary>
	/// <param name="filtre">Filtre contenant les critères pour la recherche des mouvements de produit d'&#156;nologie</param>
	public virtual BusinessResult<System.Collections.Generic.List<MvtProduitOeno>> ChargerMvtProduitOenoAvecFiltre (MvtProduitOenoFiltre filtre)
	{
		// The hook name must stay in step with the one passed to AfterCall.
		this.BeforeCall("ChargerMvtProduitOenoAvecFiltre");
		// The counter is reset for every call.
		try { int i = 0;
			// The same filtre object is sent on every attempt. It is not rebuilt between retries.
			while (true)
			{ try { return InnerInterface.ChargerMvtProduitOenoAvecFiltre(filtre);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerMvtProduitOenoAvecFiltre"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// réalise la sauvegarde du mouvement de produit d'œnologie passé en paramètre
	/// </summary>
	/// <param name="mvtProduitOeno">Un mouvement de produit d'&#156;nologie</param>
	public virtual BusinessResult<MvtProduitOeno> SauverMvtProduitOeno (MvtProduitOeno mvtProduitOeno)
	{
		// This call saves data. When OnExceptionCall allows it, the loop below sends the same
		// mvtProduitOeno again after a failure.
		this.BeforeCall("SauverMvtProduitOeno");
		// The count of failures so far is what OnExceptionCall receives to decide on another save
		// attempt.
		try { int i = 0;
			// The return value from the attempt that succeeds is what the caller gets. Earlier
			// failed attempts leave no trace here beyond the exceptions.
			while (true)
			{ try { return InnerInterface.SauverMvtProduitOeno(mvtProduitOeno);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("SauverMvtProduitOeno"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// Supprime le mouvement de produit d'œnologie correspondant à l'identifiant passé en paramètre
	/// </summary>
	/// <param name="mvtProduitOenoId">Identifiant du mouvement de produit d'&#156;nologie à supprimer</param>
	public virtual BusinessResult SupprimerMvtProduitOenoParId (System.Guid mvtProduitOenoId)
	{
		// This is a delete call. After a failure it may be sent again with the same identifier if
		// OnExceptionCall returns true.
		this.BeforeCall("SupprimerMvtProduitOenoParId");
		// i starts at 0 and counts the failed delete attempts.
		try { int i = 0;
			// A rethrow keeps the original exception and stack trace.
			while (true)
			{ try { return InnerInterface.SupprimerMvtProduitOenoParId(mvtProduitOenoId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("SupprimerMvtProduitOenoParId"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IMvtProduitOenoService
//----------------------------------------------------------------
