/*
 * Implements IVendeurService by forwarding seven operations to InnerInterface from
 * ServiceProxyBase: three list loads, a single load, an existence check, a save and a delete. Each
 * operation gives its name to BeforeCall, tries the inner call in a loop and gives the same name
 * to AfterCall in a finally. A thrown exception goes to OnExceptionCall with the number of retries
 * made so far. A true answer repeats the identical call, and a false one rethrows the exception
 * unchanged. No state is shared between calls apart from what the base class holds.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class IVendeurService_Proxy : ServiceProxyBase<IVendeurService>, IVendeurService
    {
        /// <summary>
        /// Construction only forwards configuration and context to ServiceProxyBase; the inner
        /// interface is reached through the base class afterwards.
        /// </summary>
        public IVendeurService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// filtre is forwarded as given; any filtering happens behind InnerInterface.
        /// </summary>
        public virtual Data.BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeursAvecFiltre(TiersFiltre filtre)
        {
            this.BeforeCall("ChargerListeVendeursAvecFiltre");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeVendeursAvecFiltre(filtre);
                    }
                    catch (Exception ex)
                    {
                        // Example: when OnExceptionCall returns false on the first failure,
                        // retryIndex stays 0 and the inner call has run exactly once.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeVendeursAvecFiltre");
            }
        }
                    
        /// <summary>
        /// This is the unfiltered counterpart of ChargerListeVendeursAvecFiltre, and it follows the
        /// same retry sequence.
        /// </summary>
        public virtual Data.BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurs()
        {
            this.BeforeCall("ChargerListeVendeurs");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeVendeurs();
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeVendeurs");
            }
        }
                    
        /// <summary>
        /// The List of Guid is forwarded as the same reference, so a null or empty list reaches the
        /// inner call unchanged.
        /// </summary>
        public virtual Data.BusinessResult<IEnumerable<Vendeur>> ChargerListeVendeurParId(List<Guid> listeId)
        {
            this.BeforeCall("ChargerListeVendeurParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeVendeurParId(listeId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeVendeurParId");
            }
        }
                    
        /// <summary>
        /// tiersId is passed through as a plain Guid value; the proxy does not test it for
        /// Guid.Empty.
        /// </summary>
        public virtual Data.BusinessResult<Vendeur> ChargerVendeur(Guid tiersId)
        {
            this.BeforeCall("ChargerVendeur");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerVendeur(tiersId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerVendeur");
            }
        }
                    
        /// <summary>
        /// The bool answer is wrapped in BusinessResult, so the caller reads the outcome from that
        /// wrapper rather than from an exception.
        /// </summary>
        public virtual Data.BusinessResult<bool> ExisterVendeur(Guid tiersId)
        {
            this.BeforeCall("ExisterVendeur");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ExisterVendeur(tiersId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisterVendeur");
            }
        }
                    
        /// <summary>
        /// ignorerGestionCode is forwarded unchanged; the String result is returned as the inner
        /// call produced it.
        /// </summary>
        public virtual Data.BusinessResult<String> SauverVendeur(Vendeur vendeur, bool ignorerGestionCode)
        {
            this.BeforeCall("SauverVendeur");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverVendeur(vendeur, ignorerGestionCode);
                    }
                    catch (Exception ex)
                    {
                        // Retrying a save repeats the whole inner call with the same vendeur.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverVendeur");
            }
        }
                    
        /// <summary>
        /// The id and possedeAutreRole flag are passed together, in that order, on each attempt.
        /// </summary>
        public virtual Data.BusinessResult SupprimerVendeurParId(Guid id, bool possedeAutreRole)
        {
            this.BeforeCall("SupprimerVendeurParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SupprimerVendeurParId(id, possedeAutreRole);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                // Runs once however many attempts were made, so BeforeCall and AfterCall stay
                // balanced for SupprimerVendeurParId.
                this.AfterCall("SupprimerVendeurParId");
            }
        }
    }
}
