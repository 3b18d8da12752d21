namespace Lanlavik.GC.GestionCom.Tiers {
    using System;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Auto generated class by the SoLib Code Generator
    /// </summary>
    public class ITransporteurService_Proxy : ServiceProxyBase<ITransporteurService>, ITransporteurService {
        
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ITransporteurService_Proxy"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the to use in config file in .</param>
        /// <param name="wcfFileConfig">The WCF file config.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public ITransporteurService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
        : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        #endregion

        /// <summary>
        /// Chargers the liste transporteurs avec filtre.
        /// </summary>
        /// <param name="infosACharger">Les infos à charger.</param>
        /// <param name="filtre">Le filtre associé à la méthode.</param>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Result </term>
        ///       <description>l'ensemble des résultats du traitement (Transporteur) </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<System.Collections.Generic.IEnumerable<Transporteur>> ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum infosACharger, TransporteurLookupFilter filtre) {
            // The retry and hook pattern matches ITiersService_Proxy. BeforeCall runs once for the
            // whole call, however many attempts it takes.
            this.BeforeCall("ChargerListeTransporteursAvecFiltre");
            try {
                // The attempt count starts at zero and goes up by one on each failure the base
                // class agrees to retry.
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // Errors the service reports inside the BusinessResult return normally;
                        // only thrown exceptions can lead to a retry.
                        return this.InnerInterface.ChargerListeTransporteursAvecFiltre(infosACharger, filtre);
                    }
                    catch (Exception ex) {
                        // Gives the exception and the number of earlier failures to the base
                        // class, which decides whether to resend.
                        if (this.OnExceptionCall(ex, currentRetry)) {
                            currentRetry++;
                            continue;
                        }
                        else {
                            // A rethrow keeps the original stack trace.
                            throw;
                        }
                    }
                }
            }
            finally {
                // Always runs, whether the call returns or throws, so the after hook matches the
                // before hook.
                this.AfterCall("ChargerListeTransporteursAvecFiltre");
            }
        }
        
        /// <summary>
        /// Chargers the liste des transporteurs.
        /// </summary>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Result </term>
        ///       <description>l'ensemble des résultats du traitement (Transporteur) </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<System.Collections.Generic.IEnumerable<Transporteur>> ChargerListeTransporteursSansFiltre() {
            this.BeforeCall("ChargerListeTransporteursSansFiltre");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // A call with no arguments, so a retry is an exact repeat.
                        return this.InnerInterface.ChargerListeTransporteursSansFiltre();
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
                this.AfterCall("ChargerListeTransporteursSansFiltre");
            }
        }
        
        /// <summary>
        /// Chargers the liste transporteurs.
        /// </summary>
        /// <param name="listeId">La liste id des transporteurs.</param>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Result </term>
        ///       <description>l'ensemble des résultats du traitement (Transporteur) </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<System.Collections.Generic.IEnumerable<Transporteur>> ChargerListeTransporteurParId(System.Collections.Generic.List<System.Guid> listeId) {
            this.BeforeCall("ChargerListeTransporteurParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // The id list is sent again unchanged on each retry.
                        return this.InnerInterface.ChargerListeTransporteurParId(listeId);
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
                this.AfterCall("ChargerListeTransporteurParId");
            }
        }
        
        /// <summary>
        /// Chargers the transporteur par id.
        /// </summary>
        /// <param name="infosACharger">Les infos à charger.</param>
        /// <param name="transporteurId">The identifiant du transporteur.</param>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Result </term>
        ///       <description>l'ensemble des résultats du traitement (Transporteur) </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<Transporteur> ChargerTransporteurParId(InfosAChargerTransporteurEnum infosACharger, System.Guid transporteurId) {
            this.BeforeCall("ChargerTransporteurParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // infosACharger decides what the service fills in on the returned
                        // Transporteur.
                        return this.InnerInterface.ChargerTransporteurParId(infosACharger, transporteurId);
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
                this.AfterCall("ChargerTransporteurParId");
            }
        }
        
        /// <summary>
        /// Sauvers the transporteur.
        /// </summary>
        /// <param name="transporteur">The transporteur.</param>
        /// <param name="ignorerGestionCode">if set to <c>true</c> [ignorer gestion code].</param>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Output </term>
        ///       <description>Le nouveau code tiers </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<string> SauverTransporteur(Transporteur transporteur, bool ignorerGestionCode) {
            this.BeforeCall("SauverTransporteur");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // A save that fails after the service has acted can be sent again on a
                        // retry; the returned string is the code the service produces.
                        return this.InnerInterface.SauverTransporteur(transporteur, ignorerGestionCode);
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
                this.AfterCall("SauverTransporteur");
            }
        }
        
        /// <summary>
        /// Supprimers the transporteur par id.
        /// </summary>
        /// <param name="transporteurId">The identifiant du transporteur.</param>
        /// <param name="possedeAutreRole">if set to <c>true</c> [possede autre role].</param>
        /// <returns>
        ///   <para>
        ///   En cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>la bonne detection des informations le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult SupprimerTransporteurParId(System.Guid transporteurId, bool possedeAutreRole) {
            this.BeforeCall("SupprimerTransporteurParId");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // possedeAutreRole goes to the service unchanged; a retried delete is sent
                        // again as is.
                        return this.InnerInterface.SupprimerTransporteurParId(transporteurId, possedeAutreRole);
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
                this.AfterCall("SupprimerTransporteurParId");
            }
        }
        
        /// <summary>
        /// Chargers the transporteur par code.
        /// </summary>
        /// <param name="infosACharger">Les infos à charger.</param>
        /// <param name="transporteurCode">The code du transporteur.</param>
        /// <returns>
        ///   <para>
        ///   Les données résultats du traitements
        /// en cas de succès
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term>Result </term>
        ///       <description>l'ensemble des résultats du traitement (Transporteur) </description>
        ///     </item>
        ///   </list>
        ///   </para>
        /// en cas d'échec
        ///   <list type="table">
        ///     <listheader>
        ///       <term>clé </term>
        ///       <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///       <term> Aquisition </term>
        ///       <description>le codes retour </description>
        ///     </item>
        ///   </list>
        /// </returns>
        public virtual BusinessResult<Transporteur> ChargerTransporteurParCode(InfosAChargerTransporteurEnum infosACharger, string transporteurCode) {
            this.BeforeCall("ChargerTransporteurParCode");
            try {
                int currentRetry = 0;
                for (; ; ) {
                    try {
                        // Same wrapping as ChargerTransporteurParId, with the lookup done by code
                        // instead of id.
                        return this.InnerInterface.ChargerTransporteurParCode(infosACharger, transporteurCode);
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
                // Paired with the BeforeCall at the top of this method.
                this.AfterCall("ChargerTransporteurParCode");
            }
        }
    }
}
