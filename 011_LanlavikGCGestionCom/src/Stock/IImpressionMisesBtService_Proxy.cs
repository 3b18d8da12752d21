namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for the bottling print data. Its members match the labelling proxy, with bottling
    /// identifiers.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IImpressionMisesBtService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IImpressionMisesBtService>, IImpressionMisesBtService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IImpressionMisesBtService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IImpressionMisesBtService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Récupération des champs uniques pour l'impression
        /// </summary>
        /// <returns>Retourne un objet ImpressionMisesBtChampsUnique où les differents champs uniques sont ceux contenues dans la classe ImpressionMisesBtChampsUnique.</returns>
        public virtual Lanlavik.Data.BusinessResult<ImpressionMisesBtChampsUnique> ChargerChampsUniques(System.Guid miseBouteilleId) {
            // Logged once per call, however many retries follow.
            this.BeforeCall("ChargerChampsUniques");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // Only thrown exceptions are retried. Errors carried in the BusinessResult
                        // come back after one attempt.
                        Lanlavik.Data.BusinessResult<ImpressionMisesBtChampsUnique> result = this.InnerInterface.ChargerChampsUniques(miseBouteilleId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The base class receives the number of retries so far. It is 0 on the
                        // first failure.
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
        /// Chargement des données pour impression d'une Mise en bouteilles
        /// </summary>
        /// <returns>Retourne une DataTable pour l'impression d'une Mise en bouteilles</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesMiseBouteille(System.Guid miseBouteilleId) {
            // Loads the data for the whole bottling run with this identifier.
            this.BeforeCall("ChargerDonneesMiseBouteille");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // The DataTable is returned without being copied or checked by this proxy.
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesMiseBouteille(miseBouteilleId);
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
                this.AfterCall("ChargerDonneesMiseBouteille");
            }
        }
        
        /// <summary>
        /// Chargement des données pour impression d'un lot de Mise en bouteilles
        /// </summary>
        /// <returns>Retourne une DataTable pour l'impression d'un lot de Mise en bouteilles</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesLotBouteille(System.Guid miseBouteilleId) {
            // Same identifier as ChargerDonneesMiseBouteille, but this loads the lot data.
            this.BeforeCall("ChargerDonneesLotBouteille");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesLotBouteille(miseBouteilleId);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // A refused retry ends the loop through the rethrow below.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDonneesLotBouteille");
            }
        }
        
        /// <summary>
        /// Chargement des données des matières sèches pour impression d'une Mise en bouteilles
        /// </summary>
        /// <returns>Retourne une DataTable pour l'impression d'une Mise en bouteilles</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Data.DataTable> ChargerDonneesMatiereSeche(System.Guid miseBouteilleDetailId) {
            // Takes a bottling detail line identifier, not the bottling run identifier.
            this.BeforeCall("ChargerDonneesMatiereSeche");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // The DataTable is returned as received, so an empty table reaches the
                        // caller unchanged.
                        Lanlavik.Data.BusinessResult<System.Data.DataTable> result = this.InnerInterface.ChargerDonneesMatiereSeche(miseBouteilleDetailId);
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
                this.AfterCall("ChargerDonneesMatiereSeche");
            }
        }
        
        /// <summary>
        /// Charger le code de la forme
        /// </summary>
        /// <returns>code de la forme (crystal reports)</returns>
        public virtual Lanlavik.Data.BusinessResult<string> ChargerCodeForme() {
            // Same member name as the labelling proxy, but the call goes to the bottling service.
            this.BeforeCall("ChargerCodeForme");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Lanlavik.Data.BusinessResult<string> result = this.InnerInterface.ChargerCodeForme();
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Reading the form code has no side effects, so retrying repeats the same
                        // read.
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
            // Saves the bottling form code. This is separate from the labelling form code.
            this.BeforeCall("SauverCodeForme");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // Business errors come back in the returned result and are not retried.
                        Lanlavik.Data.BusinessResult result = this.InnerInterface.SauverCodeForme(codeForme);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Each retry resends the same string.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                // Logged whether the save returned or threw.
                this.AfterCall("SauverCodeForme");
            }
        }
    }
}
