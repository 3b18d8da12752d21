/*
 * A client-side proxy for ITiersService that forwards each call on tiers, sites, tiers codes,
 * merge logging and mail models to the InnerInterface supplied by ServiceProxyBase. Every method
 * wraps its forwarded call in the same steps: BeforeCall with the method name, then a retry loop
 * around the inner call, then AfterCall in a finally block. Inside the loop, any exception goes to
 * OnExceptionCall, whose boolean decides whether the call is sent again or the exception is
 * rethrown. The methods share no state of their own beyond what the base class holds, so they can
 * be called in any order.
 */
namespace Lanlavik.GC.GestionCom.Tiers {
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Auto generated class by the SoLib Code Generator
    /// </summary>
    public class ITiersService_Proxy : ServiceProxyBase<ITiersService>, ITiersService {
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ITiersService_Proxy"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the to use in config file in .</param>
        /// <param name="wcfFileConfig">The WCF file config.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public ITiersService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
        : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        #endregion

        /// <summary>
        /// Chargers the tiers par id.
        /// </summary>
        /// <param name="tiersId">The id du tiers.</param>
        /// <param name="businessResult">Code retour.</param>
        /// <returns>The tiers</returns>
        public virtual Tiers ChargerTiersParId(System.Guid tiersId, out BusinessResult businessResult) {
            // BeforeCall runs once per public call, before the try and outside it. If BeforeCall
            // itself throws, neither the inner call nor AfterCall runs. The literal repeats the
            // method name, so a rename must update this string and the one in the finally block
            // together.
            this.BeforeCall("ChargerTiersParId");
            try {
                // Counts the retries already made. The first attempt runs with 0, so the first
                // exception reaches OnExceptionCall with 0, the second with 1, and so on.
                int currentRetry = 0;
                // The loop has no limit of its own. It ends only by returning a successful result
                // or by rethrowing once OnExceptionCall returns false, so the retry limit lives
                // entirely in that base method.
                for (; ; ) {
                    try {
                        // The inner call assigns the out parameter. On the exception path the
                        // method can only leave by throwing, so the compiler needs no assignment
                        // there. Every attempt sends the same tiersId again.
                        return this.InnerInterface.ChargerTiersParId(tiersId, out businessResult);
                    }
                    catch (Exception ex) {
                        // OnExceptionCall receives the exception and the current retry count, and
                        // its result alone decides what happens next. For example, the first
                        // failure passes 0; if that returns true, currentRetry becomes 1 and the
                        // call is sent again. If the second failure then passes 1 and gets false,
                        // the exception reaches the caller.
                        if (this.OnExceptionCall(ex, currentRetry)) {
                            currentRetry++;
                            continue;
                        }
                        else {
                            // A bare throw rethrows the caught exception with its original stack
                            // trace, so callers see the inner failure rather than a wrapped one.
                            throw;
                        }
                    }
                }
            }
            finally {
                // Because it sits in finally, AfterCall runs exactly once per public call, whether
                // the call succeeds or ends in a final rethrow. It does not run once per attempt,
                // even when several retries happened.
                this.AfterCall("ChargerTiersParId");
            }
        }
        
        /// <summary>
        /// Chargers the liste tiers par id.
        /// </summary>
        /// <param name="listeTiersId">La liste ids du tiers.</param>
        /// <param name="businessResult">Code retour.</param>
        /// <returns>The liste tiers</returns>
        public virtual System.Collections.Generic.List<Tiers> ChargerListeTiersParId(System.Collections.Generic.List<System.Guid> listeTiersId, out BusinessResult businessResult) {
            this.BeforeCall("ChargerListeTiersParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The same List instance, not a copy, is handed to the inner call on every
                        // attempt. A null or empty list is forwarded as is, because the proxy
                        // checks nothing.
                        return this.InnerInterface.ChargerListeTiersParId(listeTiersId, out businessResult);
                    }
                    catch (Exception ex) {
                        // Only thrown exceptions lead here. A BusinessResult that reports a
                        // failure is returned normally and never triggers a retry.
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
                this.AfterCall("ChargerListeTiersParId");
            }
        }
        
