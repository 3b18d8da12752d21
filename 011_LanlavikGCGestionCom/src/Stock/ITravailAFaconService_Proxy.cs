/*
 * Implements the ITravailAFaconService contract on the client side by forwarding each of the seven
 * methods declared here to the inherited InnerInterface. TravailAFacon objects, identifiers, an
 * ExoComptaMat and SynchroCuveElement values pass through unchanged. Four methods report errors
 * through an out BusinessResult instead of a return value, and the inner call fills their out
 * parameters directly. Every method brackets its work with BeforeCall and AfterCall under its own
 * name. In between, it repeats the inner call for as long as OnExceptionCall, given the exception
 * and the count of failures so far, returns true, and rethrows once it returns false.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    
    /// <summary>
    /// Client proxy to use the ITravailAFaconService contract instance.
    /// </summary>
    public class ITravailAFaconService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.ITravailAFaconService>, Lanlavik.GC.GestionCom.Stock.ITravailAFaconService
    {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name to use.</param>
        /// <param name="wcfFileConfig">The physical relative path of wcf configuration file.</param>
        /// <param name="context">Client context, to get client parameters of the WCF consumer service instance.</param>
        /// <param name="serviceProvider">Service provider, to bind current service instance.</param>
        public ITravailAFaconService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Returns nothing directly; the outcome comes back in gestionErreurs, which the inner call
        /// assigns through the out argument.
        /// </summary>
        public virtual void Modifier(Lanlavik.GC.GestionCom.Stock.TravailAFacon travailAFacon, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // Called before the try, so if it throws, neither the inner call nor AfterCall runs.
            this.BeforeCall("Modifier");
            try
            {
                // Number of failed attempts so far, 0 on the first failure; OnExceptionCall
                // receives it with each exception.
                int count = 0;
                while (true)
                {
                    try
                    {
                        // Passing gestionErreurs as out satisfies the C# rule that it be assigned
                        // before the normal return below. On a retry, a later successful call
                        // overwrites it.
                        this.InnerInterface.Modifier(travailAFacon, exoComptaSocieNegociant, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            // On this path gestionErreurs need not be assigned, so the caller gets
                            // the exception and no usable gestionErreurs.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once whether the call succeeded or was rethrown, however many attempts
                // there were.
                this.AfterCall("Modifier");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Like Modifier but with a second out value, travailAFaconId, which the caller only gets
        /// when an attempt completes without throwing.
        /// </summary>
        public virtual void Sauver(Lanlavik.GC.GestionCom.Stock.TravailAFacon travailAFacon, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out System.Guid travailAFaconId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("Sauver");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        this.InnerInterface.Sauver(travailAFacon, exoComptaSocieNegociant, out travailAFaconId, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        // Example: the first attempt throws and OnExceptionCall(e, 0) returns
                        // true, so count becomes 1. If the second attempt succeeds, its
                        // travailAFaconId and gestionErreurs are the values the caller receives.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("Sauver");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Returns the loaded TravailAFacon directly and the errors through gestionErreurs, both
        /// from the same successful attempt.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Stock.TravailAFacon ChargerSuivantId(System.Guid travailAFaconId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerSuivantId");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.GC.GestionCom.Stock.TravailAFacon retour = this.InnerInterface.ChargerSuivantId(travailAFaconId, out gestionErreurs);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerSuivantId");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Takes only the identifier and reports through gestionErreurs; a retry repeats the same
        /// request with the same travailAFaconId.
        /// </summary>
        public virtual void SupprimerSuivantId(System.Guid travailAFaconId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("SupprimerSuivantId");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        this.InnerInterface.SupprimerSuivantId(travailAFaconId, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerSuivantId");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Takes no arguments and returns the Prestation sequence inside a BusinessResult, as
        /// received and without enumerating it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Stock.Prestation>> ChargerListePrestation()
        {
            this.BeforeCall("ChargerListePrestation");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Stock.Prestation>> retour = this.InnerInterface.ChargerListePrestation();
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        // Any exception type is caught; whether it is retried is left to
                        // OnExceptionCall.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerListePrestation");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Forwards a SynchroCuveElement from the Cuverie synchronisation namespace and returns a
        /// plain BusinessResult instead of using out parameters.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SynchroniserTravailAFacon(Lanlavik.GC.Cuverie.SynchronisationERP.SynchroCuveElement synchroCuveElement)
        {
            this.BeforeCall("SynchroniserTravailAFacon");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        // The loop around this call has no cap of its own; only a success or
                        // OnExceptionCall returning false ends it.
                        Lanlavik.Data.BusinessResult retour = this.InnerInterface.SynchroniserTravailAFacon(synchroCuveElement);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SynchroniserTravailAFacon");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Has the same argument and result types as SynchroniserTravailAFacon, with its own name
        /// in BeforeCall and AfterCall; the proxy handles both the same way.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SynchroniserTravailAFaconVrac(Lanlavik.GC.Cuverie.SynchronisationERP.SynchroCuveElement synchroCuveElement)
        {
            this.BeforeCall("SynchroniserTravailAFaconVrac");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult retour = this.InnerInterface.SynchroniserTravailAFaconVrac(synchroCuveElement);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            // A bare throw keeps the original stack trace of the last failed
                            // attempt.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SynchroniserTravailAFaconVrac");
            }
        }
        #endregion
    }
}
