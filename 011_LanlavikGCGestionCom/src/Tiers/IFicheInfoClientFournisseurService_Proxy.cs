/*
 * Wraps IFicheInfoClientFournisseurService so that loading the information sheet of a client or of
 * a supplier, each by its Guid, goes through the InnerInterface held by ServiceProxyBase. Both
 * methods follow the same sequence: they call BeforeCall with the method name, retry the inner
 * call while OnExceptionCall allows it, and then call AfterCall with the same name. The
 * constructor only passes the endpoint name, WCF config path, context and service provider on to
 * ServiceProxyBase.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.ServiceModel;
    using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    
    
    public class IFicheInfoClientFournisseurService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IFicheInfoClientFournisseurService>, IFicheInfoClientFournisseurService, Lanlavik.ServiceModel.IServiceBase
    {
        
        /// <summary>
        /// Constructeur normal 
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration du endopoint</param>
        /// <param name="wcfFileConfig">Chemin du fichier de config pour le WCF</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">service provider</param>
        public IFicheInfoClientFournisseurService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Charger la fiche information d'un client
        /// </summary>
        /// <param name="clientId">id du client</param>
        /// <returns>objet métier fiche information client</returns>
        public virtual Lanlavik.Data.BusinessResult<FicheInfoClient> ChargerFicheInfoClient(System.Guid clientId)
        {
            // BeforeCall runs once per call to this method, before the first attempt, and not once
            // per retry.
            this.BeforeCall("ChargerFicheInfoClient");
            try
            {
                // The retry counter is local, so each call to ChargerFicheInfoClient starts again
                // from 0.
                System.Int32 _numRetries = 0;
                // The loop ends only when the inner call returns or OnExceptionCall returns false;
                // this code sets no upper bound of its own.
                for (;;)
                {
                    try
                    {
                        return this.InnerInterface.ChargerFicheInfoClient(clientId);
                    }
                    catch (System.Exception ex)
                    {
                        // OnExceptionCall receives the number of retries granted so far; for
                        // example, failing twice and then succeeding passes 0, then 1, and the
                        // third attempt returns.
                        if (this.OnExceptionCall(ex, _numRetries))
                        {
                            _numRetries = (_numRetries + 1);
                        }
                        else
                        {
                            // A bare throw rethrows the same exception with its original stack
                            // trace.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs exactly once, whether the method returns or throws, including when it
                // returns from inside the loop.
                this.AfterCall("ChargerFicheInfoClient");
            }
        }
        
        /// <summary>
        /// Charger la fiche information d'un founisseur
        /// </summary>
        /// <param name="fournisseurId">id du founisseur</param>
        /// <returns>objet métier fiche information fournisseur</returns>
        public virtual Lanlavik.Data.BusinessResult<FicheInfoFournisseur> ChargerFicheInfoFournisseur(System.Guid fournisseurId)
        {
            this.BeforeCall("ChargerFicheInfoFournisseur");
            try
            {
                System.Int32 _numRetries = 0;
                for (;;)
                {
                    try
                    {
                        // The same fournisseurId is passed unchanged on every attempt.
                        return this.InnerInterface.ChargerFicheInfoFournisseur(fournisseurId);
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
                this.AfterCall("ChargerFicheInfoFournisseur");
            }
        }
    }
}
