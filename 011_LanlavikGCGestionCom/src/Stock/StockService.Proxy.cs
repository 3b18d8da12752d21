/*
 * Three client-side proxy classes each implement a stock service interface by forwarding every
 * call, with the same arguments, to the InnerInterface supplied by ServiceProxyBase. Every method
 * follows one pattern. It calls BeforeCall with the method's name, then runs a loop that invokes
 * the inner method. A catch asks OnExceptionCall whether to try again, given how many retries have
 * already happened, and AfterCall runs in a finally block. The proxies hold no state of their own,
 * so anything shared between calls lives in the base class, and return values and out parameters
 * come straight from the inner call that succeeded.
 */
namespace Lanlavik.GC.GestionCom.Stock {
    using System;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    
    /// <summary>
    /// Implements IMisesBtService by delegation; the class is public and every method is virtual,
    /// so a subclass can override one operation while the others keep the retry wrapper.
    /// </summary>
    public class IMisesBtService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.IMisesBtService>, Lanlavik.GC.GestionCom.Stock.IMisesBtService {
        
        /// <summary>
        /// All four arguments go unchanged to ServiceProxyBase and the proxy keeps nothing itself;
        /// InnerInterface and the BeforeCall, OnExceptionCall and AfterCall hooks used by every
        /// method below come from that base.
        /// </summary>
        public IMisesBtService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Returns the inner service's result for mvtComptaMatId unchanged; the steps commented in
        /// this method are the pattern every other method in these classes repeats with its own
        /// name and arguments.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> ChargerContenantsIdParMvtComptaMatId(System.Guid mvtComptaMatId) {
            // BeforeCall runs once per public call, not once per attempt, so all retries sit
            // inside a single BeforeCall and AfterCall pair; the string is the method's name
            // written out, so a rename has to change it here and in the finally block.
            this.BeforeCall("ChargerContenantsIdParMvtComptaMatId");
            try {
                // relaunch counts retries already made: it is 0 when the first failure reaches
                // OnExceptionCall, 1 for the second, and so on. Example: fail, fail, succeed gives
                // OnExceptionCall(ex, 0) and OnExceptionCall(ex, 1), both answering true, and then
                // the third attempt's result is returned with relaunch at 2.
                int relaunch = 0;
                // The condition is constant, so the loop ends only by returning the inner result
                // or by the rethrow below; how many attempts are made is decided entirely by
                // OnExceptionCall.
                for (; (true == true); ) {
                    try {
                        // A success returns straight out of the loop and the outer try, and the
                        // finally block still runs before the caller gets the value.
                        return this.InnerInterface.ChargerContenantsIdParMvtComptaMatId(mvtComptaMatId);
                    }
                    catch (System.Exception ex) {
                        // Every exception type is caught here; when OnExceptionCall answers true
                        // the loop goes round and the same arguments are sent to the inner method
                        // again.
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            // A bare throw rethrows the caught exception with its original stack
                            // trace, so the caller sees the inner failure rather than a new
                            // exception raised by this proxy.
                            throw;
                        }
                    }
                }
            }
            finally {
                // Runs exactly once per public call, whether the call returned, possibly after
                // several retries, or the exception was rethrown.
                this.AfterCall("ChargerContenantsIdParMvtComptaMatId");
            }
        }
        
        /// <summary>
        /// gestionErreurs is passed by reference to the inner ChargerDernier, so each attempt
        /// writes it again and the caller sees the value left by the attempt that returned.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Stock.MisesBt ChargerDernier(out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("ChargerDernier");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.ChargerDernier(out gestionErreurs);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ChargerDernier");
            }
        }
        
        /// <summary>
        /// Both out parameters, the content list and gestionErreurs, are written by the inner
        /// ChargerParId; the proxy only passes the id through and adds no check of its own.
        /// </summary>
        public virtual Lanlavik.GC.GestionCom.Stock.MisesBt ChargerParId(System.Guid id, out System.Collections.Generic.List<Lanlavik.GC.Cuverie.Inventaire.ContenuListe> contenusDeLIntervention, out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("ChargerParId");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.ChargerParId(id, out contenusDeLIntervention, out gestionErreurs);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ChargerParId");
            }
        }
        
        /// <summary>
        /// lotId may be null and is forwarded as is, so whatever a missing lot means is left to the
        /// inner service.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.MisesBt>> DonnerMisesBtParFournitureIdEtLotId(System.Guid fournitureId, System.Nullable<System.Guid> lotId) {
            this.BeforeCall("DonnerMisesBtParFournitureIdEtLotId");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.DonnerMisesBtParFournitureIdEtLotId(fournitureId, lotId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("DonnerMisesBtParFournitureIdEtLotId");
            }
        }
        
        /// <summary>
        /// All nine arguments are forwarded exactly as received. On a retry, the same misesBt and
        /// dicRepartition references are passed again rather than copies made by this proxy, and
        /// nouvelId holds whatever the attempt that returned assigned to it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult Sauver(Lanlavik.GC.GestionCom.Stock.MisesBt misesBt, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, string libEmbouteilleur, out System.Guid nouvelId, bool estLogicielCuve, System.Collections.Generic.Dictionary<System.Guid, decimal> dicRepartition, bool possedeModuleERPActif, bool estRegistreDeCave, System.Nullable<System.Guid> produitCuverieObtenuId) {
            this.BeforeCall("Sauver");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.Sauver(misesBt, exoComptaSocieNegociant, libEmbouteilleur, out nouvelId, estLogicielCuve, dicRepartition, possedeModuleERPActif, estRegistreDeCave, produitCuverieObtenuId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("Sauver");
            }
        }
        
        /// <summary>
        /// listeInterventionsASupprimer is an out list produced by the inner Supprimer, while
        /// supprimerIntervention is an input flag; the proxy reads neither of them.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult Supprimer(Lanlavik.GC.GestionCom.Stock.MisesBt misesBt, bool estLogicielCuve, bool estModuleERPActif, out System.Collections.Generic.List<Lanlavik.GC.Cuverie.Interventions.Intervention> listeInterventionsASupprimer, bool supprimerIntervention) {
            this.BeforeCall("Supprimer");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.Supprimer(misesBt, estLogicielCuve, estModuleERPActif, out listeInterventionsASupprimer, supprimerIntervention);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("Supprimer");
            }
        }
        
        /// <summary>
        /// Unlike in Supprimer, the intervention ids here are an input list, and the result carries
        /// a list of Guid; both are passed through untouched.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> SupprimerAvecInterventions(Lanlavik.GC.GestionCom.Stock.MisesBt misesBt, bool estLogicielCuve, bool estModuleERPActif, System.Collections.Generic.List<System.Guid> listeIdInterventionsASupprimer) {
            this.BeforeCall("SupprimerAvecInterventions");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.SupprimerAvecInterventions(misesBt, estLogicielCuve, estModuleERPActif, listeIdInterventionsASupprimer);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("SupprimerAvecInterventions");
            }
        }
        
        /// <summary>
        /// The six arguments, three of them dictionaries, go to the inner SynchroniserMisesBt
        /// unchanged, and the plain BusinessResult it returns, which has no payload, is handed back
        /// as is.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SynchroniserMisesBt(Lanlavik.GC.Cuverie.SynchronisationERP.SynchroCuveElement synchroCuveElement, System.Collections.Generic.Dictionary<System.Guid, System.Guid> dictionnaireContenusLiesAUtiliserPourDescendance, System.Collections.Generic.Dictionary<System.Guid, decimal> dicRepartition, System.Collections.Generic.Dictionary<System.Guid, decimal> dicRepartitionLiqueur, bool estLogicielCuve, bool estRegistreDeCave) {
            this.BeforeCall("SynchroniserMisesBt");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.SynchroniserMisesBt(synchroCuveElement, dictionnaireContenusLiesAUtiliserPourDescendance, dicRepartition, dicRepartitionLiqueur, estLogicielCuve, estRegistreDeCave);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("SynchroniserMisesBt");
            }
        }
        
        /// <summary>
        /// Takes no arguments, so every retry repeats an identical request to the inner
        /// ChargerMisesBt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.GestionCom.Stock.MisesBt>> ChargerMisesBt() {
            this.BeforeCall("ChargerMisesBt");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.ChargerMisesBt();
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ChargerMisesBt");
            }
        }
        
        /// <summary>
        /// Returns the inner BusinessResult&lt;bool&gt; for miseBtId as is; a false value inside it
        /// is an ordinary result and does not reach OnExceptionCall, because only thrown exceptions
        /// cause a retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> EstMvtStockMiseBtSynchroniseCuverie(System.Guid miseBtId) {
            this.BeforeCall("EstMvtStockMiseBtSynchroniseCuverie");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.EstMvtStockMiseBtSynchroniseCuverie(miseBtId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("EstMvtStockMiseBtSynchroniseCuverie");
            }
        }
        
        /// <summary>
        /// All three arguments are nullable and are forwarded without defaults, so a null
        /// entrFiscId, dateMin or dateMax reaches the inner service as null.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> VerifierSiMiseBtAvecMatPremAlcool(System.Nullable<System.Guid> entrFiscId, System.Nullable<System.DateTime> dateMin, System.Nullable<System.DateTime> dateMax) {
            this.BeforeCall("VerifierSiMiseBtAvecMatPremAlcool");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.VerifierSiMiseBtAvecMatPremAlcool(entrFiscId, dateMin, dateMax);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("VerifierSiMiseBtAvecMatPremAlcool");
            }
        }
    }
    
    /// <summary>
    /// Applies the same delegation and retry pattern over IMutageService; each of its three methods
    /// returns the BusinessResult produced by the inner call.
    /// </summary>
    public class IMutageService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.IMutageService>, Lanlavik.GC.GestionCom.Stock.IMutageService {
        
        public IMutageService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// The given Mutage is sent to the inner SauverMutage, and the Mutage inside the returned
        /// BusinessResult is whatever that inner call put there; the proxy copies nothing from one
        /// to the other.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Mutage> SauverMutage(Lanlavik.GC.GestionCom.Stock.Mutage mutage) {
            this.BeforeCall("SauverMutage");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.SauverMutage(mutage);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("SauverMutage");
            }
        }
        
        /// <summary>
        /// Only an exception thrown by the inner ChargerMutageParId can lead to a retry; a result
        /// that reports a missing mutage is returned unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Mutage> ChargerMutageParId(System.Guid mutageId) {
            this.BeforeCall("ChargerMutageParId");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.ChargerMutageParId(mutageId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ChargerMutageParId");
            }
        }
        
        /// <summary>
        /// Returns the inner result for mutageId; errors recorded inside the BusinessResult are not
        /// inspected here and do not cause a retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SupprimerMutageParId(System.Guid mutageId) {
            this.BeforeCall("SupprimerMutageParId");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.SupprimerMutageParId(mutageId);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("SupprimerMutageParId");
            }
        }
    }
    
    /// <summary>
    /// Proxy over IMvtCuveeService; three of its four operations return void and report back only
    /// through out parameters.
    /// </summary>
    public class IMvtCuveeService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.IMvtCuveeService>, Lanlavik.GC.GestionCom.Stock.IMvtCuveeService {
        
        public IMvtCuveeService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// nrPiece and gestionErreurs are both written by the inner AjouterMvtCuvee, and the proxy
        /// adds no value of its own to either.
        /// </summary>
        public virtual void AjouterMvtCuvee(Lanlavik.GC.GestionCom.Stock.MvtCuvee mvtCuvee, out int nrPiece, out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("AjouterMvtCuvee");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        this.InnerInterface.AjouterMvtCuvee(mvtCuvee, out nrPiece, out gestionErreurs);
                        // In a void method this explicit return is what leaves the endless loop
                        // after a success; without it the inner call would be made again on every
                        // pass.
                        return;
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("AjouterMvtCuvee");
            }
        }
        
        /// <summary>
        /// gestionErreurs is the only channel back to the caller here, and it is filled by the
        /// inner ModifierMvtCuvee of the attempt that returned.
        /// </summary>
        public virtual void ModifierMvtCuvee(Lanlavik.GC.GestionCom.Stock.MvtCuvee mvtCuvee, out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("ModifierMvtCuvee");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        this.InnerInterface.ModifierMvtCuvee(mvtCuvee, out gestionErreurs);
                        return;
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ModifierMvtCuvee");
            }
        }
        
        /// <summary>
        /// The unqualified MvtCuvee resolves to Lanlavik.GC.GestionCom.Stock.MvtCuvee because the
        /// class sits in that namespace, which is the same type AjouterMvtCuvee names in full.
        /// </summary>
        public virtual MvtCuvee ChargerMvtCuveeParID(System.Guid mvtCuveeId, out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("ChargerMvtCuveeParID");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        return this.InnerInterface.ChargerMvtCuveeParID(mvtCuveeId, out gestionErreurs);
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("ChargerMvtCuveeParID");
            }
        }
        
        /// <summary>
        /// Id is passed by value, so a retry sends the same id to the inner SupprimerParId again,
        /// and gestionErreurs is rewritten by that attempt.
        /// </summary>
        public virtual void SupprimerParId(System.Guid Id, out Lanlavik.Data.BusinessResult gestionErreurs) {
            this.BeforeCall("SupprimerParId");
            try {
                int relaunch = 0;
                for (; (true == true); ) {
                    try {
                        this.InnerInterface.SupprimerParId(Id, out gestionErreurs);
                        // This return plays the same role as the one in AjouterMvtCuvee: it stops
                        // the loop as soon as the inner delete returns without throwing.
                        return;
                    }
                    catch (System.Exception ex) {
                        if (this.OnExceptionCall(ex, relaunch)) {
                            relaunch = (relaunch + 1);
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
            finally {
                this.AfterCall("SupprimerParId");
            }
        }
    }
}
