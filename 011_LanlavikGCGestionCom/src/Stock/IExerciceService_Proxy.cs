namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Proxy for fiscal-year lookups. The calls only read data, so a retry repeats the same query.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ServiceModel-SpecificProxyManager", "3.0.2.0")]
    public class IExerciceService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IExerciceService>, IExerciceService, Lanlavik.ServiceModel.IServiceBase {
        
        /// <summary>
        /// Construit une instance du proxy IExerciceService_Proxy.
        /// </summary>
        /// <param name="endpointConfigurationName">Représente la clé du endpoint WCF dans la configuration .NET Framework</param>
        /// <param name="wcfFileConfig">Représente le nom de base du fichier de configuration à utiliser dans le répertoire System32 des temporaires</param>
        /// <param name="context">Représente le context du client</param>
        /// <param name="serviceProvider">Représente le provider de service</param>
        public IExerciceService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// permet de charger  un objet Exercice courant
        /// </summary>
        /// <param name="societeId">La societe concernée</param>
        /// <param name="br">Libelle d'erreur remontant du serveur</param>
        /// <returns>Retourne un objets exercice</returns>
        public virtual Exercice DonnerExerciceCourant(System.Guid societeId, out Lanlavik.Data.BusinessResult br) {
            // Logged once for the whole call, however many attempts follow.
            this.BeforeCall("DonnerExerciceCourant");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        // br is reassigned on each attempt, so the caller sees only the value from
                        // the attempt that succeeded.
                        Exercice result = this.InnerInterface.DonnerExerciceCourant(societeId, out br);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // The exception and the number of earlier retries decide whether the loop
                        // continues.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        // If the base class declines a retry, the original exception reaches the
                        // caller unchanged.
                        throw;
                    }
                }
            }
            finally {
                this.AfterCall("DonnerExerciceCourant");
            }
        }
        
        /// <summary>
        /// Permet de charger l'exercice précédent un autre exercice donné
        /// </summary>
        /// <param name="exercice">exercice courant</param>
        /// <param name="br">Libelle d'erreur remontant du serveur</param>
        /// <returns>l'exercice précédent</returns>
        public virtual Exercice DonnerExercicePrecedent(Exercice exercice, out Lanlavik.Data.BusinessResult br) {
            // The whole Exercice object is sent again on each attempt, not just its identifier.
            this.BeforeCall("DonnerExercicePrecedent");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Exercice result = this.InnerInterface.DonnerExercicePrecedent(exercice, out br);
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
                this.AfterCall("DonnerExercicePrecedent");
            }
        }
        
        /// <summary>
        /// Permet de charger l'exercice contenant la date passée en paramètre
        /// </summary>
        /// <param name="date">date pour laquelle on doit  récupérer un exercice</param>
        /// <param name="societeId">La societe concernée</param>
        /// <param name="br">Libelle d'erreur remontant du serveur</param>
        /// <returns>Retourne un objets exercice</returns>
        public virtual Exercice DonnerExerciceSuivantDate(System.DateTime date, System.Guid societeId, out Lanlavik.Data.BusinessResult br) {
            // The date and company identifier are passed through as given. Any time-of-day part is
            // not stripped here.
            this.BeforeCall("DonnerExerciceSuivantDate");
            try {
                int proxyRetryCount = 0;
                while (true) {
                    try {
                        Exercice result = this.InnerInterface.DonnerExerciceSuivantDate(date, societeId, out br);
                        return result;
                    }
                    catch (global::System.Exception ex) {
                        // Each retry raises the count, which lets the base class stop after its
                        // own limit.
                        if (this.OnExceptionCall(ex, proxyRetryCount)) {
                            proxyRetryCount = proxyRetryCount + 1;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally {
                // Always runs, so every BeforeCall entry has a matching AfterCall entry.
                this.AfterCall("DonnerExerciceSuivantDate");
            }
        }
    }
}
