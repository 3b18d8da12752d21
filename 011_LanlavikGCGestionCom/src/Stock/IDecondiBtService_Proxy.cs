/*
 * Forwards each IDecondiBtService operation to InnerInterface between BeforeCall and AfterCall. A
 * failing call is retried while OnExceptionCall returns true for the thrown exception and the
 * number of failed attempts. Three of the four operations are void and return data only through
 * out parameters, such as nrPiece from Ajouter and mvtComptaMatId from Modifier. All of these are
 * assigned by the inner call. The names Ajouter, Modifier and ChargerParId are the same strings
 * IChaptalisationService_Proxy passes to its hooks, so they do not identify the service by
 * themselves.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Implements the interface only by forwarding. Each member is virtual for per-operation
    /// overriding.
    /// </summary>
    public class IDecondiBtService_Proxy : ServiceProxyBase<IDecondiBtService>, IDecondiBtService
    {
    
    	/// <summary>
    	/// Passes its four arguments unchanged to the ServiceProxyBase constructor.
    	/// </summary>
    	public IDecondiBtService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig , context, serviceProvider)
    	{
    	}
    
    	#region Implement IDecondiBtService

        
        public virtual void Ajouter(Lanlavik.GC.GestionCom.Stock.DecondiBt decondiBt, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("Ajouter");
            try
            {
                // Failed-attempt counter read by OnExceptionCall. The first failure is reported as
                // 0.
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Every out value that reaches the caller comes from this call. After a
					    // retried failure, the next attempt sets them again.
					    InnerInterface.Ajouter(decondiBt, exoComptaSocieNegociant, out nrPiece, out gestionErreurs);
                        // Leaves the while (true) loop after success. Without it, the same
                        // decondiBt would be added again on every pass.
                        return;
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
                AfterCall("Ajouter");
            }
        }

        
        public virtual void Modifier(Lanlavik.GC.GestionCom.Stock.DecondiBt decondiBt, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out System.Guid mvtComptaMatId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("Modifier");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // mvtComptaMatId and gestionErreurs are both out parameters. The method
					    // compiles because every path out of the loop is either this completed
					    // call or a rethrow.
					    InnerInterface.Modifier(decondiBt, exoComptaSocieNegociant, out mvtComptaMatId, out gestionErreurs);
                        return;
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

        
        public virtual Lanlavik.GC.GestionCom.Stock.DecondiBt ChargerParId(System.Guid decondiBtId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            BeforeCall("ChargerParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // This ChargerParId hands back an out BusinessResult. The same-named
					    // method in IChaptalisationService_Proxy wraps its result in
					    // BusinessResult<T> instead.
					    return InnerInterface.ChargerParId(decondiBtId, out gestionErreurs);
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

        
        public virtual void SupprimerParId(System.Guid decondiBtId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("SupprimerParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    InnerInterface.SupprimerParId(decondiBtId, out gestionErreur);
                        return;
                    }
                    catch (Exception ex)
                    {
                        // True from OnExceptionCall repeats the deletion for the same decondiBtId.
                        // False rethrows the original exception unchanged.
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
                // Runs once per SupprimerParId call, pairing with the BeforeCall above, whether
                // the deletion succeeded or threw.
                AfterCall("SupprimerParId");
            }
        }
    	#endregion
    }

}