        /// <summary>
        /// Supprimers the site par id.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <param name="businessResult">Code retour.</param>
        public virtual void SupprimerSiteParId(System.Guid siteId, out BusinessResult businessResult) {
            this.BeforeCall("SupprimerSiteParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The call returns nothing, so its out argument is the only result. It is
                        // assigned before control reaches the return below.
                        this.InnerInterface.SupprimerSiteParId(siteId, out businessResult);
                        // This explicit return is required: without it, the for(;;) would issue
                        // the delete again after each success and never leave the loop.
                        return;
                    }
                    catch (Exception ex) {
                        // A retried delete sends the same siteId again, so whether a second
                        // attempt is harmless depends on the inner service, not on this proxy.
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
                // AfterCall receives the same name that was passed to BeforeCall, which keeps the
                // two calls paired for each public call.
                this.AfterCall("SupprimerSiteParId");
            }
        }
        
        /// <summary>
        /// Chargers the liste site.
        /// </summary>
        /// <returns>La liste des sites.</returns>
        public virtual BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.TPV.Site>> ChargerListeSite() {
            this.BeforeCall("ChargerListeSite");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // There are no arguments, so every retry sends an identical request. The
                        // inner call's result is returned unchanged.
                        return this.InnerInterface.ChargerListeSite();
                    }
                    catch (Exception ex) {
                        // The counter passed here is per public call: it restarts at 0 each time
                        // ChargerListeSite is entered, because it is a local and not a field.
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
                this.AfterCall("ChargerListeSite");
            }
        }
        
        /// <summary>
        /// Supprimers le tiers.
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers.</param>
        /// <returns>le type de retour</returns>
        public virtual BusinessResult SupprimerTiersParId(System.Guid tiersId) {
            this.BeforeCall("SupprimerTiersParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The outcome comes back in the returned BusinessResult instead of an out
                        // parameter. Failures reported inside it bypass the retry logic and reach
                        // the caller directly.
                        return this.InnerInterface.SupprimerTiersParId(tiersId);
                    }
                    catch (Exception ex) {
                        // Retrying a delete sends the same tiersId again once OnExceptionCall
                        // allows it.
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
                this.AfterCall("SupprimerTiersParId");
            }
        }
        
