namespace Lanlavik.GC.GestionCom.Produits {
    #region using
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    #endregion //using
    
    /// <summary>
    /// Représente un proxy pour ICodeBarreInfoMultService_Proxy
    /// </summary>
    public class ICodeBarreInfoMultService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Produits.ICodeBarreInfoMultService>, Lanlavik.GC.GestionCom.Produits.ICodeBarreInfoMultService {
        
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe ICodeBarreInfoMultService_Proxy
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint WCF</param>
        /// <param name="wcfFileConfig">Nom du fichier de configuration WCF ou string vide si dans le web.config ou app.config de l'appli</param>
        /// <param name="context">Contexte du proxy</param>
        /// <param name = "serviceProvider">Fournisseur du service</param>
        public ICodeBarreInfoMultService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode ICodeBarreInfoMultService.ExisteCodeBarreInfoMultDescriptionParPaysId, à partir de ICodeBarreInfoMultService_Proxy
        /// </summary>
        /// <param name="paysId">Paramètre (in) paysId de l'Interface ICodeBarreInfoMultService</param>
        /// <param name="br">Paramètre (out) br de l'Interface ICodeBarreInfoMultService</param>
        /// <returns>retour de la méthode ICodeBarreInfoMultService.ExisteCodeBarreInfoMultDescriptionParPaysId</returns>
        public virtual bool ExisteCodeBarreInfoMultDescriptionParPaysId(string paysId, out Lanlavik.Data.BusinessResult br) {
            // paysId is a string, and a null or empty value is passed to the service without any
            // check here.
            base.BeforeCall("ExisteCodeBarreInfoMultDescriptionParPaysId");
            int methodRetriesCounter = 0;
            bool serviceCallResult;
            try {
                while (true) {
                    try {
                        // br is set only by a successful attempt. On a final failure the caller
                        // receives an exception instead.
                        serviceCallResult = base.InnerInterface.ExisteCodeBarreInfoMultDescriptionParPaysId(paysId, out br);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // The retry counter counts failures, so it is still 0 when the first
                        // attempt fails.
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
                // This runs once per call, after success or after the rethrow.
                base.AfterCall("ExisteCodeBarreInfoMultDescriptionParPaysId");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode ICodeBarreInfoMultService.ChargeListeCodeBarreInfoMultDescriptionRefParPaysID, à partir de ICodeBarreInfoMultService_Proxy
        /// </summary>
        /// <param name="paysId">Paramètre (in) paysId de l'Interface ICodeBarreInfoMultService</param>
        /// <param name="br">Paramètre (out) br de l'Interface ICodeBarreInfoMultService</param>
        /// <returns>retour de la méthode ICodeBarreInfoMultService.ChargeListeCodeBarreInfoMultDescriptionRefParPaysID</returns>
        public virtual System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.CodeBarreInfoMultDescription> ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(string paysId, out Lanlavik.Data.BusinessResult br) {
            // The method name uses Charge and ends in ParPaysID, and the hooks must use exactly
            // the same name.
            base.BeforeCall("ChargeListeCodeBarreInfoMultDescriptionRefParPaysID");
            int methodRetriesCounter = 0;
            System.Collections.Generic.List<Lanlavik.GC.GestionCom.Produits.CodeBarreInfoMultDescription> serviceCallResult;
            try {
                while (true) {
                    try {
                        // The list and br come from the same successful attempt and are returned
                        // without a copy.
                        serviceCallResult = base.InnerInterface.ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(paysId, out br);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // If the handler always accepts, this loop never ends on repeated
                        // failures. The handler must bound the retries.
                        if (base.OnExceptionCall(exc, methodRetriesCounter)) {
                            methodRetriesCounter = (methodRetriesCounter + 1);
                        }
                        else {
                            // A bare throw keeps the service exception's original stack trace for
                            // the caller.
                            throw;
                        }
                    }
                }
            }
            finally {
                base.AfterCall("ChargeListeCodeBarreInfoMultDescriptionRefParPaysID");
            }
        }
    }
}
