/*
 * Forwards the three IDegustFamService operations to InnerInterface, each between BeforeCall and
 * AfterCall hooks named after the method. A failed inner call is retried while OnExceptionCall
 * returns true for the exception and the count of earlier failures. gestionErreur is an out
 * BusinessResult on all three operations. SauverDegustFam also yields NrPiece, and
 * ChargerDegustFamParId returns the DegustFam.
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
    public class IDegustFamService_Proxy : ServiceProxyBase<IDegustFamService>, IDegustFamService
    {
    
    	public IDegustFamService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig , context, serviceProvider)
    	{
    	}
    
    	#region Implement IDegustFamService

        
        /// <summary>
        /// NrPiece and gestionErreur are set by the inner call. The proxy adds nothing to them.
        /// </summary>
        public virtual void SauverDegustFam(Lanlavik.GC.GestionCom.Stock.DegustFam degustFamASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out int NrPiece, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("SauverDegustFam");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    InnerInterface.SauverDegustFam(degustFamASauver, exoComptaSocieNegociant, out NrPiece, out gestionErreur);
                        // Ends the loop once the save has completed. Without it, SauverDegustFam
                        // would be sent again.
                        return;
                    }
                    catch (Exception ex)
                    {
                        // Retry decision: true increments tentative and resends degustFamASauver
                        // and exoComptaSocieNegociant unchanged. False rethrows with the original
                        // stack trace.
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
                AfterCall("SauverDegustFam");
            }
        }

        
        public virtual void SupprimerDegustFamParId(System.Guid Id, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("SupprimerDegustFamParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Uses the same retry loop as the save, and each attempt passes the same
					    // Id.
					    InnerInterface.SupprimerDegustFamParId(Id, out gestionErreur);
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
                AfterCall("SupprimerDegustFamParId");
            }
        }

        
        public virtual Lanlavik.GC.GestionCom.Stock.DegustFam ChargerDegustFamParId(System.Guid Id, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("ChargerDegustFamParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Returning from inside the loop still runs the finally, so AfterCall
					    // follows the returned DegustFam.
					    return InnerInterface.ChargerDegustFamParId(Id, out gestionErreur);
                    }
                    catch (Exception ex)
                    {
                        // Example: one failure that OnExceptionCall accepts with tentative 0, then
                        // a success, makes two inner calls but only one BeforeCall and one
                        // AfterCall.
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
                AfterCall("ChargerDegustFamParId");
            }
        }
    	#endregion
    }

}
