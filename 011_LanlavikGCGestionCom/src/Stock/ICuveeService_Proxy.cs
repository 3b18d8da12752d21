/*
 * Forwards each ICuveeService operation to InnerInterface using the ServiceProxyBase protocol.
 * BeforeCall runs first. The inner call is then repeated as long as OnExceptionCall approves a
 * retry for the exception and attempt count, and AfterCall runs in a finally. Four of the five
 * operations return a BusinessResult through the gestionErreurs out parameter, filled by the inner
 * call. GetNotionCuveeResGenerique returns only a string. Sauver takes three lists in one call, so
 * a retry resubmits all three together.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Pure delegation to InnerInterface. Every member is virtual, so one operation can be
    /// overridden without touching the others.
    /// </summary>
    public class ICuveeService_Proxy : ServiceProxyBase<ICuveeService>, ICuveeService
    {
    
    	public ICuveeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig , context, serviceProvider)
    	{
    	}
    
    	#region Implement ICuveeService

        
        
        /// <summary>
        /// The returned list and gestionErreurs come from the same inner call. When attempts are
        /// retried, the caller receives the values of the attempt that finally succeeds.
        /// </summary>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.Cuvee> ChargerListeCuvee(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("ChargerListeCuvee");
            try
            {
                // Attempt counter passed to OnExceptionCall. It is local, so each public call
                // starts again from 0.
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerListeCuvee(out gestionErreurs);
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
                AfterCall("ChargerListeCuvee");
            }
        }

        
        
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.NotionCuvee> ChargerListeNotionCuvee(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("ChargerListeNotionCuvee");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerListeNotionCuvee(out gestionErreurs);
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
                AfterCall("ChargerListeNotionCuvee");
            }
        }

        
        
        /// <summary>
        /// Returns a single NotionCuvee rather than a list. Forwarding and retry are the same as
        /// for ChargerListeNotionCuvee.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Stock.NotionCuvee ChargerNotionCuveeParam(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("ChargerNotionCuveeParam");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.ChargerNotionCuveeParam(out gestionErreurs);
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
                AfterCall("ChargerNotionCuveeParam");
            }
        }

        
        
        /// <summary>
        /// The three lists travel together in a single inner call. They are submitted, and
        /// resubmitted on a retry, as one unit.
        /// </summary>
        public virtual void Sauver(System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.Cuvee> cuveeModifiee, System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.Cuvee> cuveeAjoutee, System.Collections.Generic.IList<Lanlavik.GC.GestionCom.Stock.Cuvee> cuveeSupprimee, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("Sauver");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    InnerInterface.Sauver(cuveeModifiee, cuveeAjoutee, cuveeSupprimee, out gestionErreurs);
                        // Needed because the method is void. Without this return, a successful
                        // Sauver would run again on the next loop pass.
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A false answer rethrows with throw;, keeping the original stack trace. A
                        // true answer increments tentative and resends the same three lists.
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
                AfterCall("Sauver");
            }
        }

        
        /// <summary>
        /// Has no out parameter. A caller learns of failure only through an exception that
        /// OnExceptionCall chose not to retry.
        /// </summary>
        public virtual string GetNotionCuveeResGenerique()
        {
            BeforeCall("GetNotionCuveeResGenerique");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    return InnerInterface.GetNotionCuveeResGenerique();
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
                // Runs once per call, after the string is returned or while the exception leaves,
                // however many attempts were made.
                AfterCall("GetNotionCuveeResGenerique");
            }
        }
    	#endregion
    }

}
