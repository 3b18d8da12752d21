/*
 * Implements ITypeMessInstService by forwarding to InnerInterface from ServiceProxyBase, where
 * results travel partly through out BusinessResult parameters. Each operation reports its name to
 * BeforeCall and AfterCall around a loop. That loop keeps calling the inner interface while
 * OnExceptionCall, given the exception and retry count, returns true. The two load methods return
 * the inner call's value directly, and the save method ends its loop with an explicit return once
 * the inner call completes.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class ITypeMessInstService_Proxy : ServiceProxyBase<ITypeMessInstService>, ITypeMessInstService
    {
        public ITypeMessInstService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// br is an out parameter filled by the inner call; the method returns only on the path
        /// where that call completed, which is where C# treats br as assigned.
        /// </summary>
        public virtual List<TypeMessInst> ChargerCodesLibelles(out Data.BusinessResult br)
        {
            this.BeforeCall("ChargerCodesLibelles");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // If an attempt throws and is retried, br receives a fresh value from the
                        // next attempt.
                        return InnerInterface.ChargerCodesLibelles(out br);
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
                this.AfterCall("ChargerCodesLibelles");
            }
        }
                    
        /// <summary>
        /// The id and the out br are both forwarded; the returned TypeMessInst is whatever the
        /// inner call returned.
        /// </summary>
        public virtual TypeMessInst ChargerCodeLibelleParId(Guid codeLibelleId, out Data.BusinessResult br)
        {
            this.BeforeCall("ChargerCodeLibelleParId");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerCodeLibelleParId(codeLibelleId, out br);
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
                this.AfterCall("ChargerCodeLibelleParId");
            }
        }
                    
        /// <summary>
        /// The three lists are passed as the same references on every attempt.
        /// </summary>
        public virtual void SauverCodesLibelles(IList<TypeMessInst> codesLibellesAjoutes, IList<TypeMessInst> codesLibellesModifies, IList<TypeMessInst> codesLibellesSupprimes, out Data.BusinessResult br)
        {
            this.BeforeCall("SauverCodesLibelles");
            try
            {
                // Declared inside the try here, unlike the other methods; this changes nothing,
                // because the counter is only used in the loop.
                int retryIndex = 0;
                while (true)
                {
                    try
                    {
                        InnerInterface.SauverCodesLibelles(codesLibellesAjoutes, codesLibellesModifies, codesLibellesSupprimes, out br);
                        // Without this return, the while(true) loop would call SauverCodesLibelles
                        // again after a success.
                        return;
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
                this.AfterCall("SauverCodesLibelles");
            }
        }
    }
}
