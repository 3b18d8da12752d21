/*
 * Wraps every operation of IMvtStockService so that callers reach the service through
 * InnerInterface, which ServiceProxyBase supplies, with bookkeeping and retry around each call.
 * Each method takes the same path. It calls BeforeCall with its own name, then runs a loop that
 * forwards the arguments unchanged to the inner interface. On any exception it asks
 * OnExceptionCall whether to try again, and it ends in a finally block that calls AfterCall with
 * the same name. The attempt counter is local to each call, so retries share no state between
 * methods or calls. Results and out values come straight from the inner call without change.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    #region IMvtStockService_Proxy
    /// <summary>
    /// Implements IMvtStockService itself, so it can be handed to any code that expects the service
    /// contract. Every member is virtual, so a subclass can change one operation and keep the retry
    /// wrapping of the rest.
    /// </summary>
    public class IMvtStockService_Proxy : ServiceProxyBase<IMvtStockService>, IMvtStockService
    {
        /// <summary>
        /// Passes all four arguments straight to ServiceProxyBase and stores nothing of its own.
        /// The endpoint setup and InnerInterface therefore depend entirely on the base class.
        /// </summary>
        public IMvtStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base( endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Forwards a save and returns both the new identifier and the business result through out
        /// parameters. The method is void, so the loop is left by break rather than by return.
        /// </summary>
        public virtual void SauverMvtStock(MvtStock MvtStockASauver, out System.Guid idMvtStock, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Runs once per proxy call, outside the retry loop, so retries do not repeat it. The
            // AfterCall in the finally block is its matching partner.
            base.BeforeCall("SauverMvtStock");
            
            try
            {
                // Counts failed attempts so far. It is 0 when the first failure reaches
                // OnExceptionCall, 1 for the second failure, and so on.
                int iNbTentatives = 0;
                
                // The loop has no limit of its own and ends only by break on success or by the
                // rethrow. How many retries happen therefore rests entirely on what
                // OnExceptionCall returns.
                while(true)
                {
                    try
                    {
                        // The out values are assigned only when this call returns normally. After
                        // a retried failure, the caller sees just the values from the attempt that
                        // succeeded.
                        base.InnerInterface.SauverMvtStock(MvtStockASauver, out idMvtStock, out businessResult);
                        // Leaves the loop after a successful call. Without this line, the same
                        // save would be sent again on every pass.
                        break;
                    }
                    catch(Exception exception)
                    {
                        // Worked case: the first attempt throws, OnExceptionCall(ex, 0) returns
                        // true, the counter becomes 1 and the save is sent again. If that attempt
                        // also throws and OnExceptionCall(ex, 1) returns false, the exception goes
                        // to the caller.
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
                        }
                        else
                        {
                            // A bare throw hands the caller the original exception with its stack
                            // trace, instead of starting a new trace here.
                            throw;
                        }
                    }
                }
            }
            finally 
            {
                // Runs both on success and on the rethrow, so each BeforeCall is paired with
                // exactly one AfterCall under the same name.
                base.AfterCall("SauverMvtStock");
            }
        }

        /// <summary>
        /// Uses the same wrapping as the save. A retry sends the same MvtStockAModifier object
        /// again, and businessResult reflects only the attempt that returned.
        /// </summary>
        public virtual void ModifierMvtStock(MvtStock MvtStockAModifier, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ModifierMvtStock");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.ModifierMvtStock(MvtStockAModifier, out businessResult);
                        break;
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ModifierMvtStock");
            }
        }

        /// <summary>
        /// Deletes by identifier under the same retry rule. If every permitted attempt throws,
        /// businessResult is never assigned and the caller receives the exception instead.
        /// </summary>
        public virtual void SupprimerParId(System.Guid IdMvtStock, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SupprimerParId");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SupprimerParId(IdMvtStock, out businessResult);
                        break;
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("SupprimerParId");
            }
        }

        public virtual System.Collections.Generic.List<EnteteMvtListe> ChargerListeIEnteteMvtListe(Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie saisie, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            base.BeforeCall("ChargerListeIEnteteMvtListe");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        // Returning from inside the try leaves the loop without a break, and the
                        // enclosing finally still runs, so AfterCall happens after the list has
                        // been produced.
                        return base.InnerInterface.ChargerListeIEnteteMvtListe(saisie, out gestionErreur);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChargerListeIEnteteMvtListe");
            }
        }

        /// <summary>
        /// Unlike the method above, this one returns its outcome as a BusinessResult wrapping the
        /// list rather than through an out parameter. Both saisie and eRPApplication are forwarded
        /// unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<EnteteMvtListe>> ChargerListeIEnteteMvtListeSelonAppli(Lanlavik.GC.GestionCom.Stock.StockCst.IEnteteMvtSaisie saisie, Lanlavik.GC.Common.ERPApplicationEnum eRPApplication)
        {
            base.BeforeCall("ChargerListeIEnteteMvtListeSelonAppli");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeIEnteteMvtListeSelonAppli(saisie, eRPApplication);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChargerListeIEnteteMvtListeSelonAppli");
            }
        }

        /// <summary>
        /// Returns the inner service's boolean as it is, with gestionErreur filled by the same
        /// call.
        /// </summary>
        public virtual bool ExistenceNomenIdMvtStockDetail(System.Guid nomenclatureId, out Lanlavik.Data.BusinessResult gestionErreur)
        {
            base.BeforeCall("ExistenceNomenIdMvtStockDetail");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ExistenceNomenIdMvtStockDetail(nomenclatureId, out gestionErreur);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ExistenceNomenIdMvtStockDetail");
            }
        }

        /// <summary>
        /// Loads by technical identifier. On a retry the same idTechniqueACharger is sent again.
        /// </summary>
        public virtual MvtStock ChargerMvtStock(System.Guid idTechniqueACharger, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerMvtStock");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerMvtStock(idTechniqueACharger, out businessResult);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChargerMvtStock");
            }
        }

        /// <summary>
        /// Passes ProduitId and LotId in this order to the inner method. Swapping them would still
        /// compile because both are Guid.
        /// </summary>
        public virtual System.Collections.Generic.List<MvtStockDetail> ChargerListeMvtStockDetailSuivantProduitId(System.Guid ProduitId, System.Guid LotId, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerListeMvtStockDetailSuivantProduitId");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeMvtStockDetailSuivantProduitId(ProduitId, LotId, out businessResult);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChargerListeMvtStockDetailSuivantProduitId");
            }
        }

        /// <summary>
        /// Looks up by the integer nrPiece and returns whatever MvtStock the inner call gives back,
        /// null included.
        /// </summary>
        public virtual MvtStock ChargerMvtStockParNrPiece(int nrPiece, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerMvtStockParNrPiece");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerMvtStockParNrPiece(nrPiece, out businessResult);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChargerMvtStockParNrPiece");
            }
        }

        /// <summary>
        /// The boolean answer and any error come back together in one BusinessResult&lt;bool&gt;,
        /// so there is no out parameter to assign.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Boolean> EstMvtStockDetail(System.Guid produitId)
        {
            base.BeforeCall("EstMvtStockDetail");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.EstMvtStockDetail(produitId);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("EstMvtStockDetail");
            }
        }

        /// <summary>
        /// The state identifier is a string passed through untouched. The returned BusinessResult
        /// is the only outcome channel apart from an exception.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult ChangerEtatSynchroId(System.Guid mvtStockDetailId, string etatSynchronisationId)
        {
            base.BeforeCall("ChangerEtatSynchroId");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChangerEtatSynchroId(mvtStockDetailId, etatSynchronisationId);
                    }
                    catch(Exception exception)
                    {
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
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
                base.AfterCall("ChangerEtatSynchroId");
            }
        }
    }
    #endregion
}
