/*
 * Implements IDistillerieService by sending load, save and delete calls to InnerInterface, which
 * comes from ServiceProxyBase. Each method calls BeforeCall, then attempts the inner call in a
 * loop. A failure is retried only while OnExceptionCall returns true for the exception and the
 * retry count. AfterCall is called in a finally, so it runs whether the method returns or throws.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class IDistillerieService_Proxy : ServiceProxyBase<IDistillerieService>, IDistillerieService
    {
        /// <summary>
        /// The endpoint configuration name, the configuration file value, the client context and
        /// the service provider are handed to the base constructor unchanged.
        /// </summary>
        public IDistillerieService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual Data.BusinessResult<Distillerie> ChargerDistillerieParId(Guid distillerieId)
        {
            this.BeforeCall("ChargerDistillerieParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Returning from inside the try leaves the loop and still passes through
                        // the outer finally before control reaches the caller.
                        return InnerInterface.ChargerDistillerieParId(distillerieId);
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
                this.AfterCall("ChargerDistillerieParId");
            }
        }
                    
        public virtual Data.BusinessResult<Distillerie> SauverDistillerie(Distillerie uneDistillerie)
        {
            this.BeforeCall("SauverDistillerie");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The same uneDistillerie object is sent again on each retry.
                        return InnerInterface.SauverDistillerie(uneDistillerie);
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
                this.AfterCall("SauverDistillerie");
            }
        }
                    
        /// <summary>
        /// Unlike the two load and save methods, this returns the non-generic BusinessResult, which
        /// carries no value.
        /// </summary>
        public virtual Data.BusinessResult SupprimerDistillerieParId(Guid distillerieId)
        {
            this.BeforeCall("SupprimerDistillerieParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.SupprimerDistillerieParId(distillerieId);
                    }
                    catch (Exception ex)
                    {
                        // If OnExceptionCall itself throws, that exception replaces ex and still
                        // passes through the finally.
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("SupprimerDistillerieParId");
            }
        }
    }
}
