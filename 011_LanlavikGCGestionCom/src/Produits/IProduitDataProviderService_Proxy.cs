#region Usings
using System;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Définition du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="IProduitDataProviderService"/>.
    /// </summary>
    public class IProduitDataProviderService_Proxy : ServiceProxyBase<IProduitDataProviderService>, IProduitDataProviderService
    {
        /// <summary>
        /// Constructeur du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="IProduitDataProviderService"/>.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom du point de terminaison</param>
        /// <param name="wcfFileConfig">Fichier de configuration WCF</param>
        /// <param name="context">Contexte du service (ex : dataContext = DataModel)</param>
        /// <param name="serviceProvider">Fournisseur de service</param>
        public IProduitDataProviderService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,
            ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Charger
        /// </summary>
        /// <param name="requetesCacheACharger">requetesCacheACharger(ProduitRequetesCache)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        /// <returns>ProduitRequetesCache</returns>
        public virtual  ProduitRequetesCache Charger(ProduitRequetesCache requetesCacheACharger, out BusinessResult businessResult)
        {
            // This proxy uses the same call name, Charger, as the lot proxy. The two are told
            // apart only by their service contract.
            BeforeCall( "Charger" );
            try
            {
                // Failed attempts are counted per call and passed to OnExceptionCall, which
                // decides whether to retry.
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The same requetesCacheACharger object is sent on every attempt. The
                        // cache returned is the one from the attempt that succeeds, as a separate
                        // return value.
                        return InnerInterface.Charger(requetesCacheACharger, out businessResult  );
                    }
                    catch (Exception e)
                    {
                        // Returning false from OnExceptionCall rethrows the original exception,
                        // and businessResult stays unassigned.
                        if ( OnExceptionCall( e,numRappel ) )
                        {
                            ++numRappel;
                        }
                        else
                            throw;
                    }
                }
            }
            finally
            {
                AfterCall("Charger");
            }
        }
                
    }
}
