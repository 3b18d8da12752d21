/*
 * Forwards each IChaptalisationService operation to InnerInterface under the retry protocol of
 * ServiceProxyBase. BeforeCall receives the operation's name, and a loop repeats the inner call
 * while OnExceptionCall returns true for the exception and the attempt count. AfterCall then runs
 * in a finally block. Every operation here returns a BusinessResult, generic or not, and the proxy
 * passes it back untouched. Modifier also fills mvtComptaMatId through an out parameter.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Delegation only. Each member is virtual, so one operation's forwarding can be overridden in
    /// a subclass.
    /// </summary>
    public class IChaptalisationService_Proxy : ServiceProxyBase<IChaptalisationService>, IChaptalisationService
    {
    
    	/// <summary>
    	/// Hands its four arguments straight to the base constructor and does nothing else.
    	/// </summary>
    	public IChaptalisationService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig , context, serviceProvider)
    	{
    	}
    
    	#region Implement IChaptalisationService

        
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Chaptalisation> Ajouter(Lanlavik.GC.GestionCom.Stock.Chaptalisation chaptalisation, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            // The name given to BeforeCall and AfterCall is the bare method name.
            // IDecondiBtService_Proxy passes the same string for its own Ajouter, so the name
            // alone does not identify the service.
            BeforeCall("Ajouter");
            try
            {
                // Counter of failed attempts, read by OnExceptionCall. It starts at 0, so the
                // first failure is reported as attempt 0, and being local it restarts at 0 for
                // every public call.
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Returning here leaves both the loop and the try. The finally still runs
					    // AfterCall before the result reaches the caller.
					    return InnerInterface.Ajouter(chaptalisation, exoComptaSocieNegociant);
                    }
                    catch (Exception ex)
                    {
                        // When OnExceptionCall returns true, the same chaptalisation and
                        // exoComptaSocieNegociant are sent again. Otherwise throw; rethrows the
                        // original exception with its stack trace intact, and no BusinessResult is
                        // returned.
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("Ajouter");
            }
        }

        
        public virtual Lanlavik.Data.BusinessResult Modifier(Lanlavik.GC.GestionCom.Stock.Chaptalisation chaptalisation, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out System.Guid mvtComptaMatId)
        {
            BeforeCall("Modifier");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // mvtComptaMatId is assigned by the inner call. A failed attempt either
					    // loops or rethrows, so the method never returns normally without a
					    // completed inner call.
					    return InnerInterface.Modifier(chaptalisation, exoComptaSocieNegociant, out mvtComptaMatId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("Modifier");
            }
        }

        
        /// <summary>
        /// Read operations use the same loop, so a load may be attempted several times if
        /// OnExceptionCall keeps allowing it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Chaptalisation> ChargerParId(System.Guid chaptalisationId)
        {
            BeforeCall("ChargerParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerParId(chaptalisationId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerParId");
            }
        }

        
        /// <summary>
        /// The filtre is passed on every attempt just as received. The proxy never reads it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.Chaptalisation>> ChargerChaptalisationsAvecFiltre(Lanlavik.GC.GestionCom.Stock.ChaptalisationFiltre filtre)
        {
            BeforeCall("ChargerChaptalisationsAvecFiltre");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerChaptalisationsAvecFiltre(filtre);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerChaptalisationsAvecFiltre");
            }
        }

        
        /// <summary>
        /// The outcome of Supprimer reaches the caller only through the returned BusinessResult. An
        /// exception that OnExceptionCall declines to retry propagates instead.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult Supprimer(Lanlavik.GC.GestionCom.Stock.Chaptalisation chaptalisation)
        {
            BeforeCall("Supprimer");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.Supprimer(chaptalisation);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("Supprimer");
            }
        }

        
        /// <summary>
        /// Unlike Ajouter and Modifier, this takes no ExoComptaMat argument. The forwarding and
        /// retry steps are otherwise identical.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverParamChaptalisation(Lanlavik.GC.GestionCom.Stock.ParamChaptalisation param)
        {
            BeforeCall("SauverParamChaptalisation");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.SauverParamChaptalisation(param);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverParamChaptalisation");
            }
        }

        
        /// <summary>
        /// Has no parameters, so each retry is an identical call. The
        /// BusinessResult&lt;ParamChaptalisation&gt; comes straight from InnerInterface.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.ParamChaptalisation> ChargerParamChaptalisation()
        {
            BeforeCall("ChargerParamChaptalisation");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerParamChaptalisation();
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, tentative))
                        {
                            tentative++;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                // Reached once per ChargerParamChaptalisation call, after the return value is
                // fixed or while the exception is leaving.
                AfterCall("ChargerParamChaptalisation");
            }
        }
    	#endregion
    }

}
