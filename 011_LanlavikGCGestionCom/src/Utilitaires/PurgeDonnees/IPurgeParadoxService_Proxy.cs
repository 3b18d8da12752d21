/*
 * Request/response proxy for IPurgeParadoxService, built on ServiceProxyBase like the
 * stock-movement proxies. Each of its three operations brackets a call on the inner channel with
 * BeforeCall and AfterCall and retries failures for as long as OnExceptionCall returns true.
 * Unlike the stock-movement request/response proxy, it calls InnerInterface directly, with no cast
 * to another interface.
 */
namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees {
    using Lanlavik.Data;
    using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    public class IPurgeParadoxService_Proxy : ServiceProxyBase<IPurgeParadoxService>, IPurgeParadoxService, IServiceBase {
        
        public IPurgeParadoxService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        public virtual BusinessResult<EtapePurge> RegarderAvancement(string concept, System.Guid treatmentId) {
            this.BeforeCall("RegarderAvancement");
            int attempts = 0;
            try {
                // attempts starts at 0 for the first call and rises by one per retried failure;
                // the loop only ends by returning the result or by rethrowing when OnExceptionCall
                // declines a retry.
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return base.InnerInterface.RegarderAvancement(concept, treatmentId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, attempts)) {
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                // Executes once after the whole retry sequence, whether it ended in a result or an
                // exception.
                this.AfterCall("RegarderAvancement");
            }
        }
        
        public virtual BusinessResult<int> CompterNombreEnregistrement(System.DateTime dtSuppression, System.Guid entrepriseId) {
            this.BeforeCall("CompterNombreEnregistrement");
            int attempts = 0;
            try {
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return base.InnerInterface.CompterNombreEnregistrement(dtSuppression, entrepriseId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, attempts)) {
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("CompterNombreEnregistrement");
            }
        }
        
        /// <summary>
        /// Returns a non-generic BusinessResult; the report, state and record count are re-sent
        /// unchanged on each retry.
        /// </summary>
        public virtual BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, TreatmentState state, int nbEnregistrement) {
            this.BeforeCall("EnregistrerAvancement");
            int attempts = 0;
            try {
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return base.InnerInterface.EnregistrerAvancement(treatmentReport, state, nbEnregistrement);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, attempts)) {
                            continue;
                        }
                        // Rethrows the original exception unchanged, so callers see the service
                        // failure itself rather than a wrapper.
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("EnregistrerAvancement");
            }
        }
    }
}
