using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Common.Entity;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;


//----------------------------------------------------------------
#region " Définition de Contrat de service pour la classe IFonteSucreService "


namespace Lanlavik.GC.GestionCom.Stock {

/// <summary>
/// Classe de Proxy pour la classe IFonteSucreService
/// </summary>
public class IFonteSucreService_Proxy : ServiceProxyBase<IFonteSucreService>, IFonteSucreService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IFonteSucreService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IFonteSucreService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// sauvegarde une fonte de sucre
	/// </summary>
	/// <param name="fonteSucre">La fonte de sucre à sauvegarder</param>
	public virtual BusinessResult<FonteSucre> SauverFonteSucre (FonteSucre fonteSucre)
	{
		// This is a save call. A failed attempt can be repeated with the same fonteSucre object
		// when OnExceptionCall returns true.
		this.BeforeCall("SauverFonteSucre");
		// i counts failed attempts and is passed to OnExceptionCall.
		try { int i = 0;
			// The loop ends only on a returned result or when the exception is rethrown.
			while (true)
			{ try { return InnerInterface.SauverFonteSucre(fonteSucre);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("SauverFonteSucre"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge une fonte de sucre d'après son identifiant
	/// </summary>
	/// <param name="fonteSucreId">L'identifiant de fonte de sucre</param>
	public virtual BusinessResult<FonteSucre> ChargerFonteSucreParId (System.Guid fonteSucreId)
	{
		// The hook name matches the method and the one passed to AfterCall below.
		this.BeforeCall("ChargerFonteSucreParId");
		// The counter is reset on every call.
		try { int i = 0;
			// Each retry sends the same fonteSucreId.
			while (true)
			{ try { return InnerInterface.ChargerFonteSucreParId(fonteSucreId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerFonteSucreParId"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge liste fonte sucre avec Filtre
	/// </summary>
	/// <param name="filtre">FonteSucreFiltre</param>
	public virtual BusinessResult<System.Collections.Generic.List<FonteSucre>> ChargerListeFonteSucreAvecFiltre (FonteSucreFiltre filtre)
	{
		// BeforeCall and AfterCall bracket the whole loop, once per call.
		this.BeforeCall("ChargerListeFonteSucreAvecFiltre");
		// i grows by one per retry approved by OnExceptionCall.
		try { int i = 0;
			// The same filtre instance is reused on every attempt.
			while (true)
			{ try { return InnerInterface.ChargerListeFonteSucreAvecFiltre(filtre);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerListeFonteSucreAvecFiltre"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// Supprime une fonte de sucre d'après son identifiant
	/// </summary>
	/// <param name="fonteSucreId">L'identifiant de fonte de sucre à supprimer</param>
	public virtual BusinessResult SupprimerFonteSucreParId (System.Guid fonteSucreId)
	{
		// This is a delete call. It can be sent more than once for the same fonteSucreId if
		// OnExceptionCall approves retries.
		this.BeforeCall("SupprimerFonteSucreParId");
		// The count of failed attempts starts at 0 for this call.
		try { int i = 0;
			// Without a false from OnExceptionCall, a call that keeps failing keeps looping.
			while (true)
			{ try { return InnerInterface.SupprimerFonteSucreParId(fonteSucreId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("SupprimerFonteSucreParId"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IFonteSucreService
//----------------------------------------------------------------
