/*
 * Forwards requests that load, save, delete and number commercial actions to the inner service
 * interface supplied by ServiceProxyBase. Each method wraps its single inner call in the same
 * frame: BeforeCall and AfterCall bracket the call under the method's name, and a loop retries
 * after any exception that OnExceptionCall accepts. Results come back as BusinessResult or
 * BusinessResult<T> exactly as the inner call produced them, so a failure reported inside a result
 * never triggers a retry; only thrown exceptions do.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    /// <summary>
    /// Declares no fields; each call keeps its own local retry counter, so calls never share
    /// failure counts.
    /// </summary>
    public class IActionCommercialeService_Proxy : ServiceProxyBase<IActionCommercialeService>, IActionCommercialeService, IServiceBase
    {
        /// <summary>
        /// The context and service provider are only handed to the base constructor; nothing here
        /// keeps a reference to them.
        /// </summary>
        public IActionCommercialeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// The same filtre reference is sent on every attempt.
        /// </summary>
        public virtual BusinessResult<List<ActionCommercialeListe>> ChargerListeActionCommercialeListe(ActionCommercialeListeFiltre filtre)
        {
            base.BeforeCall("ChargerListeActionCommercialeListe");
            // Reset to 0 at each public call, so failures from an earlier call never count toward
            // OnExceptionCall's decision.
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeActionCommercialeListe(filtre);
                    }
                    catch(Exception exception1)
                    {
                        // OnExceptionCall receives both the exception and the number of failures
                        // before this one, so its answer can depend on either.
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                // This literal must match the one given to BeforeCall so that both hooks see the
                // same call name; both are plain strings, and renaming the method does not update
                // them.
                base.AfterCall("ChargerListeActionCommercialeListe");
            }
        }

        /// <summary>
        /// An empty or null listeActionCommercialeId is forwarded unchanged; how it is handled is
        /// left to the inner service.
        /// </summary>
        public virtual BusinessResult<List<ActionCommerciale>> ChargerListeActionCommerciale(List<Guid> listeActionCommercialeId)
        {
            base.BeforeCall("ChargerListeActionCommerciale");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeActionCommerciale(listeActionCommercialeId);
                    }
                    catch (Exception exception1)
                    {
                        if (!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerListeActionCommerciale");
            }
        }

        public virtual BusinessResult<ActionCommerciale> ChargerActionCommercialeParId(Guid actionCommercialeId)
        {
            base.BeforeCall("ChargerActionCommercialeParId");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerActionCommercialeParId(actionCommercialeId);
                    }
                    catch (Exception exception1)
                    {
                        if (!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerActionCommercialeParId");
            }
        }

        /// <summary>
        /// nrActionCommerciale is a plain int, so any value, including 0 or a negative number,
        /// reaches the inner call without a check.
        /// </summary>
        public virtual BusinessResult<ActionCommerciale> ChargerActionCommercialeParNr(int nrActionCommerciale)
        {
            base.BeforeCall("ChargerActionCommercialeParNr");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerActionCommercialeParNr(nrActionCommerciale);
                    }
                    catch (Exception exception1)
                    {
                        if (!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerActionCommercialeParNr");
            }
        }

        /// <summary>
        /// A retry resends the same actionCommerciale instance, so one public call can reach the
        /// inner Sauver more than once when OnExceptionCall allows it.
        /// </summary>
        public virtual BusinessResult Sauver(ActionCommerciale actionCommerciale)
        {
            base.BeforeCall("Sauver");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.Sauver(actionCommerciale);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("Sauver");
            }
        }

        /// <summary>
        /// As with Sauver, a failed delete may be attempted again with the same id; the
        /// BusinessResult returned is the one from the attempt that did not throw.
        /// </summary>
        public virtual BusinessResult Supprimer(Guid actionCommercialeId)
        {
            base.BeforeCall("Supprimer");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.Supprimer(actionCommercialeId);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("Supprimer");
            }
        }

        /// <summary>
        /// Returns the BusinessResult&lt;ActionCommerciale&gt; for the period id exactly as the
        /// inner call built it.
        /// </summary>
        public virtual BusinessResult<ActionCommerciale> ChargerActionCommercialeParPeriodeId(Guid periodeId)
        {
            base.BeforeCall("ChargerActionCommercialeParPeriodeId");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerActionCommercialeParPeriodeId(periodeId);
                    }
                    catch (Exception exception1)
                    {
                        if (!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerActionCommercialeParPeriodeId");
            }
        }

        /// <summary>
        /// Takes no argument; when retried, the number returned is the one produced by the
        /// successful attempt, not by any earlier failed one.
        /// </summary>
        public virtual BusinessResult<int> CalculerNumeroActionCommerciale()
        {
            base.BeforeCall("CalculerNumeroActionCommerciale");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.CalculerNumeroActionCommerciale();
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("CalculerNumeroActionCommerciale");
            }
        }
    }
}
