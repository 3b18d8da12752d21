namespace Lanlavik.GC.GestionCom.TPV {
    #region using
    using System;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    #endregion //using
    
    /// <summary>
    /// Représente un proxy pour IParamCaisseMonnaieService_Proxy
    /// </summary>
    public class IParamCaisseMonnaieService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.TPV.IParamCaisseMonnaieService>, Lanlavik.GC.GestionCom.TPV.IParamCaisseMonnaieService {
        
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe IParamCaisseMonnaieService_Proxy
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint WCF</param>
        /// <param name="wcfFileConfig">Nom du fichier de configuration WCF ou string vide si dans le web.config ou app.config de l'appli</param>
        /// <param name="context">Contexte du proxy</param>
        /// <param name = "serviceProvider">Fournisseur du service</param>
        public IParamCaisseMonnaieService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamCaisseMonnaieService.ChargerTPVParamCaisseMonnaie, à partir de IParamCaisseMonnaieService_Proxy
        /// </summary>
        /// <param name="devise">Paramètre (in) devise de l'Interface IParamCaisseMonnaieService</param>
        /// <param name="br">Paramètre (out) br de l'Interface IParamCaisseMonnaieService</param>
        /// <returns>retour de la méthode IParamCaisseMonnaieService.ChargerTPVParamCaisseMonnaie</returns>
        public virtual Lanlavik.GC.GestionCom.TPV.TPVParamCaisseMonnaie ChargerTPVParamCaisseMonnaie(string devise, out Lanlavik.Data.BusinessResult br) {
            // BeforeCall runs before the try block, so if it throws, AfterCall is not run and no
            // service call is made.
            base.BeforeCall("ChargerTPVParamCaisseMonnaie");
            // This counts failed attempts. OnExceptionCall receives 0 for the first failure, 1 for
            // the second, and so on, which lets the handler cap retries.
            int methodRetriesCounter = 0;
            Lanlavik.GC.GestionCom.TPV.TPVParamCaisseMonnaie serviceCallResult;
            try {
                while (true) {
                    try {
                        // The out parameter br is assigned only by a call that succeeds. If the
                        // final attempt throws, the caller never sees br.
                        serviceCallResult = base.InnerInterface.ChargerTPVParamCaisseMonnaie(devise, out br);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // When OnExceptionCall returns true, the loop repeats the whole remote
                        // call. The loop ends only on success or on a rethrow.
                        if (base.OnExceptionCall(exc, methodRetriesCounter)) {
                            methodRetriesCounter = (methodRetriesCounter + 1);
                        }
                        else {
                            // A bare throw rethrows the original exception and keeps its stack
                            // trace.
                            throw;
                        }
                    }
                }
            }
            finally {
                // This runs exactly once per proxy call, however many retries happened, and
                // whether the call returned or threw.
                base.AfterCall("ChargerTPVParamCaisseMonnaie");
            }
        }
    }
}
