namespace Lanlavik.GC.GestionCom.Reglements {
    #region using
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    #endregion //using
    
    /// <summary>
    /// Représente un proxy pour IRemboursementService_Proxy
    /// </summary>
    public class IRemboursementService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Reglements.IRemboursementService>, Lanlavik.GC.GestionCom.Reglements.IRemboursementService {
        
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe IRemboursementService_Proxy
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint WCF</param>
        /// <param name="wcfFileConfig">Nom du fichier de configuration WCF ou string vide si dans le web.config ou app.config de l'appli</param>
        /// <param name="context">Contexte du proxy</param>
        /// <param name = "serviceProvider">Fournisseur du service</param>
        public IRemboursementService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IRemboursementService.AjouterListe, à partir de IRemboursementService_Proxy
        /// </summary>
        /// <param name="remboursements">Paramètre (in) remboursements de l'Interface IRemboursementService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IRemboursementService</param>
        /// <returns>retour de la méthode IRemboursementService.AjouterListe</returns>
        public virtual Lanlavik.Data.BusinessResult AjouterListe(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Reglements.Remboursement> remboursements, System.Guid siteId) {
            // This adds several refunds for one site in a single call.
            base.BeforeCall("AjouterListe");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // If an accepted retry follows a failure that happened after the server
                        // stored the refunds, the same list is added again.
                        serviceCallResult = base.InnerInterface.AjouterListe(remboursements, siteId);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // The handler sees how many attempts have already failed and decides
                        // whether to retry.
                        if (base.OnExceptionCall(exc, methodRetriesCounter)) {
                            methodRetriesCounter = (methodRetriesCounter + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                // AfterCall is paired with BeforeCall exactly once per call, whatever the number
                // of attempts.
                base.AfterCall("AjouterListe");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IRemboursementService.ExisteRemboursementNonComptabilise, à partir de IRemboursementService_Proxy
        /// </summary>
        /// <param name="dtDebutExercice">Paramètre (in) dtDebutExercice de l'Interface IRemboursementService</param>
        /// <param name="dtFinExercice">Paramètre (in) dtFinExercice de l'Interface IRemboursementService</param>
        /// <param name="entrepriseFacturanteId">Paramètre (in) entrepriseFacturanteId de l'Interface IRemboursementService</param>
        /// <returns>retour de la méthode IRemboursementService.ExisteRemboursementNonComptabilise</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteRemboursementNonComptabilise(System.DateTime dtDebutExercice, System.DateTime dtFinExercice, System.Guid entrepriseFacturanteId) {
            // This checks whether any refunds are not yet accounted for in the given period and
            // invoicing company.
            base.BeforeCall("ExisteRemboursementNonComptabilise");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<bool> serviceCallResult;
            try {
                while (true) {
                    try {
                        // This is read-only, so repeating it after a failure only repeats the
                        // query.
                        serviceCallResult = base.InnerInterface.ExisteRemboursementNonComptabilise(dtDebutExercice, dtFinExercice, entrepriseFacturanteId);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // Once the handler refuses, the original exception reaches the caller
                        // unchanged.
                        if (base.OnExceptionCall(exc, methodRetriesCounter)) {
                            methodRetriesCounter = (methodRetriesCounter + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                base.AfterCall("ExisteRemboursementNonComptabilise");
            }
        }
    }
}
