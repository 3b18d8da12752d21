namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for the manufacturing order print data. All three loaders take the same order
    /// identifier.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IImpressionOrdreFabricationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IImpressionOrdreFabricationService>, IImpressionOrdreFabricationService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IImpressionOrdreFabricationService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IImpressionOrdreFabricationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Chargement des données d'un ordre de fabrication dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="ordreFabricationId">id de l'ordre fabrication concernée</param>
        /// <returns>Retourne une DataTable représentant l'ordre de fabrication</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesOrdreFabrication(System.Guid ordreFabricationId) {
            // Logged before the retry loop, so it appears once per call.
            this.BeforeCall("ChargerDonneesOrdreFabrication");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // Loads the order header data. Articles and components are loaded by
                        // separate calls.
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesOrdreFabrication(ordreFabricationId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Only exceptions are retried. A BusinessResult that carries an error is
                        // returned at once.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        // The rethrow keeps the original exception and its stack trace.
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDonneesOrdreFabrication");
            }
        }
        
        /// <summary>
        /// Chargement des données des articles de l'ordre de fabrication dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="ordreFabricationId">id de l'ordre fabrication concernée</param>
        /// <returns>Retourne une DataTable représentant les articles de l'ordre de fabrication</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesArticle(System.Guid ordreFabricationId) {
            // Same order identifier as ChargerDonneesOrdreFabrication. This call returns the
            // article rows.
            this.BeforeCall("ChargerDonneesArticle");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesArticle(ordreFabricationId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Loads only read data, so a retry repeats the same query.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDonneesArticle");
            }
        }
        
        /// <summary>
        /// Chargement des données des composants de l'ordre de fabrication dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="ordreFabricationId">id de l'ordre fabrication concernée</param>
        /// <returns>Retourne une DataTable représentant les composants de l'ordre de fabrication</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesComposants(System.Guid ordreFabricationId) {
            // Returns the component rows for the order. An empty table is passed back unchanged.
            this.BeforeCall("ChargerDonneesComposants");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesComposants(ordreFabricationId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The count rises by one for each retry the base class grants.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                // Always runs, so each call produces one AfterCall entry.
                this.AfterCall("ChargerDonneesComposants");
            }
        }
    }
}
