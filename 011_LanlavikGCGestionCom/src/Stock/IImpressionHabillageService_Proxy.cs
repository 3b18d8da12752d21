namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for the labelling print data. These members return BusinessResult, so business errors
    /// come back in the result while technical failures come as exceptions.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IImpressionHabillageService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IImpressionHabillageService>, IImpressionHabillageService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IImpressionHabillageService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IImpressionHabillageService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Charger le code de la forme
        /// </summary>
        /// <returns>code de la forme (crystal reports)</returns>
        public virtual Lanlavik.Data.BusinessResult<string> ChargerCodeForme() {
            // Logged once per call, outside the retry loop.
            this.BeforeCall("ChargerCodeForme");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // Errors reported inside the BusinessResult do not trigger a retry. Only
                        // thrown exceptions reach OnExceptionCall.
                        Lanlavik.Data.BusinessResult<string> result = this.InnerInterface.ChargerCodeForme();
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The retry decision and any cap belong to the base class. This loop only
                        // counts.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerCodeForme");
            }
        }
        
        /// <summary>
        /// Sauver le code de la forme
        /// </summary>
        /// <param name="codeForme">Code de la forme</param>
        /// <returns>Retour vide si tout c'est passer comme prévue sinon renvoi une erreur de gestion</returns>
        public virtual Lanlavik.Data.BusinessResult SauverCodeForme(string codeForme) {
            // The form code string is sent unchanged. A null or empty value is not checked here.
            this.BeforeCall("SauverCodeForme");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // A result that carries an error is returned normally and is not retried.
                        Lanlavik.Data.BusinessResult result = this.InnerInterface.SauverCodeForme(codeForme);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // A retry resends the same codeForme, so saving it twice writes the same
                        // value.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("SauverCodeForme");
            }
        }
        
        /// <summary>
        /// Récupération des champs uniques pour l'impression
        /// </summary>
        /// <param name="habillageId"> id de l'habillage </param>
        /// <returns>Retourne  des champs uniques  pour l'impression .</returns>
        public virtual Lanlavik.Data.BusinessResult<ImpressionHabillageChampsUniques> ChargerChampsUniques(System.Guid habillageId) {
            // Loads the single-value fields for one habillage identifier.
            this.BeforeCall("ChargerChampsUniques");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // Returned as received. A null value inside the result is not checked
                        // here.
                        Lanlavik.Data.BusinessResult<ImpressionHabillageChampsUniques> result = this.InnerInterface.ChargerChampsUniques(habillageId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerChampsUniques");
            }
        }
        
        /// <summary>
        /// Chargement des données pour impression d'un Habillage
        /// </summary>
        /// <param name="habillageId">id de l'habillage</param>
        /// <returns>Retourne une DataTable pour l'impression d'un Habillage</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesHabillage(System.Guid habillageId) {
            // The DataTable crosses the service boundary inside BusinessResult and is handed to
            // the caller as is.
            this.BeforeCall("ChargerDonneesHabillage");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesHabillage(habillageId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Any exception type goes to OnExceptionCall. None is filtered out here.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDonneesHabillage");
            }
        }
        
        /// <summary>
        /// Chargement des données des matières sèches pour impression d'un Habillage
        /// </summary>
        /// <param name="habillageDetailId">id de la ligne du détail de l'habillage</param>
        /// <returns>Retourne une DataTable pour l'impression d'un Habillage</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesMatiereSeche(System.Guid habillageDetailId) {
            // Takes a habillage detail line identifier, not the habillage identifier used by the
            // other loaders.
            this.BeforeCall("ChargerDonneesMatiereSeche");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesMatiereSeche(habillageDetailId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The attempt count goes up only when a retry is granted.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDonneesMatiereSeche");
            }
        }
    }
}
