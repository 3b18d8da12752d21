/*
 * Implements ICoupageService by passing its save, load and delete operations to InnerInterface
 * from ServiceProxyBase. Each call is bracketed by BeforeCall and AfterCall using the operation
 * name. Any exception raised inside is offered to OnExceptionCall together with the count of
 * retries made so far. The proxy repeats the call while that method returns true and rethrows once
 * it returns false, so the retry policy lives entirely in the base class.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class ICoupageService_Proxy : ServiceProxyBase<ICoupageService>, ICoupageService
    {
        public ICoupageService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Both arguments, including the ExoComptaMat value, are forwarded unchanged and in the
        /// same order.
        /// </summary>
        public virtual Data.BusinessResult<Coupage> Sauver(Coupage coupage, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            this.BeforeCall("Sauver");
            int retryIndex = 0;
            try
            {
                // The loop has no bound of its own; it ends only by a return or a rethrow, so the
                // number of attempts depends solely on OnExceptionCall.
                while (true)
                {
                    try
                    {
                        return InnerInterface.Sauver(coupage, exoComptaSocieNegociant);
                    }
                    catch (Exception ex)
                    {
                        // continue jumps back to the inner call without leaving the outer try, so
                        // AfterCall is not run between attempts.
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
                    
        public virtual Data.BusinessResult<Coupage> ChargerCoupageParId(Guid coupageId)
        {
            this.BeforeCall("ChargerCoupageParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerCoupageParId(coupageId);
                    }
                    catch (Exception ex)
                    {
                        // The index passed here is the number of retries already made, not the
                        // number of attempts; the first failure reports 0.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerCoupageParId");
            }
        }
                    
        public virtual Data.BusinessResult SupprimerCoupageParId(Guid coupageId)
        {
            this.BeforeCall("SupprimerCoupageParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SupprimerCoupageParId(coupageId);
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
                // The name given to AfterCall matches the one given to BeforeCall, so the two
                // calls can be paired by name.
                this.AfterCall("SupprimerCoupageParId");
            }
        }
    }
}
