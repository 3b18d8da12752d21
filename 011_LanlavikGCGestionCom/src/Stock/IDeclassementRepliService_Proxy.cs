namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for the downgrade and fallback service. Each member forwards to InnerInterface, lets
    /// the base class decide on retries, and logs before and after each call.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IDeclassementRepliService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IDeclassementRepliService>, IDeclassementRepliService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IDeclassementRepliService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IDeclassementRepliService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Ajouter un déclassement, répli, bipercage à partir d'un vinAlc et un produit dérivé
        /// </summary>
        /// <param name="declassementRepli">Le déclassement à ajouter</param>
        /// <param name="vinAlcEntrantId">Le vinAlc entrant</param>
        /// <param name="vinAlcSortantId">Le vinAlc sortant</param>
        /// <param name="exoComptaSocieNegociant">L'exo en cours</param>
        /// <param name="estProduitDeriveEnEntree">Indique si le produit dérivé correspond à l'entrée</param>
        /// <param name="detailEntrantId">détail entrant</param>
        /// <param name="detailSortantId">détail sortant</param>
        /// <param name="mvtStockId">mvt stock</param>
        /// <param name="nrPiece">le numéro de pièce généré</param>
        public virtual void Ajouter(DeclassementRepli declassementRepli, System.Guid vinAlcEntrantId, System.Guid vinAlcSortantId, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, bool estProduitDeriveEnEntree, out System.Guid detailEntrantId, out System.Guid detailSortantId, out System.Guid mvtStockId, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // Logged once per public call, not once per attempt, because it sits outside the retry
            // loop.
            this.BeforeCall("Ajouter");
            try {
                // The attempt counter starts at zero, so OnExceptionCall sees 0 for the first
                // failure, 1 for the second, and so on.
                int proxyRetryCount = 0;
                // This loop sets no limit of its own. It ends only on success or when
                // OnExceptionCall returns false.
                while (true) {
                    try {
                        // A retry resends the same declassement and identifiers. The out values
                        // come only from the attempt that succeeds.
                        this.InnerInterface.Ajouter(declassementRepli, vinAlcEntrantId, vinAlcSortantId, exoComptaSocieNegociant, estProduitDeriveEnEntree, out detailEntrantId, out detailSortantId, out mvtStockId, out nrPiece, out gestionErreurs);
                        // Returning from inside the try still runs the finally block, so AfterCall
                        // is logged on success too.
                        return;
                    }
                    catch (global::System.Exception ex) {
                        // The base proxy decides from the exception and the attempt count whether
                        // to try again.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            // Restarts the call with the same arguments and the count raised by
                            // one.
                            continue;
                        }
                        // A bare throw rethrows the original exception with its stack trace, and
                        // the finally block still logs AfterCall.
                        throw;
                    }
                }
            }
            finally {
                // Runs exactly once, whether the call returned or threw after any number of
                // attempts.
                this.AfterCall("Ajouter");
            }
        }
        
        /// <summary>
        /// Charger un déclassement repli par son identifiant
        /// </summary>
        /// <param name="declassementRepliId">Identifiant du déclassement à charger</param>
        /// <param name="gestionErreur">toutes les erreurs qui ont pu survenir</param>
        /// <returns>Renvoi le déclassement répli</returns>
        public virtual DeclassementRepli ChargerParId(System.Guid declassementRepliId, out Lanlavik.Data.BusinessResult gestionErreur) {
            // Same pattern as Ajouter: one log entry before the loop, one in the finally block.
            this.BeforeCall("ChargerParId");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        DeclassementRepli result = this.InnerInterface.ChargerParId(declassementRepliId, out gestionErreur);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // A failed load can be retried freely, since the same identifier is sent
                        // again.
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
        /// Supprimer un déclassement répli par son identifiant
        /// </summary>
        /// <param name="declassementRepliId">Identifiant du déclassement à supprimer</param>
        /// <param name="declassementRepliEntrantDetailId">détail de l'entrant</param>
        /// <param name="declassementRepliSortantDetailId">détail du sortant</param>
        /// <param name="gestionErreur">toutes les erreurs qui ont pu survenir</param>
        public virtual void SupprimerParId(System.Guid declassementRepliId, System.Guid declassementRepliEntrantDetailId, System.Guid declassementRepliSortantDetailId, out Lanlavik.Data.BusinessResult gestionErreur) {
            // Deletion needs the entrant and sortant detail identifiers as well as the main
            // identifier. All three go through unchanged on every attempt.
            this.BeforeCall("SupprimerParId");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        this.InnerInterface.SupprimerParId(declassementRepliId, declassementRepliEntrantDetailId, declassementRepliSortantDetailId, out gestionErreur);
                        return;
                    }
                    catch (global::System.Exception ex) {
                        // If the first attempt reached the server before failing, a retry repeats
                        // the same deletion request.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("SupprimerParId");
            }
        }
        
        /// <summary>
        /// Modification d'un déclassement, répli, bipercage à partir d'un vinAlc et un produit dérivé
        /// </summary>
        /// <param name="declassementRepli">Le déclassement à modifier</param>
        /// <param name="vinAlcEntrantId">Le vinAlc entrant</param>
        /// <param name="vinAlcSortantId">Le vinAlc sortant</param>
        /// <param name="exoComptaSocieNegociant">L'exercice courant</param>
        /// <param name="mvtComptaMatId">id de la pièce de compta generée par la modification</param>
        public virtual void Modifier(DeclassementRepli declassementRepli, System.Guid vinAlcEntrantId, System.Guid vinAlcSortantId, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out System.Guid mvtComptaMatId, out Lanlavik.Data.BusinessResult gestionErreurs) {
            // The out mvtComptaMatId is set only when an attempt succeeds. If the last attempt
            // throws, the caller gets the exception and no out values.
            this.BeforeCall("Modifier");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        this.InnerInterface.Modifier(declassementRepli, vinAlcEntrantId, vinAlcSortantId, exoComptaSocieNegociant, out mvtComptaMatId, out gestionErreurs);
                        return;
                    }
                    catch (global::System.Exception ex) {
                        // Retry policy lives entirely in the base class. Attempts are counted from
                        // zero.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("Modifier");
            }
        }
    }
}
