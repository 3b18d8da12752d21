namespace Lanlavik.GC.GestionCom.Tiers {
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Auto generated class by the SoLib Code Generator
    /// </summary>
    public class ITypeFacturationPortService_Proxy : ServiceProxyBase<ITypeFacturationPortService>, ITypeFacturationPortService {
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ITypeFacturationPortService_Proxy"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the to use in config file in .</param>
        /// <param name="wcfFileConfig">The WCF file config.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public ITypeFacturationPortService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
        : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        #endregion

        /// <summary>
        /// Charge la liste des type de facturation du port.
        /// </summary>
        /// <param name="br">Code retour.</param>
        /// <returns>
        /// Retourne le résultat de la requète
        /// </returns>
        public virtual System.Collections.Generic.List<TypeFacturationPort> ChargerCodesResources(out BusinessResult br) {
            // The hook name is the same as the method name, as in the other proxies.
            this.BeforeCall("ChargerCodesResources");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The inner channel is cast to the generic code-resource interface to
                        // reach ChargerCodesResources. If that cast fails, the exception goes
                        // through OnExceptionCall like any service failure.
                        return ((ICodeResourceServiceBase<TypeFacturationPort>)(this.InnerInterface)).ChargerCodesResources(out br);
                    }
                    catch (Exception ex) {
                        // Exceptions from the cast and from the remote call both go through the
                        // same retry decision.
                        if (this.OnExceptionCall(ex, currentRetry)) {
                            currentRetry++;
                            continue;
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                // Runs once per call, after the last attempt.
                this.AfterCall("ChargerCodesResources");
            }
        }
    }
}
