/*
 * Client-side proxy for ILotService that forwards lot deletion, insertion and loading to
 * InnerInterface, which comes from ServiceProxyBase. Every method follows the same sequence:
 * BeforeCall with the method name, then a loop that calls the inner method and retries while
 * OnExceptionCall returns true for the caught exception and the running failure count, a rethrow
 * otherwise, and AfterCall in a finally block. Some methods report through an out BusinessResult,
 * while the list and dictionary loaders return a BusinessResult<T> directly, so callers read the
 * outcome from different places depending on the method.
 */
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
    /// Définition du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="ILotService"/>.
    /// </summary>
    public class ILotService_Proxy : ServiceProxyBase<ILotService>, ILotService
    {
        /// <summary>
        /// Constructeur du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="ILotService"/>.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom du point de terminaison</param>
        /// <param name="wcfFileConfig">Fichier de configuration WCF</param>
        /// <param name="context">Contexte du service (ex : dataContext = DataModel)</param>
        /// <param name="serviceProvider">Fournisseur de service</param>
        public ILotService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,
            ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Pour une liste de lots recupérées, on les supprime de la base de données
        /// </summary>
        /// <param name="listeLotId">listeLotId(Guid)</param>
        /// <param name="businessResult">BusinessResult (BusinessResult)</param>
        public virtual void SupprimerListeIdLot(List<Guid> listeLotId, out BusinessResult businessResult)
        {
            // Called before the loop, so it runs once for the caller's request even if the inner
            // call is retried several times.
            BeforeCall( "SupprimerListeIdLot" );
            try
            {
                // Local to this call, so the failure count is never shared between calls of the
                // proxy.
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The whole listeLotId list goes to the service in one call, and a retry
                        // resends the full list.
                        InnerInterface.SupprimerListeIdLot(listeLotId, out businessResult  );
                        // Leaves the otherwise endless loop once the void call has succeeded.
                        return;
                    }
                    catch (Exception e)
                    {
                        // A true answer makes the loop try again with numRappel incremented; for
                        // example, a first failure is reported with 0 and, if retried, a second
                        // failure with 1.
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
                // Runs once, whether the loop ended by return or by rethrow.
                AfterCall("SupprimerListeIdLot");
            }
        }
                
        /// <summary>
        /// Charger le lot
        /// </summary>
        /// <param name="lotId">lotId(Guid)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        /// <returns>Lot</returns>
        public virtual  Lot Charger(Guid lotId, out BusinessResult businessResult)
        {
            BeforeCall( "Charger" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The Lot is returned directly from the inner call, and businessResult is
                        // set by that same call.
                        return InnerInterface.Charger(lotId, out businessResult  );
                    }
                    catch (Exception e)
                    {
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
                
        /// <summary>
        /// Ajout d'un lot deplaces
        /// </summary>
        /// <param name="lot">lot(Lot)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        public virtual void AjouterLot(Lot lot, out BusinessResult businessResult)
        {
            BeforeCall( "AjouterLot" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The same lot object is sent on every attempt, and businessResult comes
                        // from the attempt that succeeds.
                        InnerInterface.AjouterLot(lot, out businessResult  );
                        return;
                    }
                    catch (Exception e)
                    {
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
                AfterCall("AjouterLot");
            }
        }
                
        /// <summary>
        /// Recupérer la liste des lots
        /// </summary>
        /// <returns>BusinessResult_T1_List_Lot</returns>
        public virtual  BusinessResult<List<Lot>> ChargerListeLots()
        {
            BeforeCall( "ChargerListeLots" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // No out parameter here: success or failure of the load is read from the
                        // returned BusinessResult<List<Lot>>.
                        return InnerInterface.ChargerListeLots();
                    }
                    catch (Exception e)
                    {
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
                AfterCall("ChargerListeLots");
            }
        }
                
        /// <summary>
        /// Charger liste des lots par Id et par Nr
        /// </summary>
        /// <param name="listeLotId">listeLotId(List_Guid)</param>
        /// <param name="listeNrLot">listeNrLot(List_String)</param>
        /// <returns>ListeLots</returns>
        public virtual  BusinessResult<List<Lot>> ChargerListeLotparIdEtNrLot(List<Guid> listeLotId, List<string> listeNrLot)
        {
            BeforeCall( "ChargerListeLotparIdEtNrLot" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // Both lists are forwarded together in a single call; how ids and lot
                        // numbers are combined is left to the service, not done here.
                        return InnerInterface.ChargerListeLotparIdEtNrLot(listeLotId, listeNrLot  );
                    }
                    catch (Exception e)
                    {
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
                AfterCall("ChargerListeLotparIdEtNrLot");
            }
        }
                
        /// <summary>
        /// Charger liste des lots par Id
        /// </summary>
        /// <param name="listeLotId">listeLotId(List_Guid)</param>
        /// <returns>ListeLots</returns>
        public virtual  BusinessResult<List<Lot>> ChargerListeLotsParLotId(List<Guid> listeLotId)
        {
            BeforeCall( "ChargerListeLotsParLotId" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // listeLotId is forwarded unchanged, and the BusinessResult<List<Lot>>
                        // comes back as the service built it.
                        return InnerInterface.ChargerListeLotsParLotId(listeLotId  );
                    }
                    catch (Exception e)
                    {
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
                AfterCall("ChargerListeLotsParLotId");
            }
        }
                
        /// <summary>
        /// Charger NrLots depuis liste id
        /// </summary>
        /// <param name="listeLotId">listeLotId(List_Guid)</param>
        /// <returns>BusinessResult_T1_Dictionary_T1_Guid_Type_T2_String_</returns>
        public virtual  BusinessResult<Dictionary<Guid, string>> ChargerNrLotsDepuisListeId(List<Guid> listeLotId)
        {
            BeforeCall( "ChargerNrLotsDepuisListeId" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The dictionary, keyed by lot Guid with a string value, is returned
                        // exactly as the inner call builds it.
                        return InnerInterface.ChargerNrLotsDepuisListeId(listeLotId  );
                    }
                    catch (Exception e)
                    {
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
                // Paired with the BeforeCall above through the same method name, and reached after
                // success or failure alike.
                AfterCall("ChargerNrLotsDepuisListeId");
            }
        }
                
    }
}