        /// <summary>
        /// Codes the tiers existe.
        /// </summary>
        /// <param name="codeTiers">The code tiers.</param>
        /// <returns>Retourne si le code tiers existe</returns>
        public virtual BusinessResult<bool> CodeTiersExiste(string codeTiers) {
            this.BeforeCall("CodeTiersExiste");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // codeTiers is forwarded unchanged; a null or empty code is not rejected
                        // at this level.
                        return this.InnerInterface.CodeTiersExiste(codeTiers);
                    }
                    catch (Exception ex) {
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
                // This runs even when the inner call throws on its first attempt and
                // OnExceptionCall refuses any retry.
                this.AfterCall("CodeTiersExiste");
            }
        }
        
        /// <summary>
        /// Obtenir code avec compteur.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codesExistants">The codes existants.</param>
        /// <param name="tailleMax">The taille max de la colonne code tiers dans la DB</param>
        /// <returns>Retourne le code</returns>
        public virtual BusinessResult<string> ObtenirCodeAvecCompteur(string code, System.Collections.Generic.HashSet<string> codesExistants, int tailleMax) {
            this.BeforeCall("ObtenirCodeAvecCompteur");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // code, codesExistants and tailleMax are all forwarded unchanged. The
                        // proxy neither checks that tailleMax is positive nor that the set is
                        // non-null, and it passes the same HashSet instance on every attempt.
                        return this.InnerInterface.ObtenirCodeAvecCompteur(code, codesExistants, tailleMax);
                    }
                    catch (Exception ex) {
                        // As in every method here, OnExceptionCall is given the exception that the
                        // inner call threw, not a wrapped copy.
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
                this.AfterCall("ObtenirCodeAvecCompteur");
            }
        }
        
        /// <summary>
        /// Obtiens le code tiers correspondant au code spécifié
        /// </summary>
        /// <param name="codeTiers">The code tiers.</param>
        /// <returns>Retourne le code</returns>
        public virtual BusinessResult<System.Guid> ChargerTiersIdParCode(string codeTiers) {
            this.BeforeCall("ChargerTiersIdParCode");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // A BusinessResult<Guid> is returned as received. How a code that matches
                        // no tiers is reported is left to the inner service.
                        return this.InnerInterface.ChargerTiersIdParCode(codeTiers);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ChargerTiersIdParCode");
            }
        }
        
        /// <summary>
        /// Obtenir Code Tiers Avec Compteur
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="codesExistants">The codes existants.</param>
        /// <returns>Retourne le code</returns>
        public virtual BusinessResult<string> ObtenirCodeTiersAvecCompteur(string code, System.Collections.Generic.HashSet<string> codesExistants) {
            this.BeforeCall("ObtenirCodeTiersAvecCompteur");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // This differs from ObtenirCodeAvecCompteur only by having no tailleMax
                        // argument; both pass their HashSet to the inner call without copying it.
                        return this.InnerInterface.ObtenirCodeTiersAvecCompteur(code, codesExistants);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ObtenirCodeTiersAvecCompteur");
            }
        }
        
        /// <summary>
        /// Donners the code unique.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>Retourne le code</returns>
        public virtual BusinessResult<string> DonnerCodeUnique(string code) {
            this.BeforeCall("DonnerCodeUnique");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The single code string is forwarded as is, and each retry reuses it
                        // unchanged.
                        return this.InnerInterface.DonnerCodeUnique(code);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("DonnerCodeUnique");
            }
        }
        
        /// <summary>
        /// Obtenir Coordonnees Id
        /// </summary>
        /// <param name="tiersId">Identifiant du tiers.</param>
        /// <returns>Retourne l'Id de la coordonnées</returns>
        public virtual BusinessResult<System.Guid> ObtenirCoordonneesId(System.Guid tiersId) {
            this.BeforeCall("ObtenirCoordonneesId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The tiersId is forwarded unchanged, and the Guid result comes back
                        // inside the BusinessResult.
                        return this.InnerInterface.ObtenirCoordonneesId(tiersId);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ObtenirCoordonneesId");
            }
        }
        
        /// <summary>
        /// Existes the tiers par nom table.
        /// </summary>
        /// <param name="eNomTable">The e nom table.</param>
        /// <returns>Retourne la liste</returns>
        public virtual BusinessResult<bool> ExisteTiersParNomTable(NomTableTiersEnum eNomTable) {
            this.BeforeCall("ExisteTiersParNomTable");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The enum value is passed through without a range check, so a value
                        // outside the declared members reaches the inner call as is.
                        return this.InnerInterface.ExisteTiersParNomTable(eNomTable);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ExisteTiersParNomTable");
            }
        }
        
        /// <summary>
        /// Mets a jour les filtres des tiers avec les nouvelles addresses passees en parametre.
        /// </summary>
        /// <param name="listeEmails">La liste des email des tiers.</param>
        /// <param name="typeTiers">Le type de tiers de la boite mail</param>
        /// <returns>Les tiers modifies apres le traitement.</returns>
        public virtual BusinessResult<System.Collections.Generic.List<TiersCommunOdyssey>> MettreAJourAbonnementTiersAvecEmails(System.Collections.Generic.List<string> listeEmails, TypeTiersEnum typeTiers) {
            this.BeforeCall("MettreAJourAbonnementTiersAvecEmails");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The emails list and typeTiers are forwarded unchanged. The same list
                        // object is reused if OnExceptionCall asks for a retry.
                        return this.InnerInterface.MettreAJourAbonnementTiersAvecEmails(listeEmails, typeTiers);
                    }
                    catch (Exception ex) {
                        // A true result resends a call that updates data, so any partial effect of
                        // a failed attempt is not undone by this proxy.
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
                this.AfterCall("MettreAJourAbonnementTiersAvecEmails");
            }
        }
        
        /// <summary>
        /// Enregistres le tiers dans la table de journalisation des fusions .
        /// </summary>
        /// <param name="entite">L'entité journalisation.</param>
        /// <returns>Les données résultats du traitements.</returns>
        public virtual BusinessResult EnregistrerTiersFusion(JournalisationFusionClient entite) {
            this.BeforeCall("EnregistrerTiersFusion");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The entity reference is forwarded as is. Any changes the inner call
                        // makes to it are not reverted between attempts.
                        return this.InnerInterface.EnregistrerTiersFusion(entite);
                    }
                    catch (Exception ex) {
                        // As elsewhere, a true result here restarts the loop with currentRetry
                        // raised by one, and the next attempt runs immediately, since the proxy
                        // itself adds no wait.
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
                this.AfterCall("EnregistrerTiersFusion");
            }
        }
        
        /// <summary>
        /// Existes the relation tiers fusion.
        /// </summary>
        /// <param name="ancienTiersId">The ancien tiers id.</param>
        /// <param name="nouveauTiersId">The nouveau tiers id.</param>
        /// <returns>Retourne la valeur booléenne.</returns>
        public virtual BusinessResult<bool> ExisteRelationTiersFusion(System.Guid ancienTiersId, System.Guid nouveauTiersId) {
            this.BeforeCall("ExisteRelationTiersFusion");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // Both Guids are forwarded in the order ancien then nouveau. Swapping them
                        // at a call site changes which relation is checked.
                        return this.InnerInterface.ExisteRelationTiersFusion(ancienTiersId, nouveauTiersId);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ExisteRelationTiersFusion");
            }
        }
        
        /// <summary>
        /// Retournes la listes des tiers identifié by code.
        /// </summary>
        /// <param name="listecodes">La liste des codes.</param>
        /// <returns>Les données résultats du traitements</returns>
        public virtual BusinessResult<System.Collections.Generic.List<System.Guid>> ChargerListeTiersIdParCodes(System.Collections.Generic.List<string> listecodes) {
            this.BeforeCall("ChargerListeTiersIdParCodes");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The list of codes is passed unchanged, and the returned list of Guids is
                        // handed back without filtering or reordering.
                        return this.InnerInterface.ChargerListeTiersIdParCodes(listecodes);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ChargerListeTiersIdParCodes");
            }
        }
        
        /// <summary>
        /// Fournisseurs the destinataire utilise.
        /// </summary>
        /// <param name="modeleMailId">The modele mail id.</param>
        /// <returns>Liste des mails</returns>
        public virtual BusinessResult<System.Collections.Generic.Dictionary<TypeTiersEnum, System.Collections.Generic.List<string>>> FormeModeleMailTiersUtilise(System.Guid modeleMailId) {
            this.BeforeCall("FormeModeleMailTiersUtilise");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The dictionary result, keyed by TypeTiersEnum, is returned exactly as
                        // the inner call built it.
                        return this.InnerInterface.FormeModeleMailTiersUtilise(modeleMailId);
                    }
                    catch (Exception ex) {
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
                this.AfterCall("FormeModeleMailTiersUtilise");
            }
        }
        
        /// <summary>
        /// Chargers the list code tiers.
        /// </summary>
        /// <returns>La liste des code tiers.</returns>
        public virtual BusinessResult<System.Collections.Generic.List<string>> ChargerListeCodeTiers() {
            this.BeforeCall("ChargerListeCodeTiers");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // With no arguments, each retry repeats the same request for the full list
                        // of codes.
                        return this.InnerInterface.ChargerListeCodeTiers();
                    }
                    catch (Exception ex) {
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
                this.AfterCall("ChargerListeCodeTiers");
            }
        }
        
        /// <summary>
        /// Donners the liste tiers zone libre.
        /// </summary>
        /// <param name="listeTiersId">The liste tiers id.</param>
        /// <returns>Retourne la liste</returns>
        public virtual BusinessResult<System.Collections.Generic.List<TiersZoneLibreCompta>> DonnerListeTiersZoneLibre(System.Collections.Generic.List<System.Guid> listeTiersId) {
            this.BeforeCall("DonnerListeTiersZoneLibre");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The ID list is forwarded as the same instance. Null or empty input is
                        // not handled here and is passed straight through.
                        return this.InnerInterface.DonnerListeTiersZoneLibre(listeTiersId);
                    }
                    catch (Exception ex) {
                        // When OnExceptionCall returns false, control goes to the rethrow, the
                        // finally block still runs AfterCall, and only then does the exception
                        // leave the method.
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
                // This is the last step of every path out of DonnerListeTiersZoneLibre, whether it
                // returns or throws.
                this.AfterCall("DonnerListeTiersZoneLibre");
            }
        }
    }
}
