/*
 * Forwards requests about appointments, tasks, other events and event lists in the GRC area to the
 * inner interface from ServiceProxyBase, inside the same retrying frame as the other proxies. The
 * adding methods take EvenementGRCStreamParameters and return EvenementGRCResponse, while the
 * loading methods take EvenementGRCParameters and return EvenementGRCStreamResponse, so the stream
 * types appear on the request side when adding and on the response side when loading. Each call is
 * bracketed by BeforeCall and AfterCall under its own name. An exception leads to another attempt
 * while OnExceptionCall returns true and is rethrown as soon as it returns false.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    using System;
    using System.Runtime.CompilerServices;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    /// <summary>
    /// Holds no fields; each method's only state is its local attempt counter, which lasts for the
    /// duration of one call.
    /// </summary>
    public class IGRCStreamingService_Proxy : ServiceProxyBase<IGRCStreamingService>, IGRCStreamingService, IServiceBase
    {
        /// <summary>
        /// The endpoint name and config file name are handed to ServiceProxyBase untouched, along
        /// with the context and the provider.
        /// </summary>
        public IGRCStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// The same evenementGRCStreamParameters object is reused on every attempt, so whatever
        /// state it holds after a failed attempt is what the next attempt sends.
        /// </summary>
        public virtual EvenementGRCResponse AjouterRendezVous(EvenementGRCStreamParameters evenementGRCStreamParameters)
        {
            // Called once before the first attempt and not before each retry, because it sits
            // outside the loop.
            base.BeforeCall("AjouterRendezVous");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.AjouterRendezVous(evenementGRCStreamParameters);
                    }
                    catch(Exception exception1)
                    {
                        // A false answer ends the method by rethrowing; a true answer falls
                        // through to count++, and the loop starts the next attempt at once, with
                        // no wait in this method.
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        // After n failed attempts count equals n, so the next failure is reported
                        // to OnExceptionCall with that value.
                        count++;
                    }
                }
            }
            finally
            {
                // Paired with the BeforeCall above: exactly one AfterCall follows, whether the
                // call returns, throws on its first try or throws after several retries.
                base.AfterCall("AjouterRendezVous");
            }
        }

        /// <summary>
        /// Returns the inner EvenementGRCStreamResponse from the first attempt that does not throw;
        /// the proxy neither reads nor wraps it.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerRendezVous(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerRendezVous");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerRendezVous(evenementGRCParameters);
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
                base.AfterCall("ChargerRendezVous");
            }
        }

        /// <summary>
        /// Same frame as AjouterRendezVous, with the AjouterTache name on both hooks.
        /// </summary>
        public virtual EvenementGRCResponse AjouterTache(EvenementGRCStreamParameters evenementGRCStreamParameters)
        {
            base.BeforeCall("AjouterTache");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.AjouterTache(evenementGRCStreamParameters);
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
                base.AfterCall("AjouterTache");
            }
        }

        /// <summary>
        /// A retried load sends the same evenementGRCParameters again and returns only the response
        /// of the successful attempt.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerTache(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerTache");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerTache(evenementGRCParameters);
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
                base.AfterCall("ChargerTache");
            }
        }

        /// <summary>
        /// Same frame again; only the method name passed to both hooks and the inner member called
        /// differ.
        /// </summary>
        public virtual EvenementGRCResponse AjouterAutre(EvenementGRCStreamParameters evenementGRCStreamParameters)
        {
            base.BeforeCall("AjouterAutre");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.AjouterAutre(evenementGRCStreamParameters);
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
                base.AfterCall("AjouterAutre");
            }
        }

        /// <summary>
        /// ChargerAutre passes its own name to both hooks, so BeforeCall and AfterCall can tell its
        /// calls apart from ChargerTache and ChargerRendezVous.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerAutre(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerAutre");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerAutre(evenementGRCParameters);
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
                base.AfterCall("ChargerAutre");
            }
        }

        /// <summary>
        /// Shares the EvenementGRCParameters input type with the single-item loaders, so one
        /// parameter object can be passed to any of them.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerListeEvenements(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerListeEvenements");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeEvenements(evenementGRCParameters);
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
                base.AfterCall("ChargerListeEvenements");
            }
        }

        /// <summary>
        /// Works like ChargerListeEvenements but calls ChargerListeRendezVousGRC on the inner
        /// interface under its own hook name.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerListeRendezVousGRC(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerListeRendezVousGRC");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeRendezVousGRC(evenementGRCParameters);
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
                base.AfterCall("ChargerListeRendezVousGRC");
            }
        }

        /// <summary>
        /// Same pattern; if OnExceptionCall keeps returning true and every attempt throws, this
        /// call never returns.
        /// </summary>
        public virtual EvenementGRCStreamResponse ChargerListeTacheGRC(EvenementGRCParameters evenementGRCParameters)
        {
            base.BeforeCall("ChargerListeTacheGRC");
            int count = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeTacheGRC(evenementGRCParameters);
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
                base.AfterCall("ChargerListeTacheGRC");
            }
        }
    }
}
