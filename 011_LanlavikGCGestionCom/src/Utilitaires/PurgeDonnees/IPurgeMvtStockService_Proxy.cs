/*
 * Client-side proxies that forward stock-movement purge calls to a remote service through
 * ServiceProxyBase. One proxy handles the counting, progress and history-purge calls that return
 * BusinessResult values, and the other handles the one-way deletion call. Every method follows the
 * same sequence: BeforeCall with the operation name, a retry loop around the inner channel call,
 * and AfterCall in a finally block. Whether a failed call is retried is decided solely by
 * OnExceptionCall, which receives the exception and the zero-based attempt count.
 */
namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees {
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Request/response proxy whose three methods invoke the inner channel through its
    /// IPurgeConcept view rather than directly as IPurgeMvtStockService.
    /// </summary>
    public class IPurgeMvtStockService_Proxy : ServiceProxyBase<IPurgeMvtStockService>, IPurgeMvtStockService, IServiceBase, IPurgeConcept {
        
        public IPurgeMvtStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        public virtual BusinessResult<int> CompterNombreEnregistrement(System.DateTime dtSuppression, System.Guid entrepriseId) {
            this.BeforeCall("CompterNombreEnregistrement");
            int attempts = 0;
            try {
                // The loop exits only by returning the service result or by rethrowing, and
                // attempts counts the failures so far. For example, if the first call fails and
                // OnExceptionCall(ex, 0) returns true, the call is repeated with attempts = 1; if
                // OnExceptionCall(ex, 1) then returns false, the exception propagates.
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return ((IPurgeConcept)(base.InnerInterface)).CompterNombreEnregistrement(dtSuppression, entrepriseId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, attempts)) {
                            continue;
                        }
                        // A bare throw rethrows the original exception with its stack trace
                        // intact.
                        throw;
                    }
                }
            }
            finally {
                // Runs once per proxy call, after the final success or failure, not once per
                // attempt; it uses the same literal that was passed to BeforeCall.
                this.AfterCall("CompterNombreEnregistrement");
            }
        }
        
        public virtual BusinessResult<EtapePurge> RegarderAvancement(string concept, System.Guid treatmentId) {
            this.BeforeCall("RegarderAvancement");
            int attempts = 0;
            try {
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return ((IPurgeConcept)(base.InnerInterface)).RegarderAvancement(concept, treatmentId);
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
                this.AfterCall("RegarderAvancement");
            }
        }
        
        /// <summary>
        /// Same retry pattern as the other methods; all four arguments are passed unchanged on
        /// every attempt, so a retried call re-sends the same treatment report object.
        /// </summary>
        public virtual BusinessResult<int> PurgerHistorique(System.DateTime dtSuppression, System.Guid entrepriseId, ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport) {
            this.BeforeCall("PurgerHistorique");
            int attempts = 0;
            try {
                for (; true; attempts = (attempts + 1)) {
                    try {
                        return ((IPurgeConcept)(base.InnerInterface)).PurgerHistorique(dtSuppression, entrepriseId, exoComptaSociete, treatmentReport);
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
                this.AfterCall("PurgerHistorique");
            }
        }
    }
    
    /// <summary>
    /// One-way counterpart: its only operation returns nothing, so success is signalled by
    /// returning without an exception.
    /// </summary>
    public class IPurgeMvtStockServiceOneWay_Proxy : ServiceProxyBase<IPurgeMvtStockServiceOneWay>, IPurgeMvtStockServiceOneWay, IServiceBase, IPurgeConceptOneWay {
        
        public IPurgeMvtStockServiceOneWay_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// A retry after a failure re-invokes Supprimer with the same arguments. Here attempts is
        /// declared inside the try, which behaves the same as in the other methods.
        /// </summary>
        public virtual void Supprimer(TreatmentReport treatmentReport, System.DateTime dtSuppression, System.Guid entrepriseId, ExoComptaMat exoComptaSociete) {
            this.BeforeCall("Supprimer");
            try {
                int attempts = 0;
                for (; true; attempts = (attempts + 1)) {
                    try {
                        ((IPurgeConceptOneWay)(base.InnerInterface)).Supprimer(treatmentReport, dtSuppression, entrepriseId, exoComptaSociete);
                        // Leaves the otherwise endless loop once the call completes; without it
                        // the deletion would be sent again.
                        return;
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
                this.AfterCall("Supprimer");
            }
        }
    }
}
