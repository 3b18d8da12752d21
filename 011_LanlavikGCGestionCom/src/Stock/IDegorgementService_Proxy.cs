/*
 * Implements IDegorgementService by passing five operations to InnerInterface from
 * ServiceProxyBase: save, delete, load by id, filtered search and a parameterless list load. Each
 * one reports its own name to BeforeCall before the first attempt and to AfterCall once everything
 * is finished. In between, a while loop retries the inner call for as long as OnExceptionCall,
 * given the exception and the retry count, returns true. Results, including BusinessResult
 * wrappers around lists, are returned exactly as the inner call produced them.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class IDegorgementService_Proxy : ServiceProxyBase<IDegorgementService>, IDegorgementService
    {
        public IDegorgementService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Four arguments are forwarded in order; the bool and the ParamDegorgement reach the inner
        /// call exactly as given, on every attempt.
        /// </summary>
        public virtual Data.BusinessResult<Degorgement> SauverDegorgement(Degorgement degorgement, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, bool estLogicielCuve, Lanlavik.GC.Cuverie.Parametres.ParamDegorgement paramDegorgement)
        {
            this.BeforeCall("SauverDegorgement");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SauverDegorgement(degorgement, exoComptaSocieNegociant, estLogicielCuve, paramDegorgement);
                    }
                    catch (Exception ex)
                    {
                        // retryIndex++ happens before continue, so OnExceptionCall receives 0, 1,
                        // 2 and so on across successive failures of this same call.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverDegorgement");
            }
        }
                    
        /// <summary>
        /// Delete is keyed by id and also carries an ExoComptaMat value; both are forwarded
        /// unchanged.
        /// </summary>
        public virtual Data.BusinessResult SupprimerDegorgement(Guid degorgementId, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            this.BeforeCall("SupprimerDegorgement");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SupprimerDegorgement(degorgementId, exoComptaSocieNegociant);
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
                // Also runs when the inner call or OnExceptionCall throws, since it sits in a
                // finally around the whole loop.
                this.AfterCall("SupprimerDegorgement");
            }
        }
                    
        public virtual Data.BusinessResult<Degorgement> ChargerDegorgement(Guid degorgementId)
        {
            this.BeforeCall("ChargerDegorgement");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerDegorgement(degorgementId);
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
                this.AfterCall("ChargerDegorgement");
            }
        }
                    
        /// <summary>
        /// filtre is forwarded as is, including when it is null; the proxy does no checking of its
        /// own.
        /// </summary>
        public virtual Data.BusinessResult<List<Degorgement>> ChargerDegorgementsAvecFiltre(DegorgementFiltre filtre)
        {
            this.BeforeCall("ChargerDegorgementsAvecFiltre");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The BusinessResult wrapping the List is returned directly, with no
                        // inspection of its content.
                        return InnerInterface.ChargerDegorgementsAvecFiltre(filtre);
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
                this.AfterCall("ChargerDegorgementsAvecFiltre");
            }
        }
                    
        /// <summary>
        /// With no arguments, every retry repeats exactly the same request.
        /// </summary>
        public virtual Data.BusinessResult<List<DegorgementTauxBVDLiesReferentiel>> ChargerListeTauxBVDLies()
        {
            this.BeforeCall("ChargerListeTauxBVDLies");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeTauxBVDLies();
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        // Once OnExceptionCall declines a retry, the caller sees the last
                        // exception, not the first.
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListeTauxBVDLies");
            }
        }
    }
}
