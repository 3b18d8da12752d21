/*
 * Forwards the streaming Prestashop operation that saves a product image to the InnerInterface
 * member of ServiceProxyBase, inside the same wrapper of BeforeCall, retries while OnExceptionCall
 * allows them, and AfterCall in a finally block.
 */
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class IPrestashopStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IPrestashopStreamingService>, IPrestashopStreamingService, Lanlavik.ServiceModel.IServiceBase
    {
        public IPrestashopStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {}
        
        /// <summary>
        /// Unlike the other proxy methods, this returns a PrestashopStreamResponse rather than a
        /// BusinessResult; the same parametres object is handed to each attempt.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Import.Connecteurs.PrestashopStreamResponse SauverImageProduitPrestashop(Lanlavik.GC.GestionCom.Import.Connecteurs.PrestashopStreamParameters parametres)
        {
            this.BeforeCall("SauverImageProduitPrestashop");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.SauverImageProduitPrestashop(parametres);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, retryCount))
                        {
                            retryCount++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                // AfterCall runs after the last attempt, including when the exception is rethrown.
                this.AfterCall("SauverImageProduitPrestashop");
            }
        }
    }
}
