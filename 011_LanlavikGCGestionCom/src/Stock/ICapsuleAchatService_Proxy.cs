/*
 * Forwards every ICapsuleAchatService operation to InnerInterface using the call protocol
 * inherited from ServiceProxyBase. It first calls BeforeCall with the operation name. It then
 * loops: it calls the inner method and, on any exception, asks OnExceptionCall whether to try
 * again. A finally block calls AfterCall with the same name. All four operations get these retries
 * without the caller writing retry code. Only OnExceptionCall decides how many attempts are made.
 */
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Implements the interface by delegation only. Each method is virtual, so a subclass can
    /// replace the forwarding for one operation and keep the others.
    /// </summary>
    public class ICapsuleAchatService_Proxy : ServiceProxyBase<ICapsuleAchatService>, ICapsuleAchatService
    {
    
    	/// <summary>
    	/// Passes all four arguments unchanged to the ServiceProxyBase constructor. The proxy
    	/// declares no fields of its own.
    	/// </summary>
    	public ICapsuleAchatService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig , context, serviceProvider)
    	{
    	}
    
    	#region Implement ICapsuleAchatService

        
        public virtual void SauverCapsuleAchat(Lanlavik.GC.GestionCom.Stock.CapsuleAchat capsuleAchatASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaMatNegociant, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            // Called once per public call, before the first attempt, and not again on each retry.
            // The matching AfterCall runs in the finally block.
            BeforeCall("SauverCapsuleAchat");
            try
            {
                // Counts the failed attempts so far and is passed to OnExceptionCall. It is 0
                // after the first failure, 1 after the second, and so on.
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Each retry sends the same capsuleAchatASauver and exoComptaMatNegociant
					    // again. On the success path, gestionErreur is assigned by this call.
					    InnerInterface.SauverCapsuleAchat(capsuleAchatASauver, exoComptaMatNegociant, out gestionErreur);
                        // The method is void, so this return is the only way out of the while
                        // (true) loop on success. Without it, a successful save would run again on
                        // every pass.
                        return;
                    }
                    catch (Exception ex)
                    {
                        // True means retry: the counter grows and the loop calls the service
                        // again. False rethrows with throw;, so the caller sees the original
                        // exception and stack trace. Example: fail, fail, succeed gives
                        // OnExceptionCall calls with 0 then 1, and three service calls in total.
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
                // Runs exactly once, whether the call succeeded or an exception was rethrown after
                // any number of retries.
                AfterCall("SauverCapsuleAchat");
            }
        }

        
        public virtual void SupprimerCapsuleAchatParId(System.Guid Id, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("SupprimerCapsuleAchatParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    InnerInterface.SupprimerCapsuleAchatParId(Id, out gestionErreur);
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
                AfterCall("SupprimerCapsuleAchatParId");
            }
        }

        
        public virtual Lanlavik.GC.GestionCom.Stock.CapsuleAchat ChargerCapsuleAchatParId(System.Guid Id, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("ChargerCapsuleAchatParId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // Returning from inside the loop still passes through the finally, so
					    // AfterCall runs after the loaded CapsuleAchat is produced.
					    return InnerInterface.ChargerCapsuleAchatParId(Id, out gestionErreur);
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
                AfterCall("ChargerCapsuleAchatParId");
            }
        }

        
        public virtual System.Nullable<System.Guid> DerniereCapsuleAchatFournisseurId(out Lanlavik.Data.BusinessResult gestionErreur)
        {
            BeforeCall("DerniereCapsuleAchatFournisseurId");
            try
            {
                Int32 tentative = 0;
                while (true)
                {
                    try
                    {
					    // The Nullable<Guid> result is returned exactly as InnerInterface gives
					    // it. The proxy inspects neither it nor gestionErreur.
					    return InnerInterface.DerniereCapsuleAchatFournisseurId(out gestionErreur);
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
                AfterCall("DerniereCapsuleAchatFournisseurId");
            }
        }
    	#endregion
    }

}
