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
#region " Définition de Contrat de service pour la classe IImpressionDegorgementService "


namespace Lanlavik.GC.GestionCom.Stock {
/// <summary>
/// Classe de Proxy pour la classe IImpressionDegorgementService
/// </summary>
public class IImpressionDegorgementService_Proxy : ServiceProxyBase<IImpressionDegorgementService>, IImpressionDegorgementService {

	/// <summary>
	/// Initialise une nouvelle instance de la classe IImpressionDegorgementService_Proxy
	/// </summary>
	/// <param name="endpointConfigurationName">Nom de la configuration (dans le app.config ou le <asm>.dll.config)/param>
	/// <param name="wcfFileConfig">Objet SML du service</param>
	/// <param name="context">Context du service</param>
	/// <param name="serviceProvider">Service Provider (Cf. IServiceProvider)</param>
	public IImpressionDegorgementService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
	 : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {}

	/// <summary>
	/// charge les données nécessaires à l'impression du dégorgement
	/// </summary>
	/// <param name="degorgementId">nom du champ guidDegorgement de la table Degorgement</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesDegorgement (System.Guid degorgementId)
	{
		// The operation name given here must stay identical to the one given to AfterCall so the
		// pair describes one call.
		this.BeforeCall("ChargerDonneesDegorgement");
		// i counts failures and is handed to OnExceptionCall, which alone decides whether another
		// attempt is made.
		try { int i = 0;
			// The loop only ends on a successful return or a rethrow. If OnExceptionCall always
			// returns true, a call that keeps failing never returns.
			while (true)
			{ try { return InnerInterface.ChargerDonneesDegorgement(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesDegorgement"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données MCR pour le détail Liqueur
	/// </summary>
	/// <param name="degorgementId">nom du champ guidDegorgement de la table Degorgement</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerDonneesMcrLiqueur (System.Guid degorgementId)
	{
		// Same pattern for the liqueur detail. BeforeCall happens once, not once per attempt.
		this.BeforeCall("ChargerDonneesMcrLiqueur");
		// The counter starts at zero for each call.
		try { int i = 0;
			// On retry, the same degorgementId is sent again.
			while (true)
			{ try { return InnerInterface.ChargerDonneesMcrLiqueur(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerDonneesMcrLiqueur"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données produit obtenu pour le détail Obtenu
	/// </summary>
	/// <param name="degorgementId">champ de filtre dégorgement</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerProduitObtenu (System.Guid degorgementId)
	{
		// The hook name matches the method name and the name passed to AfterCall.
		this.BeforeCall("ChargerProduitObtenu");
		// The failure counter is local to this call.
		try { int i = 0;
			// The bare throw keeps the original exception and its stack trace when no retry is
			// granted.
			while (true)
			{ try { return InnerInterface.ChargerProduitObtenu(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerProduitObtenu"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les BVD lies et donnees specifiques pour le detail Obtenu
	/// </summary>
	/// <param name="degorgementId">nom du champ guidDegorgement de la table lien entre le dégorgement et le BVD</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerBvdLies (System.Guid degorgementId)
	{
		// BeforeCall and AfterCall bracket the whole retry loop, not each attempt.
		this.BeforeCall("ChargerBvdLies");
		// i is raised only after OnExceptionCall approves a retry.
		try { int i = 0;
			// The same degorgementId is reused on every attempt.
			while (true)
			{ try { return InnerInterface.ChargerBvdLies(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerBvdLies"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données des retours doseuse pour le détail Obtenu
	/// </summary>
	/// <param name="degorgementId">nom du champ guidDegorgement de la table doseuse</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerRetourDoseuse (System.Guid degorgementId)
	{
		// The operation name is repeated in AfterCall. Both strings need to be changed together.
		this.BeforeCall("ChargerRetourDoseuse");
		// Each call starts counting failures from 0.
		try { int i = 0;
			// The loop exits only by returning or rethrowing.
			while (true)
			{ try { return InnerInterface.ChargerRetourDoseuse(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerRetourDoseuse"); }
	}	// Fin définition de méthode 

	/// <summary>
	/// charge les données des fournitures pour le détail Obtenu
	/// </summary>
	/// <param name="degorgementId">nom du champ guidDegorgement de la table Fourniture</param>
	public virtual BusinessResult<System.Data.DataTable> ChargerFourniture (System.Guid degorgementId)
	{
		// BeforeCall is outside the try, so an exception there skips AfterCall.
		this.BeforeCall("ChargerFourniture");
		// i is the number of attempts that have already failed.
		try { int i = 0;
			// Retries resend degorgementId unchanged. The retry count is decided by
			// OnExceptionCall.
			while (true)
			{ try { return InnerInterface.ChargerFourniture(degorgementId);

				}
				catch (Exception ex) { if (OnExceptionCall(ex, i)) {i++; }  else { throw; } }
			 }
		}
		finally { this.AfterCall("ChargerFourniture"); }
	}	// Fin définition de méthode 

}	// Fin définition de la classe 
}

#endregion
// Fin Contrat de service pour la classe IImpressionDegorgementService
//----------------------------------------------------------------
