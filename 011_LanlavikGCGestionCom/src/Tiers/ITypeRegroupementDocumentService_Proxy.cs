/*
 * Implements ITypeRegroupementDocumentService with its single operation, passing it to
 * InnerInterface between BeforeCall and AfterCall. Failures are retried while OnExceptionCall
 * returns true for the exception and the retry count.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;


    public class ITypeRegroupementDocumentService_Proxy : ServiceProxyBase<ITypeRegroupementDocumentService>, ITypeRegroupementDocumentService
    {
        public ITypeRegroupementDocumentService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual List<TypeRegroupementDocument> ChargerCodesResources(out Data.BusinessResult br)
        {
            this.BeforeCall("ChargerCodesResources");
            int retryIndex = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The list comes back as the return value and the status comes back
                        // through br, both from the same successful attempt.
                        return InnerInterface.ChargerCodesResources(out br);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, retryIndex)) { retryIndex++; continue; }
                        // When no retry is granted, the exception propagates and br is not
                        // assigned for the caller.
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerCodesResources");
            }
        }
    }
}
