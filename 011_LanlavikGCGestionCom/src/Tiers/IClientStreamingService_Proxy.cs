namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.ServiceModel;
    using Lanlavik.ServiceModel;
    
    
    /// <summary>
    /// Relays each IClientStreamingService call to the inner channel, bracketing every call with
    /// BeforeCall and AfterCall under the same operation name and retrying a failed call while
    /// OnExceptionCall allows it.
    /// </summary>
    public class IClientStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IClientStreamingService>, IClientStreamingService, Lanlavik.ServiceModel.IServiceBase
    {
        
        /// <summary>
        /// Constructeur normal 
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration du endopoint</param>
        /// <param name="wcfFileConfig">Chemin du fichier de config pour le WCF</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">service provider</param>
        public IClientStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Charger les tiers(s) d'une liste d'id(s) avec filtre de tri
        /// </summary>
        /// <param name="clientListeChargerParameters">Parametres du chargement pour les clients en liste</param>
        /// <returns>Informations necessaires pour recueillir le stream pour le chargement des tiers(s) d'une liste d'id(s) avec filtre de tri</returns>
        public virtual ClientListeChargerStreamResponse ChargerClientListesAvecFiltre(ClientListeChargerParameters clientListeChargerParameters)
        {
            // BeforeCall runs once per public call, not once per attempt, so retries inside the
            // loop are not announced again.
            this.BeforeCall("ChargerClientListesAvecFiltre");
            // The finally below pairs AfterCall with BeforeCall, so it runs whether the call
            // returns, or the last failure is rethrown.
            try
            {
                // Counts failed attempts already made: the first failure passes 0 to
                // OnExceptionCall, the second 1, and so on.
                System.Int32 _numRetries = 0;
                // The loop has no exit of its own; it ends only by a return on success or a throw
                // when OnExceptionCall refuses another attempt.
                for (;;)
                {
                    try
                    {
                        // The same parameters object is sent again on each attempt, so anything
                        // the inner call changes on it carries into the retry.
                        return this.InnerInterface.ChargerClientListesAvecFiltre(clientListeChargerParameters);
                    }
                    catch (System.Exception ex)
                    {
                        // OnExceptionCall alone decides whether to retry; true leads to another
                        // attempt with a higher count, false ends the call.
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            // The count grows only after a failure that will be retried, so it
                            // equals the number of attempts made before the next one.
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            // A bare throw rethrows the original exception with its stack trace,
                            // rather than wrapping it.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // The name must match the one given to BeforeCall so the base proxy can pair the
                // two.
                this.AfterCall("ChargerClientListesAvecFiltre");
            }
        }
        
        /// <summary>
        /// Charger les tiers(s) si le travail courant est chargé
        /// </summary>
        /// <param name="parametres">Filtre à appliquer</param>
        /// <returns>Informations necessaires pour recueillir le stream pour le chargement des tiers(s) si le travail courant est chargé</returns>
        public virtual ClientListeChargerStreamResponse ChargerClientListeAvecFiltreTravaux(TravauxClientListeChargerParameters parametres)
        {
            // Same call pattern as ChargerClientListesAvecFiltre: one BeforeCall, retries while
            // OnExceptionCall allows, one AfterCall.
            this.BeforeCall("ChargerClientListeAvecFiltreTravaux");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerClientListeAvecFiltreTravaux(parametres);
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
                this.AfterCall("ChargerClientListeAvecFiltreTravaux");
            }
        }
        
        /// <summary>
        /// Charger un tiers d'une liste par son ID
        /// </summary>
        /// <param name="parametres">Id du tiers à charger</param>
        /// <returns>Informations necessaires pour recueillir le stream pour le chargement le client</returns>
        public virtual ClientListeChargerStreamResponse ChargerListeClientListeAvecListeId(ClientListeChargerStreamParameters parametres)
        {
            // Same call pattern; the response only describes how to collect the stream, so
            // retrying here repeats that request, not the stream read.
            this.BeforeCall("ChargerListeClientListeAvecListeId");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeClientListeAvecListeId(parametres);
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
                this.AfterCall("ChargerListeClientListeAvecListeId");
            }
        }
        
        /// <summary>
        /// Charger les tiers si le travail courant est chargé (saisie)
        /// </summary>
        /// <param name="parametres">Filtre à appliquer</param>
        /// <returns>Informations necessaires pour recueillir le stream pour recuperer les clients tenant compte du paramétrage des clients</returns>
        public virtual ClientListeChargerStreamResponse ChargerListeClientSaisieAvecFiltreTravaux(ClientSaisieChargerParameters parametres)
        {
            // Same call pattern as the other list loads of this proxy.
            this.BeforeCall("ChargerListeClientSaisieAvecFiltreTravaux");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeClientSaisieAvecFiltreTravaux(parametres);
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
                this.AfterCall("ChargerListeClientSaisieAvecFiltreTravaux");
            }
        }
        
        /// <summary>
        /// Charger les tiers d'une liste par identifiants
        /// </summary>
        /// <param name="parametres">Liste des identifiants de la sélection</param>
        /// <returns>Informations necessaires pour recueillir le stream pour récupérer le stream des clients</returns>
        public virtual ClientChargerStreamResponse ChargerListeClientPublipostageAvecListeId(ClientChargerParameters parametres)
        {
            // Unlike the other methods here, this one returns ClientChargerStreamResponse; the
            // retry and pairing rules are the same.
            this.BeforeCall("ChargerListeClientPublipostageAvecListeId");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeClientPublipostageAvecListeId(parametres);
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
                this.AfterCall("ChargerListeClientPublipostageAvecListeId");
            }
        }
        
        /// <summary>
        /// Charger un tiers d'une liste par code
        /// </summary>
        /// <param name="parametres">Code du tiers à charger</param>
        /// <returns>Informations necessaires pour recueillir le stream pour le chargement du client</returns>
        public virtual ClientListeChargerStreamResponse ChargerListeClientListeAvecListeCode(ClientListeChargerStreamParameters parametres)
        {
            // Same call pattern; any failure goes through OnExceptionCall with the current attempt
            // count.
            this.BeforeCall("ChargerListeClientListeAvecListeCode");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerListeClientListeAvecListeCode(parametres);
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
                this.AfterCall("ChargerListeClientListeAvecListeCode");
            }
        }
    }
}
