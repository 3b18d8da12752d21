namespace Lanlavik.GC.GestionCom.Reglements {
    #region using
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    #endregion //using
    
    /// <summary>
    /// Représente un proxy pour IMvtEspeceService_Proxy
    /// </summary>
    public class IMvtEspeceService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Reglements.IMvtEspeceService>, Lanlavik.GC.GestionCom.Reglements.IMvtEspeceService {
        
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint WCF</param>
        /// <param name="wcfFileConfig">Nom du fichier de configuration WCF ou string vide si dans le web.config ou app.config de l'appli</param>
        /// <param name="context">Contexte du proxy</param>
        /// <param name = "serviceProvider">Fournisseur du service</param>
        public IMvtEspeceService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.ChargerMontantSociete, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="societeId">Paramètre (in) societeId de l'Interface IMvtEspeceService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IMvtEspeceService</param>
        /// <param name="estOuverte">Paramètre (in) estOuverte de l'Interface IMvtEspeceService</param>
        /// <param name="gestionErreurs">Paramètre (out) gestionErreurs de l'Interface IMvtEspeceService</param>
        /// <returns>retour de la méthode IMvtEspeceService.ChargerMontantSociete</returns>
        public virtual decimal ChargerMontantSociete(System.Guid societeId, System.Guid siteId, bool estOuverte, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // The amount comes back as a decimal, and errors are reported through the out
            // parameter gestionErreurs.
            base.BeforeCall("ChargerMontantSociete");
            // The counter starts at zero for each call and is never shared between methods or
            // calls.
            int methodRetriesCounter = 0;
            decimal serviceCallResult;
            try {
                while (true) {
                    try {
                        // gestionErreurs is definitely assigned only when this call returns
                        // normally. Its value is never observed when the method throws.
                        serviceCallResult = base.InnerInterface.ChargerMontantSociete(societeId, siteId, estOuverte, out gestionErreurs);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // If the handler keeps returning true, the call is tried again without
                        // limit. The handler alone bounds the retries.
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
                // AfterCall runs after success and after a final rethrow alike.
                base.AfterCall("ChargerMontantSociete");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.EstCategorieTPVMouvementEspeceUtilisee, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="tpvCategorieMvtEspeceId">Paramètre (in) tpvCategorieMvtEspeceId de l'Interface IMvtEspeceService</param>
        /// <returns>retour de la méthode IMvtEspeceService.EstCategorieTPVMouvementEspeceUtilisee</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> EstCategorieTPVMouvementEspeceUtilisee(System.Guid tpvCategorieMvtEspeceId) {
            // This asks whether a cash movement category is in use. The bool is wrapped in a
            // BusinessResult.
            base.BeforeCall("EstCategorieTPVMouvementEspeceUtilisee");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<bool> serviceCallResult;
            try {
                while (true) {
                    try {
                        // This is a read-only query, so repeating it after a failure only repeats
                        // the check.
                        serviceCallResult = base.InnerInterface.EstCategorieTPVMouvementEspeceUtilisee(tpvCategorieMvtEspeceId);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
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
                base.AfterCall("EstCategorieTPVMouvementEspeceUtilisee");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.Exister, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="id">Paramètre (in) id de l'Interface IMvtEspeceService</param>
        /// <param name="gestionErreurs">Paramètre (out) gestionErreurs de l'Interface IMvtEspeceService</param>
        /// <returns>retour de la méthode IMvtEspeceService.Exister</returns>
        public virtual bool Exister(System.Guid id, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // The bool result and the out gestionErreurs both come from the same successful
            // attempt.
            base.BeforeCall("Exister");
            int methodRetriesCounter = 0;
            bool serviceCallResult;
            try {
                while (true) {
                    try {
                        // A failed attempt does not leave a usable gestionErreurs behind. Only the
                        // successful attempt's value reaches the caller.
                        serviceCallResult = base.InnerInterface.Exister(id, out gestionErreurs);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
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
                base.AfterCall("Exister");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.Sauver, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="mvtEspece">Paramètre (in) mvtEspece de l'Interface IMvtEspeceService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IMvtEspeceService</param>
        /// <param name="gestionErreurs">Paramètre (out) gestionErreurs de l'Interface IMvtEspeceService</param>
        public virtual void Sauver(Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece mvtEspece, System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // This is a void operation, so a successful attempt leaves the loop with a plain
            // return.
            base.BeforeCall("Sauver");
            int methodRetriesCounter = 0;
            try {
                while (true) {
                    try {
                        // If the service saved mvtEspece but the reply was lost, an accepted retry
                        // saves it again.
                        base.InnerInterface.Sauver(mvtEspece, siteId, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception exc) {
                        // This is the only place the retry count moves forward. Each refusal ends
                        // the loop by rethrowing.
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
                // AfterCall still runs if Sauver throws after its retries are refused.
                base.AfterCall("Sauver");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.SauverListe, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="listeMvtEspece">Paramètre (in) listeMvtEspece de l'Interface IMvtEspeceService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IMvtEspeceService</param>
        /// <param name="gestionErreurs">Paramètre (out) gestionErreurs de l'Interface IMvtEspeceService</param>
        public virtual void SauverListe(System.Collections.Generic.List<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece> listeMvtEspece, System.Guid siteId, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // The whole list is saved in one remote call.
            base.BeforeCall("SauverListe");
            int methodRetriesCounter = 0;
            try {
                while (true) {
                    try {
                        // A retry sends the complete listeMvtEspece again, including entries the
                        // server may already have stored.
                        base.InnerInterface.SauverListe(listeMvtEspece, siteId, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception exc) {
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
                base.AfterCall("SauverListe");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.ExisteMvtEspeceNonComptabilise, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="dtDebutExercice">Paramètre (in) dtDebutExercice de l'Interface IMvtEspeceService</param>
        /// <param name="dtFinExercice">Paramètre (in) dtFinExercice de l'Interface IMvtEspeceService</param>
        /// <param name="entrepriseFacturanteId">Paramètre (in) entrepriseFacturanteId de l'Interface IMvtEspeceService</param>
        /// <returns>retour de la méthode IMvtEspeceService.ExisteMvtEspeceNonComptabilise</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteMvtEspeceNonComptabilise(System.DateTime dtDebutExercice, System.DateTime dtFinExercice, System.Guid entrepriseFacturanteId) {
            // The period bounds and the invoicing company are passed as given. The proxy does not
            // check that the start date comes before the end date.
            base.BeforeCall("ExisteMvtEspeceNonComptabilise");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<bool> serviceCallResult;
            try {
                while (true) {
                    try {
                        // The DateTime values are sent as they are, including their Kind, on every
                        // attempt.
                        serviceCallResult = base.InnerInterface.ExisteMvtEspeceNonComptabilise(dtDebutExercice, dtFinExercice, entrepriseFacturanteId);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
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
                base.AfterCall("ExisteMvtEspeceNonComptabilise");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IMvtEspeceService.ExisteMvtCaisseNonComptabilise, à partir de IMvtEspeceService_Proxy
        /// </summary>
        /// <param name="dtDebut">Paramètre (in) dtDebut de l'Interface IMvtEspeceService</param>
        /// <param name="dtFin">Paramètre (in) dtFin de l'Interface IMvtEspeceService</param>
        /// <param name="entrepriseFacturanteId">Paramètre (in) entrepriseFacturanteId de l'Interface IMvtEspeceService</param>
        /// <returns>retour de la méthode IMvtEspeceService.ExisteMvtCaisseNonComptabilise</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteMvtCaisseNonComptabilise(System.DateTime dtDebut, System.DateTime dtFin, System.Guid entrepriseFacturanteId) {
            // This has the same shape as ExisteMvtEspeceNonComptabilise but calls a different
            // service operation.
            base.BeforeCall("ExisteMvtCaisseNonComptabilise");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<bool> serviceCallResult;
            try {
                while (true) {
                    try {
                        // This is read-only, so a retry only repeats the check over the same
                        // period.
                        serviceCallResult = base.InnerInterface.ExisteMvtCaisseNonComptabilise(dtDebut, dtFin, entrepriseFacturanteId);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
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
                base.AfterCall("ExisteMvtCaisseNonComptabilise");
            }
        }
    }
}
