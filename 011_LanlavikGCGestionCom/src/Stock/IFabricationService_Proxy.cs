namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for manufacturing operations: list, load, save and delete. Every member uses the same
    /// retry and logging pattern.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IFabricationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IFabricationService>, IFabricationService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IFabricationService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IFabricationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Permet de charger la liste des fabrications
        /// </summary>
        /// <param name="gestionErreurs">erreurs issues du serveur</param>
        /// <returns>Renvoi la liste de fabrications</returns>
        public virtual System.Collections.Generic.List<FabricationListe> ChargerFabricationListe(out Lanlavik.Data.BusinessResult gestionErreurs) {
            // Logged before the retry loop, so retries do not add extra entries.
            this.BeforeCall("ChargerFabricationListe");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // The list is returned exactly as the service sends it. This proxy does
                        // not check it for null or empty.
                        System.Collections.Generic.List<FabricationListe> result = this.InnerInterface.ChargerFabricationListe(out gestionErreurs);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The counter passed here is the number of retries already made, not the
                        // number of attempts.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("ChargerFabricationListe");
            }
        }
        
        /// <summary>
        /// Permet de charger une fabrication
        /// </summary>
        /// <param name="idACharger">id de la fabrication à charger</param>
        /// <param name="gestionErreurs">erreurs issues du serveur</param>
        /// <returns>Renvoi la fabrication</returns>
        public virtual Fabrication ChargerParId(System.Guid idACharger, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // Same method name as the downgrade proxy's ChargerParId, but it returns a
            // Fabrication.
            this.BeforeCall("ChargerParId");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Fabrication result = this.InnerInterface.ChargerParId(idACharger, out gestionErreurs);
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
                this.AfterCall("ChargerParId");
            }
        }
        
        /// <summary>
        /// Permet de sauvegarder une fabrication
        /// </summary>
        /// <param name="fabrication">fabrication à sauvegarder</param>
        /// <param name="exoComptaSocieNegociant">appartenance de l exercice compta</param>
        /// <param name="estLogicielViticole">indique si le logicielle est viticole </param>
        /// <param name="NrPiece">Numero de piece correspondant à la fabrication</param>
        /// <param name="gestionErreurs">erreurs issues du serveur</param>
        public virtual void Sauver(Fabrication fabrication, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, bool estLogicielViticole, out int NrPiece, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // Saving returns the generated piece number through NrPiece. It is set only by a
            // successful attempt.
            this.BeforeCall("Sauver");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // A retry resends the whole fabrication with the same exercise and
                        // viticulture flag. Whether a repeated save is harmless depends on the
                        // server.
                        this.InnerInterface.Sauver(fabrication, exoComptaSocieNegociant, estLogicielViticole, out NrPiece, out gestionErreurs);
                        return;
                    }
                    catch (global::System.Exception ex) {
                        // Only a true result from OnExceptionCall keeps the loop going. Otherwise
                        // the exception is rethrown as is.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("Sauver");
            }
        }
        
        /// <summary>
        /// Permet de supprimer une fabrication par son id
        /// </summary>
        /// <param name="fabricationId">id de la fabrication</param>
        /// <param name="gestionErreurs">erreurs issues du serveur</param>
        public virtual void SupprimerParId(System.Guid fabricationId, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // Deletion by identifier alone. Each retry sends the same identifier.
            this.BeforeCall("SupprimerParId");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        this.InnerInterface.SupprimerParId(fabricationId, out gestionErreurs);
                        return;
                    }
                    catch (global::System.Exception ex) {
                        // If the first attempt already reached the server, a retried deletion asks
                        // for the same removal again.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                // Logged even when the final attempt fails.
                this.AfterCall("SupprimerParId");
            }
        }
    }
}
