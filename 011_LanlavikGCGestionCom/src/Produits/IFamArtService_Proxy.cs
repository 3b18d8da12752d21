/*
 * Client-side proxy for IFamArtService that forwards each contract call to InnerInterface, which
 * comes from ServiceProxyBase, and wraps every call in the same retry pattern. Each method runs
 * BeforeCall under its own name, then loops: it calls the inner method, and if that throws it asks
 * OnExceptionCall, with the exception and the number of failures so far, whether to try again,
 * rethrowing when the answer is false. A finally block then calls AfterCall with the same name.
 * Results come back either as an out BusinessResult or as a BusinessResult<T> return value, passed
 * through from the inner call without inspection.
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
    /// Définition du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="IFamArtService"/>.
    /// </summary>
    public class IFamArtService_Proxy : ServiceProxyBase<IFamArtService>, IFamArtService
    {
        /// <summary>
        /// Constructeur du Client de l'interface s'interfaçant avec le service WCF exposant le contrat de service <see cref="IFamArtService"/>.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom du point de terminaison</param>
        /// <param name="wcfFileConfig">Fichier de configuration WCF</param>
        /// <param name="context">Contexte du service (ex : dataContext = DataModel)</param>
        /// <param name="serviceProvider">Fournisseur de service</param>
        public IFamArtService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,
            ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Supprimer
        /// </summary>
        /// <param name="famArtId">famArtId(Guid)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        public virtual void Supprimer(Guid famArtId, out BusinessResult businessResult)
        {
            // BeforeCall sits outside the retry loop, so it runs once per public call however many
            // attempts follow; the same name string is passed to AfterCall in the finally block so
            // the two bracket the whole operation.
            BeforeCall( "Supprimer" );
            try
            {
                // numRappel counts failed attempts: it is 0 when the first exception reaches
                // OnExceptionCall, 1 on the second, and so on, and it starts over for every public
                // call.
                int numRappel = 0;
                // The loop has no exit condition of its own; it ends only through the return after
                // a successful inner call or through the rethrow.
                while( true )
                {
                    try
                    {
                        // Each retry sends the same famArtId again; businessResult is assigned by
                        // this call, and when the call throws the method leaves through the
                        // exception, so no unassigned out value ever reaches the caller.
                        InnerInterface.Supprimer(famArtId, out businessResult  );
                        // Without this return the void call would stay in the while loop and call
                        // Supprimer again after it had succeeded.
                        return;
                    }
                    catch (Exception e)
                    {
                        // OnExceptionCall decides from the exception and the attempt count whether
                        // to retry; for example, two failures followed by a success call it with 0
                        // and then 1, and the caller gets the third attempt's result.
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
                // Runs exactly once, after a success or after a rethrow, whatever number of
                // retries happened before.
                AfterCall("Supprimer");
            }
        }

        /// <summary>
        /// Sauver depuis Famille
        /// </summary>
        /// <param name="famArt">famArt</param>
        /// <param name="idFamille">idFamille</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        public virtual void Sauver(FamArt famArt, out Guid idFamille, out BusinessResult businessResult)
        {
            BeforeCall( "Sauver" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // idFamille and businessResult are both filled by the inner call; a retry
                        // reassigns them, so only the values from the attempt that succeeds reach
                        // the caller.
                        InnerInterface.Sauver(famArt, out idFamille, out businessResult  );
                        // Needed to leave the loop, since Sauver returns nothing and the loop
                        // would otherwise repeat the save.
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
                AfterCall("Sauver");
            }
        }

        
        /// <summary>
        /// Charger par ID
        /// </summary>
        /// <param name="famArtId">famArtId(Guid)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        /// <returns>FamArt</returns>
        public virtual  FamArt ChargerParId(Guid famArtId, out BusinessResult businessResult)
        {
            BeforeCall( "ChargerParId" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The FamArt is returned exactly as the inner call gives it; no check on
                        // its value is made here, so any missing entity shows only through the
                        // returned object and businessResult.
                        return InnerInterface.ChargerParId(famArtId, out businessResult  );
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
                AfterCall("ChargerParId");
            }
        }
                
        /// <summary>
        /// Charger la liste de toutes les familles articles
        /// </summary>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        /// <returns>List_FamArt</returns>
        public virtual  List<FamArt> ChargerListe(out BusinessResult businessResult)
        {
            BeforeCall( "ChargerListe" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // The list is passed straight through from the inner call, together with
                        // the businessResult it assigns.
                        return InnerInterface.ChargerListe(out businessResult  );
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
                AfterCall("ChargerListe");
            }
        }
                
        /// <summary>
        /// Mettre à jour le libellé d'une famille article par substitution répertoire
        /// </summary>
        /// <param name="famArtId">famArtId(Guid)</param>
        /// <param name="libelle">libelle(String)</param>
        /// <param name="br">br(BusinessResult)</param>
        public virtual void MajLibSubst(Guid famArtId, string libelle, out BusinessResult br)
        {
            BeforeCall( "MajLibSubst" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // famArtId and libelle are forwarded unchanged, with no check beforehand,
                        // so null or empty labels reach the service as given; br is assigned by
                        // this call.
                        InnerInterface.MajLibSubst(famArtId, libelle, out br  );
                        return;
                    }
                    catch (Exception e)
                    {
                        // When OnExceptionCall returns false, the bare throw rethrows the caught
                        // exception with its original stack trace, and the finally block still
                        // calls AfterCall.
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
                AfterCall("MajLibSubst");
            }
        }
                
        /// <summary>
        /// Fonction qui renvoie la liste des familles articles selon une liste d'identifiants de ces familles articles.
        /// </summary>
        /// <param name="famArtIds">famArtIds(List_Guid)</param>
        /// <param name="businessResult">businessResult(BusinessResult)</param>
        /// <returns>List_FamArt</returns>
        public virtual  List<FamArt> ChargerListeParIds(List<Guid> famArtIds, out BusinessResult businessResult)
        {
            BeforeCall( "ChargerListeParIds" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        // famArtIds is forwarded as is, so an empty or null list reaches the
                        // service unchanged, and every retry resends the same list.
                        return InnerInterface.ChargerListeParIds(famArtIds, out businessResult  );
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
                AfterCall("ChargerListeParIds");
            }
        }
                
        /// <summary>
        /// Unlike the methods above, the outcome comes back in a
        /// BusinessResult&lt;List&lt;FamArt&gt;&gt; return value rather than an out parameter, so a
        /// successful retry simply supplies the whole result.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FamArt>> ChargerFamilleChampagne()
        {
            BeforeCall( "ChargerFamilleChampagne" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        return InnerInterface.ChargerFamilleChampagne();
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
                AfterCall("ChargerFamilleChampagne");
            }
        }
        
        /// <summary>
        /// listeFamilleChampagne is passed to the inner call on every attempt, and the
        /// BusinessResult&lt;List&lt;FamArt&gt;&gt; it returns is handed back unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FamArt>> DeterminerFamillesChampagneACreer(System.Collections.Generic.List<FamArt> listeFamilleChampagne)
        {
            BeforeCall( "DeterminerFamillesChampagneACreer" );
            try
            {
                int numRappel = 0;
                while( true )
                {
                    try
                    {
                        return InnerInterface.DeterminerFamillesChampagneACreer(listeFamilleChampagne);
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
                // Uses the same name as the BeforeCall above, so the pair brackets all attempts of
                // this call.
                AfterCall("DeterminerFamillesChampagneACreer");
            }
        }
    }
}
