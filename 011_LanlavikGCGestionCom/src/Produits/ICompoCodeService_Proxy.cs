#region Usings
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Définition du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="ICompoCodeService"/>.
    /// </summary>
    public class ICompoCodeService_Proxy : ServiceProxyBase<ICompoCodeService>, ICompoCodeService
    {
        /// <summary>
        /// Constructeur du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="ICompoCodeService"/>.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom du point de terminaison</param>
        /// <param name="wcfFileConfig">Fichier de configuration WCF</param>
        /// <param name="context">Contexte du service (ex : dataContext = DataModel)</param>
        /// <param name="serviceProvider">Fournisseur de service</param>
        public ICompoCodeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,
            ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Fonction qui interroge la composition de code pour la notion donnée.
        /// </summary>
        /// <param name="notion">notion(CompoCodeNotion)</param>
        /// <param name="businessResult">BusinessResult (BusinessResult)</param>
        /// <returns>bool</returns>
        public virtual  bool CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult businessResult)
        {
            // The call name passed to BeforeCall and AfterCall must stay identical so the pair
            // matches.
            BeforeCall( "CompositionCodeAvecNotion" );
            try
            {
                // The counter is local to this call, so attempts are never shared between
                // concurrent calls on the proxy.
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The notion is sent unchanged on each retry. The bool answer and
                        // businessResult come only from the successful attempt.
                        return InnerInterface.CompositionCodeAvecNotion(notion, out businessResult  );
                    }
                    catch (Exception e)
                    {
                        // A declined retry rethrows the original exception, leaving businessResult
                        // unassigned for the caller.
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
                AfterCall("CompositionCodeAvecNotion");
            }
        }
                
        /// <summary>
        /// Fonction qui renvoie la composition de code des produits
        /// avec la notion PRODUIT
        /// </summary>
        /// <param name="businessResult">BusinessResult (BusinessResult)</param>
        /// <returns>List_CompoCodeElement</returns>
        public virtual  List<CompoCodeElement> CompositionCode(out BusinessResult businessResult)
        {
            // This takes no input, so a retry simply repeats the same read.
            BeforeCall( "CompositionCode" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        return InnerInterface.CompositionCode(out businessResult  );
                    }
                    catch (Exception e)
                    {
                        // OnExceptionCall receives the current failure count to decide whether
                        // another attempt is allowed.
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
                AfterCall("CompositionCode");
            }
        }
                
    }
}
