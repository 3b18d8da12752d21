/*
 * Implements the depot service contract on the client side by forwarding every call to the inner
 * interface held by ServiceProxyBase, always with the same wrapping. Each method calls BeforeCall
 * with its own name and then invokes the inner member inside a loop. On an exception it hands the
 * exception and the current retry count to OnExceptionCall, which decides whether to try again or
 * rethrow. AfterCall runs with the same name in a finally block. Arguments, out parameters and
 * results pass through unchanged, and the class keeps no state of its own.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.Runtime.CompilerServices;
using Lanlavik.GC.ComptaMat.Parametre;


namespace Lanlavik.GC.GestionCom.Stock
{
	
    /// <summary>
    /// Each member of IDepotService is a virtual method here, so a subclass can override one call
    /// and leave the others on the shared retry pattern.
    /// </summary>
    public class IDepotService_Proxy : ServiceProxyBase<IDepotService>, IDepotService
    {
        /// <summary>
        /// All four arguments go straight to ServiceProxyBase and nothing is stored here, so
        /// InnerInterface and the hooks used by every method come from the base class.
        /// </summary>
        public IDepotService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

public virtual Depot ChargerParId(System.Guid id, out BusinessResult businessResult) {
	// BeforeCall sits outside the retry loop, so it runs once per public call rather than once per
	// attempt, and it gets the same name string that AfterCall gets later.
	this.BeforeCall("ChargerParId");
	try {
		// Counts failed attempts: the first failure reaches OnExceptionCall with 0, and if that
		// asks for a retry, a second failure reaches it with 1, and so on.
		int retryCount = 0;
		
		// The loop has no limit of its own and ends only when the inner call returns or
		// OnExceptionCall returns false.
		while (true) {
			try {
				// The inner call assigns businessResult on each attempt, so after a retry the
				// caller sees the value from the attempt that succeeded.
				Depot ret = base.InnerInterface.ChargerParId(id, out businessResult);
				return ret;
			}
			catch (Exception ex)
			{
				// Only exceptions reach this decision; a BusinessResult that reports an error is
				// returned to the caller without a retry.
				if (this.OnExceptionCall(ex, retryCount))
				{
					retryCount++;
				}
				else
				{
					// A bare throw keeps the original exception and its stack trace, so the caller
					// sees the inner service's failure itself.
					throw;
				}
			}
		}
		
	}
	finally {
		// Because AfterCall is in finally, it runs once, after the last attempt, whether that
		// attempt returned or its exception was rethrown.
		this.AfterCall("ChargerParId");
	}
}

/// <summary>
/// The list is returned exactly as the inner service built it, so an empty or null list passes
/// through unchanged.
/// </summary>
public virtual List<Depot> ChargerListeDepots(out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerListeDepots");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				List<Depot> ret = base.InnerInterface.ChargerListeDepots(out gestionErreurs);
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
		this.AfterCall("ChargerListeDepots");
	}
}

/// <summary>
/// Depot id comes before company id here, while RenvoyerEntrFiscId and RenvoyerEntrFiscLookup take
/// the company id first; arguments are forwarded in the order given, so swapped values reach the
/// service swapped.
/// </summary>
public virtual DepotSociete ChargerDepotSociete(System.Guid depotId, System.Guid societeId, out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerDepotSociete");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				DepotSociete ret = base.InnerInterface.ChargerDepotSociete(depotId, societeId, out gestionErreurs);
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
		this.AfterCall("ChargerDepotSociete");
	}
}

public virtual List<DepotSociete> ChargerListeDepotsSocietes(out BusinessResult gestionErreurs) {
	this.BeforeCall("ChargerListeDepotsSocietes");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				List<DepotSociete> ret = base.InnerInterface.ChargerListeDepotsSocietes(out gestionErreurs);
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
		this.AfterCall("ChargerListeDepotsSocietes");
	}
}

/// <summary>
/// The nullable Guid is returned as is, and a null value is not turned into an exception or an
/// error here.
/// </summary>
public virtual Guid? RenvoyerEntrFiscId(System.Guid societeId, System.Guid depotId, out BusinessResult gestionErreurs) {
	this.BeforeCall("RenvoyerEntrFiscId");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				Guid? ret = base.InnerInterface.RenvoyerEntrFiscId(societeId, depotId, out gestionErreurs);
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
		this.AfterCall("RenvoyerEntrFiscId");
	}
}

public virtual EntrFiscLookup RenvoyerEntrFiscLookup(System.Guid societeId, System.Guid depotId, out BusinessResult gestionErreurs) {
	this.BeforeCall("RenvoyerEntrFiscLookup");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				EntrFiscLookup ret = base.InnerInterface.RenvoyerEntrFiscLookup(societeId, depotId, out gestionErreurs);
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
		this.AfterCall("RenvoyerEntrFiscLookup");
	}
}




/// <summary>
/// With no return value, the loop leaves by a bare return once the inner call completes; a retry
/// calls the inner service again with the same depot id, list and flags.
/// </summary>
public virtual void SauverListeDepotSociete(System.Guid depotId, IList<DepotSociete> listeDepotSociete, bool estLogicielViticole, bool controleEntrepotFiscal, out BusinessResult gestionErreurs) {
	this.BeforeCall("SauverListeDepotSociete");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				base.InnerInterface.SauverListeDepotSociete(depotId, listeDepotSociete, estLogicielViticole, controleEntrepotFiscal, out gestionErreurs);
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
		this.AfterCall("SauverListeDepotSociete");
	}
}

public virtual bool ExisterDepotDefautTPVSiteSocie(System.Guid depotId, System.Guid societeId, out BusinessResult gestionErreurs) {
	this.BeforeCall("ExisterDepotDefautTPVSiteSocie");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				bool ret = base.InnerInterface.ExisterDepotDefautTPVSiteSocie(depotId, societeId, out gestionErreurs);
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
		this.AfterCall("ExisterDepotDefautTPVSiteSocie");
	}
}

/// <summary>
/// The result travels in the returned BusinessResult&lt;bool&gt; instead of an out parameter, but
/// the hooks and the retry decision work the same way.
/// </summary>
public virtual BusinessResult<bool> DepotEstAussiClientPersonnePhysique(string codeDepot) {
	this.BeforeCall("DepotEstAussiClientPersonnePhysique");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<bool> ret = base.InnerInterface.DepotEstAussiClientPersonnePhysique(codeDepot);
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
		this.AfterCall("DepotEstAussiClientPersonnePhysique");
	}
}

public virtual BusinessResult<bool> DepotEstAussiFournisseurPersonnePhysique(string codeDepot) {
	this.BeforeCall("DepotEstAussiFournisseurPersonnePhysique");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<bool> ret = base.InnerInterface.DepotEstAussiFournisseurPersonnePhysique(codeDepot);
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
		this.AfterCall("DepotEstAussiFournisseurPersonnePhysique");
	}
}

public virtual BusinessResult<bool> DepotEstDepotEntrepriseFacturante(string codeDepot) {
	this.BeforeCall("DepotEstDepotEntrepriseFacturante");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<bool> ret = base.InnerInterface.DepotEstDepotEntrepriseFacturante(codeDepot);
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
		this.AfterCall("DepotEstDepotEntrepriseFacturante");
	}
}

/// <summary>
/// All six flags are forwarded in their declared order, and a retry after an exception sends the
/// same Depot reference again.
/// </summary>
public virtual BusinessResult<string> SauverDepot(Depot unDepot, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive, bool estCreationDepuisEntreprise, bool controleEntrepotFiscal) {
	this.BeforeCall("SauverDepot");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<string> ret = base.InnerInterface.SauverDepot(unDepot, estLogicielViticole, lancerControleDetachementDepot, possedeOptionTPVActive, estCreationDepuisEntreprise, controleEntrepotFiscal);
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
		this.AfterCall("SauverDepot");
	}
}

/// <summary>
/// This method and the two that follow return the inner
/// BusinessResult&lt;IEnumerable&lt;Depot&gt;&gt; without enumerating it, so any deferred work in
/// the sequence runs after AfterCall and outside the retry loop.
/// </summary>
public virtual BusinessResult<IEnumerable<Depot>> ChargerListeDepotsAvecFiltre(TiersFiltre filtre) {
	this.BeforeCall("ChargerListeDepotsAvecFiltre");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<IEnumerable<Depot>> ret = base.InnerInterface.ChargerListeDepotsAvecFiltre(filtre);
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
		this.AfterCall("ChargerListeDepotsAvecFiltre");
	}
}


public virtual BusinessResult<IEnumerable<Depot>> ChargerListeDepotsSansFiltre() {
	this.BeforeCall("ChargerListeDepotsSansFiltre");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<IEnumerable<Depot>> ret = base.InnerInterface.ChargerListeDepotsSansFiltre();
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
		this.AfterCall("ChargerListeDepotsSansFiltre");
	}
}

/// <summary>
/// listeId is forwarded as given, empty or not, with no check here.
/// </summary>
public virtual BusinessResult<IEnumerable<Depot>> ChargerListeDepotParId(List<System.Guid> listeId) {
	this.BeforeCall("ChargerListeDepotParId");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<IEnumerable<Depot>> ret = base.InnerInterface.ChargerListeDepotParId(listeId);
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
		this.AfterCall("ChargerListeDepotParId");
	}
}

/// <summary>
/// As with the save methods, if OnExceptionCall asks for a retry, a failed delete is sent again
/// with the same id and flags.
/// </summary>
public virtual BusinessResult SupprimerDepot(Guid unDepotId, bool estLogicielViticole, bool lancerControleDetachementDepot, bool possedeOptionTPVActive) {
	this.BeforeCall("SupprimerDepot");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult ret = base.InnerInterface.SupprimerDepot(unDepotId, estLogicielViticole, lancerControleDetachementDepot, possedeOptionTPVActive);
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
		this.AfterCall("SupprimerDepot");
	}
}

/// <summary>
/// The BusinessResult&lt;Depot&gt; is returned without inspection, and only an exception can
/// trigger a retry.
/// </summary>
public virtual BusinessResult<Depot> ChargerParCode(string code) {
	this.BeforeCall("ChargerParCode");
	try {
		int retryCount = 0;
		
		while (true) {
			try {
				BusinessResult<Depot> ret = base.InnerInterface.ChargerParCode(code);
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
		this.AfterCall("ChargerParCode");
	}
}
    }
}
