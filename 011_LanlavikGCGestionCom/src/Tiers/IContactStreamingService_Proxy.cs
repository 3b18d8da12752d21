namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel;
    
    
    /// <summary>
    /// Relays IContactStreamingService calls with the same before/after pairing and retry loop as
    /// the other proxies.
    /// </summary>
    public class IContactStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IContactStreamingService>, IContactStreamingService, Lanlavik.ServiceModel.IServiceBase
    {
        
        /// <summary>
        /// Constructeur normal 
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration du endopoint</param>
        /// <param name="wcfFileConfig">Chemin du fichier de config pour le WCF</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">service provider</param>
        public IContactStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Sauvegarder tous les contacts du tiers
        /// </summary>
        /// <param name="parametre">Contact à enregistrer</param>
        /// <returns>Informations necessaires pour recueillir le stream pour la sauvegarde des contacts du tiers</returns>
        public virtual ContactsTiersSauverResponse SauverContactsStreaming(ContactsTiersSauverStreamParameters parametre)
        {
            // A save is sent again in full when OnExceptionCall asks for a retry, including after
            // a failure that may have reached the service, so repeated saves must be acceptable to
            // the service.
            this.BeforeCall("SauverContactsStreaming");
            try
            {
                // Zero on the first attempt; raised only after a failure that OnExceptionCall
                // accepts for retry.
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.SauverContactsStreaming(parametre);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            // When no retry is allowed the original exception reaches the caller
                            // after AfterCall has run.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("SauverContactsStreaming");
            }
        }
        
        /// <summary>
        /// Charger tous les contacts du tiers
        /// </summary>
        /// <param name="parametre">Id du tiers dont les contacts sont à charger</param>
        /// <returns>Informations necessaires pour recueillir le stream pour le chargement de tous les contacts du tiers</returns>
        public virtual ContactsTiersChargerStreamResponse ChargerContactsStreaming(ContactsTiersChargerParameters parametre)
        {
            // Same call pattern as SauverContactsStreaming; a load can be repeated without
            // changing stored data on this side.
            this.BeforeCall("ChargerContactsStreaming");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerContactsStreaming(parametre);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerContactsStreaming");
            }
        }
    }
}
