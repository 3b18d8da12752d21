/*
 * Forwards each operation of the IParamGenCaisseService contract to the base class's
 * InnerInterface and returns its result unchanged, adding only hook calls and a retry loop around
 * it. Every method first calls BeforeCall with its own name, then repeats the inner call until it
 * returns or until OnExceptionCall declines another attempt, at which point the caught exception
 * is rethrown. AfterCall, given the same name, runs once in a finally block. The retry counter is
 * a local that starts at zero, so no retry state is shared between calls or threads, and the
 * decision to retry, along with any limit, lies wholly in the base class. The constructor only
 * hands its four arguments to the base constructor.
 */
namespace Lanlavik.GC.GestionCom.TPV {
    #region using
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    #endregion //using
    #region using
    using Lanlavik.GC.GestionCom.Reglements;
    using Lanlavik.GC.GestionCom.Tiers;
    #endregion //using
    
    /// <summary>
    /// Représente un proxy pour IParamGenCaisseService_Proxy
    /// </summary>
    public class IParamGenCaisseService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.TPV.IParamGenCaisseService>, Lanlavik.GC.GestionCom.TPV.IParamGenCaisseService {
        
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint WCF</param>
        /// <param name="wcfFileConfig">Nom du fichier de configuration WCF ou string vide si dans le web.config ou app.config de l'appli</param>
        /// <param name="context">Contexte du proxy</param>
        /// <param name = "serviceProvider">Fournisseur du service</param>
        public IParamGenCaisseService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerListeParamGenCaisse, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerListeParamGenCaisse</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.ParamGenCaisse>> ChargerListeParamGenCaisse() {
            // BeforeCall runs outside the try, so if it throws, neither the inner call nor
            // AfterCall happens. Every method in this class passes the same literal to both hooks,
            // so keep the two in step when renaming or copying a method.
            base.BeforeCall("ChargerListeParamGenCaisse");
            // Counts the failures already handed to OnExceptionCall during this one invocation. It
            // restarts at zero on each call and is a local, so concurrent calls never see each
            // other's count.
            int methodRetriesCounter = 0;
            // Declared outside the loop but assigned only on a successful attempt, right before it
            // is returned, so no value from a failed attempt can be returned.
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.ParamGenCaisse>> serviceCallResult;
            try {
                // The loop has no bound of its own. It ends only through the return after a
                // successful call or through the rethrow, so the number of attempts is decided
                // entirely by what OnExceptionCall answers.
                while (true) {
                    try {
                        // Whatever the inner call returns is passed back as is, including null or
                        // a BusinessResult that carries errors. The proxy never inspects it, so
                        // business failures reported inside the result do not trigger a retry;
                        // only thrown exceptions do.
                        serviceCallResult = base.InnerInterface.ChargerListeParamGenCaisse();
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // For example, the first attempt throws, and OnExceptionCall receives that
                        // exception and 0 and returns true, so the counter becomes 1 and the call
                        // is repeated. If the second attempt also throws, OnExceptionCall receives
                        // the newer exception and 1, and a false answer leads to the rethrow
                        // below.
                        if (base.OnExceptionCall(exc, methodRetriesCounter)) {
                            // The increment happens only when a retry is granted, so the value
                            // passed to OnExceptionCall always equals the number of retries
                            // already made in this call.
                            methodRetriesCounter = (methodRetriesCounter + 1);
                        }
                        else {
                            // The bare throw rethrows the exception of the latest attempt with its
                            // original stack trace. Exceptions from earlier failed attempts are
                            // not rethrown from here.
                            throw;
                        }
                    }
                }
            }
            finally {
                // The finally encloses the whole loop, so AfterCall runs exactly once per public
                // call, either after a success or after the final rethrow, and never once per
                // attempt.
                base.AfterCall("ChargerListeParamGenCaisse");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerParamGenCaisseParSite, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerParamGenCaisseParSite</returns>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.TPV.ParamGenCaisse> ChargerParamGenCaisseParSite(System.Guid siteId) {
            // Same hook-and-retry pattern as above. The siteId value is forwarded unchanged to
            // every attempt.
            base.BeforeCall("ChargerParamGenCaisseParSite");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.TPV.ParamGenCaisse> serviceCallResult;
            try {
                while (true) {
                    try {
                        // The BusinessResult wrapping the ParamGenCaisse is returned without any
                        // check that a value was found for the site.
                        serviceCallResult = base.InnerInterface.ChargerParamGenCaisseParSite(siteId);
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
                base.AfterCall("ChargerParamGenCaisseParSite");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.SauverParamGenCaisse, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="paramGenCaisse">Paramètre (in) paramGenCaisse de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.SauverParamGenCaisse</returns>
        public virtual Lanlavik.Data.BusinessResult SauverParamGenCaisse(Lanlavik.GC.GestionCom.TPV.ParamGenCaisse paramGenCaisse) {
            // This is a write operation wrapped in the same retry loop. A retry sends the same
            // paramGenCaisse reference again, and the proxy does not check whether a failed
            // attempt had already taken effect before resending.
            base.BeforeCall("SauverParamGenCaisse");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.SauverParamGenCaisse(paramGenCaisse);
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // OnExceptionCall receives only the exception and the counter, not the
                        // method name, so it cannot tell from its arguments that a save is being
                        // retried rather than a read.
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
                base.AfterCall("SauverParamGenCaisse");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ExisteParamGenCaisseUtilisable, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ExisteParamGenCaisseUtilisable</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> ExisteParamGenCaisseUtilisable() {
            // Takes no arguments, so every attempt is an identical call. The boolean answer
            // arrives wrapped in a BusinessResult, which lets the inner service report errors
            // without throwing and thus without triggering a retry.
            base.BeforeCall("ExisteParamGenCaisseUtilisable");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<bool> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ExisteParamGenCaisseUtilisable();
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
                base.AfterCall("ExisteParamGenCaisseUtilisable");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerTousTPVSiteSocie, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerTousTPVSiteSocie</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.SiteSocie>> ChargerTousTPVSiteSocie() {
            // Returns the inner list of SiteSocie inside its BusinessResult untouched. An empty
            // list and a null list reach the caller in the same form they left the inner call.
            base.BeforeCall("ChargerTousTPVSiteSocie");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.SiteSocie>> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ChargerTousTPVSiteSocie();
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
                base.AfterCall("ChargerTousTPVSiteSocie");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerListeTPVCompositionCode, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerListeTPVCompositionCode</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.TPVCompositionCode>> ChargerListeTPVCompositionCode() {
            // Another parameterless read with the same bracket. The list of TPVCompositionCode is
            // not copied or filtered here.
            base.BeforeCall("ChargerListeTPVCompositionCode");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.TPVCompositionCode>> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ChargerListeTPVCompositionCode();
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
                base.AfterCall("ChargerListeTPVCompositionCode");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.SupprimerTPVCompositionCodeParListeIds, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="listeIds">Paramètre (in) listeIds de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.SupprimerTPVCompositionCodeParListeIds</returns>
        public virtual Lanlavik.Data.BusinessResult SupprimerTPVCompositionCodeParListeIds(System.Collections.Generic.List<System.Guid> listeIds) {
            // The same listeIds list reference goes to every attempt. An empty or null list is
            // forwarded without any check in the proxy, so any validation of the ids happens
            // beyond this class.
            base.BeforeCall("SupprimerTPVCompositionCodeParListeIds");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // A delete that throws may be retried if OnExceptionCall allows it, and
                        // the proxy does not check whether some ids were already removed by the
                        // failed attempt.
                        serviceCallResult = base.InnerInterface.SupprimerTPVCompositionCodeParListeIds(listeIds);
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
                base.AfterCall("SupprimerTPVCompositionCodeParListeIds");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerListeParamGenCaisseListe, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerListeParamGenCaisseListe</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IList<Lanlavik.GC.GestionCom.TPV.ParamGenCaisseListe>> ChargerListeParamGenCaisseListe() {
            // Unlike the other list readers, this one carries an IList rather than a List inside
            // the BusinessResult, matching the contract's signature, and it is returned unchanged.
            base.BeforeCall("ChargerListeParamGenCaisseListe");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<System.Collections.Generic.IList<Lanlavik.GC.GestionCom.TPV.ParamGenCaisseListe>> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ChargerListeParamGenCaisseListe();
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
                base.AfterCall("ChargerListeParamGenCaisseListe");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerParamGenCaisseListe, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerParamGenCaisseListe</returns>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.TPV.ParamGenCaisseListe> ChargerParamGenCaisseListe(System.Guid siteId) {
            // Looks up by site in the same way as ChargerParamGenCaisseParSite, but yields a
            // ParamGenCaisseListe. The siteId is forwarded as given on each attempt.
            base.BeforeCall("ChargerParamGenCaisseListe");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.TPV.ParamGenCaisseListe> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ChargerParamGenCaisseListe(siteId);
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
                base.AfterCall("ChargerParamGenCaisseListe");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.RendreParamInutilisable, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="paramGenCaisseId">Paramètre (in) paramGenCaisseId de l'Interface IParamGenCaisseService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.RendreParamInutilisable</returns>
        public virtual Lanlavik.Data.BusinessResult RendreParamInutilisable(System.Guid paramGenCaisseId, System.Guid siteId) {
            // Both Guids are forwarded in the same order as received, paramGenCaisseId first and
            // then siteId. Swapping them at a call site would not be caught here, since both
            // parameters share a type.
            base.BeforeCall("RendreParamInutilisable");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // Any outcome other than an exception, including errors carried in the
                        // returned BusinessResult, ends the loop at once.
                        serviceCallResult = base.InnerInterface.RendreParamInutilisable(paramGenCaisseId, siteId);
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
                base.AfterCall("RendreParamInutilisable");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.AjouterTPVCategorieMvtEspecePremierOrdre, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="tpvCategorieMvtEspece">Paramètre (in) tpvCategorieMvtEspece de l'Interface IParamGenCaisseService</param>
        /// <param name="paramGenCaisseId">Paramètre (in) paramGenCaisseId de l'Interface IParamGenCaisseService</param>
        /// <param name="siteId">Paramètre (in) siteId de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.AjouterTPVCategorieMvtEspecePremierOrdre</returns>
        public virtual Lanlavik.Data.BusinessResult AjouterTPVCategorieMvtEspecePremierOrdre(Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece tpvCategorieMvtEspece, System.Guid paramGenCaisseId, System.Guid siteId) {
            // Three arguments are passed through positionally on every attempt: the category
            // object, then paramGenCaisseId, then siteId. The two Guid parameters have the same
            // type, so their order matters at the call site.
            base.BeforeCall("AjouterTPVCategorieMvtEspecePremierOrdre");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // The same tpvCategorieMvtEspece reference is sent again on a retry.
                        // Nothing here checks whether a failed attempt had already added it.
                        serviceCallResult = base.InnerInterface.AjouterTPVCategorieMvtEspecePremierOrdre(tpvCategorieMvtEspece, paramGenCaisseId, siteId);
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
                base.AfterCall("AjouterTPVCategorieMvtEspecePremierOrdre");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.DupliquerParametrage, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="siteOrigineId">Paramètre (in) siteOrigineId de l'Interface IParamGenCaisseService</param>
        /// <param name="listeSitesDestination">Paramètre (in) listeSitesDestination de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.DupliquerParametrage</returns>
        public virtual Lanlavik.Data.BusinessResult DupliquerParametrage(System.Guid siteOrigineId, System.Collections.Generic.IList<System.Guid> listeSitesDestination) {
            // The origin site and the listeSitesDestination collection are forwarded as received.
            // The same IList reference is reused on each retry, so a caller changing it
            // concurrently would affect the data a later attempt sends.
            base.BeforeCall("DupliquerParametrage");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // If duplication throws partway and a retry is granted, the whole call is
                        // repeated with the same origin and destinations. The proxy keeps no
                        // record of what the failed attempt did.
                        serviceCallResult = base.InnerInterface.DupliquerParametrage(siteOrigineId, listeSitesDestination);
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
                base.AfterCall("DupliquerParametrage");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.SynchroniserModeReglements, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <param name="modesReglements">Paramètre (in) modesReglements de l'Interface IParamGenCaisseService</param>
        /// <returns>retour de la méthode IParamGenCaisseService.SynchroniserModeReglements</returns>
        public virtual Lanlavik.Data.BusinessResult SynchroniserModeReglements(System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Reglements.ModeReglement> modesReglements) {
            // The same IEnumerable object is handed over again on every attempt. The proxy does
            // not materialise it into a list before the first call.
            base.BeforeCall("SynchroniserModeReglements");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult serviceCallResult;
            try {
                while (true) {
                    try {
                        // The result is a plain BusinessResult with no payload. As elsewhere, only
                        // an exception, never an error inside this result, leads to
                        // OnExceptionCall.
                        serviceCallResult = base.InnerInterface.SynchroniserModeReglements(modesReglements);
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
                base.AfterCall("SynchroniserModeReglements");
            }
        }
        
        /// <summary>
        /// Méthode permettant d'appeler la méthode IParamGenCaisseService.ChargerListeTPVParamMontantEdition, à partir de IParamGenCaisseService_Proxy
        /// </summary>
        /// <returns>retour de la méthode IParamGenCaisseService.ChargerListeTPVParamMontantEdition</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.TPVParamMontantEdition>> ChargerListeTPVParamMontantEdition() {
            // Last read in the class, following the same pattern: BeforeCall, the retry loop
            // around the inner call, and a single AfterCall in the finally block.
            base.BeforeCall("ChargerListeTPVParamMontantEdition");
            int methodRetriesCounter = 0;
            Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.TPV.TPVParamMontantEdition>> serviceCallResult;
            try {
                while (true) {
                    try {
                        serviceCallResult = base.InnerInterface.ChargerListeTPVParamMontantEdition();
                        return serviceCallResult;
                    }
                    catch (System.Exception exc) {
                        // The counter and the exception reach OnExceptionCall here exactly as in
                        // every other method of this class, so a change to the retry policy in the
                        // base class affects all of them alike.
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
                base.AfterCall("ChargerListeTPVParamMontantEdition");
            }
        }
    }
}
