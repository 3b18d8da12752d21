/*
 * Forwards the single Prestashop connector operation to the InnerInterface member of
 * ServiceProxyBase, calling BeforeCall once, retrying thrown exceptions while OnExceptionCall
 * returns true with retryCount counting from 0, and calling AfterCall in a finally block whether
 * the call succeeds or throws.
 */
using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class IPrestashopService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IPrestashopService>, IPrestashopService, Lanlavik.ServiceModel.IServiceBase
    {
        public IPrestashopService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {}
        
        /// <summary>
        /// Refreshes the reception status for the given connecteur; both bool flags go to the inner
        /// interface unchanged on every attempt, and its BusinessResult&lt;bool&gt; comes back as
        /// is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ActualiserStatutReceptionsPrestashop(Lanlavik.GC.GestionCom.Import.Connecteurs.Connecteur connecteur, bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande)
        {
            this.BeforeCall("ActualiserStatutReceptionsPrestashop");
            try
            {
                int retryCount = 0;
                while (true)
                {
                    try
                    {
                        return this.InnerInterface.ActualiserStatutReceptionsPrestashop(connecteur, possedeModuleImportClientsUniquement, possedeModuleBonLivraisonOuCommande);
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
                this.AfterCall("ActualiserStatutReceptionsPrestashop");
            }
        }
    }
}
