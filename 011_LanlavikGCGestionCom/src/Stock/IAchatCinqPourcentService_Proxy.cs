/*
 * Implements the IAchatCinqPourcentService contract by forwarding each of its three operations to
 * InnerInterface, which ServiceProxyBase provides. Every operation runs the same sequence:
 * BeforeCall with the operation name, then a loop that calls the inner interface and returns its
 * result. If the call throws, the catch asks OnExceptionCall whether to try again, passing the
 * current attempt counter. A finally then runs AfterCall with the same name. The counter is local
 * to each call, so retries of one operation never affect another.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class IAchatCinqPourcentService_Proxy : ServiceProxyBase<IAchatCinqPourcentService>, IAchatCinqPourcentService
    {
        /// <summary>
        /// All four values go straight to ServiceProxyBase; this class adds no fields or state of
        /// its own.
        /// </summary>
        public IAchatCinqPourcentService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual Data.BusinessResult<AchatCinqPourcent> ChargerParId(Guid id)
        {
            this.BeforeCall("ChargerParId");
            // retryIndex counts the failures that OnExceptionCall accepted for retry: 0 on the
            // first attempt, 1 after one retry, and so on.
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerParId(id);
                    }
                    catch (Exception ex)
                    {
                        // Example: if OnExceptionCall returns true for indexes 0 and 1 and false
                        // for 2, the inner call runs three times and the third exception escapes
                        // to the caller.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        // A bare throw rethrows the same exception object with its original stack
                        // trace.
                        throw;
                    }
                }
            }
            finally
            {
                // Runs once per public call, after the successful return or after the final
                // rethrow, not once per attempt.
                this.AfterCall("ChargerParId");
            }
        }
                    
        public virtual Data.BusinessResult SupprimerParId(Guid id)
        {
            // BeforeCall sits outside the try, so if it throws, AfterCall is not run for this
            // call.
            this.BeforeCall("SupprimerParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SupprimerParId(id);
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
                this.AfterCall("SupprimerParId");
            }
        }
                    
        public virtual Data.BusinessResult<AchatCinqPourcent> Sauver(AchatCinqPourcent achatCinqPourcent)
        {
            this.BeforeCall("Sauver");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The same achatCinqPourcent reference is handed to the inner call on
                        // every attempt.
                        return InnerInterface.Sauver(achatCinqPourcent);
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
                this.AfterCall("Sauver");
            }
        }
    }
}
