/*
 * Wraps every operation of IParamStockService in the same pattern as IMvtStockService_Proxy. Each
 * call is preceded by BeforeCall with the operation name, runs inside a retry loop on
 * InnerInterface, and is closed by AfterCall in a finally block. The operations read and save
 * stock settings and display flags. Some report errors through an out BusinessResult, others
 * return a BusinessResult or BusinessResult<bool> directly, and the proxy passes each shape
 * through unchanged. Whether a failed call is tried again is decided only by OnExceptionCall,
 * which receives the exception and the count of failures so far; otherwise the exception is
 * rethrown.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    #region IParamStockService_Proxy
    /// <summary>
    /// Stands in for IParamStockService wherever that interface is expected. Because every member
    /// is virtual, one operation can be overridden without losing the shared call bracketing of the
    /// others.
    /// </summary>
    public class IParamStockService_Proxy : ServiceProxyBase<IParamStockService>, IParamStockService
    {
        /// <summary>
        /// Hands the endpoint name, configuration file, client context and service provider to
        /// ServiceProxyBase unchanged. This class adds no fields, so all connection state sits in
        /// the base.
        /// </summary>
        public IParamStockService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base( endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Sends nrPiece to the inner service and returns the Int32 it gives back. If a first
        /// attempt throws and OnExceptionCall allows a retry, the same nrPiece is sent a second
        /// time.
        /// </summary>
        public virtual Int32 RenvoyerEtIncrementerNrPiece(Int32 nrPiece, out Lanlavik.Data.BusinessResult businessResult)
        {
            // Marks the start of the whole proxy call, not of each attempt. With two attempts
            // there is still only one BeforeCall and one AfterCall.
            base.BeforeCall("RenvoyerEtIncrementerNrPiece");
            
            try
            {
                // Starts at 0 for every call, so retries earlier in the same proxy instance do not
                // count against this call.
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        // A successful return exits both the loop and the try, and the finally
                        // still runs before the value reaches the caller.
                        return base.InnerInterface.RenvoyerEtIncrementerNrPiece(nrPiece, out businessResult);
                    }
                    catch(Exception exception)
                    {
                        // A true result increments the counter and loops back for another attempt.
                        // A false result falls through to the rethrow below.
                        if(OnExceptionCall(exception, iNbTentatives))
                        {
                            iNbTentatives++;
                        }
                        else
                        {
                            // Keeps the original exception and stack trace intact for the caller.
                            throw;
                        }
                    }
                }
            }
            finally 
            {
                // Runs whether the call returned or threw, so the name passed here must match the
                // one given to BeforeCall for the pair to line up.
                base.AfterCall("RenvoyerEtIncrementerNrPiece");
            }
        }

        /// <summary>
        /// Takes no input and returns the stored boolean, with errors reported through
        /// businessResult by the inner call.
        /// </summary>
        public virtual System.Boolean VoirMsgMiseBtHabillage(out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("VoirMsgMiseBtHabillage");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.VoirMsgMiseBtHabillage(out businessResult);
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
                base.AfterCall("VoirMsgMiseBtHabillage");
            }
        }

        /// <summary>
        /// Writes the flag that VoirMsgMiseBtHabillage reads back. Being void, it leaves the loop
        /// by break after the first attempt that does not throw.
        /// </summary>
        public virtual void SauverVoirMsgMiseBtHabillage(System.Boolean valeurParam, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverVoirMsgMiseBtHabillage");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverVoirMsgMiseBtHabillage(valeurParam, out businessResult);
                        // Without this break, a successful save would be repeated indefinitely,
                        // because nothing else ends the loop on success.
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
                base.AfterCall("SauverVoirMsgMiseBtHabillage");
            }
        }

        /// <summary>
        /// Reads a second flag in the same way as VoirMsgMiseBtHabillage, out parameter included.
        /// </summary>
        public virtual System.Boolean VoirMsgMiseBtVracCial(out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("VoirMsgMiseBtVracCial");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.VoirMsgMiseBtVracCial(out businessResult);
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
                base.AfterCall("VoirMsgMiseBtVracCial");
            }
        }

        /// <summary>
        /// Saves the flag read by VoirMsgMiseBtVracCial. The retry rule is identical, so a retried
        /// attempt resends the same valeurParam.
        /// </summary>
        public virtual void SauverVoirMsgMiseBtVracCial(System.Boolean valeurParam, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverVoirMsgMiseBtVracCial");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverVoirMsgMiseBtVracCial(valeurParam, out businessResult);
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
                base.AfterCall("SauverVoirMsgMiseBtVracCial");
            }
        }

        /// <summary>
        /// Unlike the two readers above, this reader returns its flag and error together in a
        /// BusinessResult&lt;bool&gt;. There is no out parameter here.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Boolean> VoirMsgMiseBtEffervescentSansAddition()
        {
            base.BeforeCall("VoirMsgMiseBtEffervescentSansAddition");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.VoirMsgMiseBtEffervescentSansAddition();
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
                base.AfterCall("VoirMsgMiseBtEffervescentSansAddition");
            }
        }

        /// <summary>
        /// Its counterpart saver returns a plain BusinessResult instead of using an out parameter,
        /// so the return statement replaces the break used by the void savers.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverVoirMsgMiseBtEffervescentSansAddition(System.Boolean valeurParam)
        {
            base.BeforeCall("SauverVoirMsgMiseBtEffervescentSansAddition");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.SauverVoirMsgMiseBtEffervescentSansAddition(valeurParam);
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
                base.AfterCall("SauverVoirMsgMiseBtEffervescentSansAddition");
            }
        }

        /// <summary>
        /// Saves a boolean setting through an out BusinessResult, following the same
        /// break-on-success loop as the other void savers.
        /// </summary>
        public virtual void SauverValorisationStock(System.Boolean valeurParam, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverValorisationStock");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverValorisationStock(valeurParam, out businessResult);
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
                base.AfterCall("SauverValorisationStock");
            }
        }

        /// <summary>
        /// Returns the ParamStock object exactly as the inner service produces it. The proxy
        /// neither copies it nor checks it for null.
        /// </summary>
        public virtual ParamStock ChargerParamStock(out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerParamStock");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParamStock(out businessResult);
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
                base.AfterCall("ChargerParamStock");
            }
        }

        /// <summary>
        /// Has the same shape as ChargerParamStock but calls a different inner operation. Each
        /// reaches BeforeCall and AfterCall under its own name.
        /// </summary>
        public virtual ParamStock ChargerParamStockComplet(out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerParamStockComplet");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParamStockComplet(out businessResult);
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
                base.AfterCall("ChargerParamStockComplet");
            }
        }

        /// <summary>
        /// Forwards both the ParamStock and the ContexteJournal in one call. On a retry the same
        /// two objects are sent again together.
        /// </summary>
        public virtual void SauverParamStock(ParamStock paramStock, Lanlavik.GC.Common.Divers.ContexteJournal contexteJournal, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverParamStock");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverParamStock(paramStock, contexteJournal, out businessResult);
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
                base.AfterCall("SauverParamStock");
            }
        }

        /// <summary>
        /// Loads by Guid and reports errors through the out parameter br. Only the parameter name
        /// differs from the businessResult used elsewhere in this file.
        /// </summary>
        public virtual ParamEditionSimpl ChargerParamEditionSimplParId(System.Guid id, out Lanlavik.Data.BusinessResult br)
        {
            base.BeforeCall("ChargerParamEditionSimplParId");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerParamEditionSimplParId(id, out br);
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
                base.AfterCall("ChargerParamEditionSimplParId");
            }
        }

        /// <summary>
        /// Saves a ConsultStockParam object that ChargerConsultStockParam can read back. A failure
        /// that OnExceptionCall declines is rethrown before businessResult is ever assigned.
        /// </summary>
        public virtual void SauverConsultStockParam(ConsultStockParam consultStockParam, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverConsultStockParam");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverConsultStockParam(consultStockParam, out businessResult);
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
                base.AfterCall("SauverConsultStockParam");
            }
        }

        /// <summary>
        /// Returns the ConsultStockParam from the inner call unchanged, with businessResult filled
        /// by the same call.
        /// </summary>
        public virtual ConsultStockParam ChargerConsultStockParam(out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("ChargerConsultStockParam");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerConsultStockParam(out businessResult);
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
                base.AfterCall("ChargerConsultStockParam");
            }
        }

        /// <summary>
        /// Sends both print flags in a single call, imprimerBonCommande first. Both are bool, so
        /// swapping them would still compile.
        /// </summary>
        public virtual void SauverParamImpressionCarnetCmd(System.Boolean imprimerBonCommande, System.Boolean imprimerBonReservation, out Lanlavik.Data.BusinessResult businessResult)
        {
            base.BeforeCall("SauverParamImpressionCarnetCmd");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.SauverParamImpressionCarnetCmd(imprimerBonCommande, imprimerBonReservation, out businessResult);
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
                base.AfterCall("SauverParamImpressionCarnetCmd");
            }
        }

        /// <summary>
        /// Sets one boolean option and reports errors through gestionErreurs. It is void, so
        /// success leaves the loop by break.
        /// </summary>
        public virtual void ModifierEmbalStockSaisieDoc(System.Boolean embalStockSaisieDoc, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            base.BeforeCall("ModifierEmbalStockSaisieDoc");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.ModifierEmbalStockSaisieDoc(embalStockSaisieDoc, out gestionErreurs);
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
                base.AfterCall("ModifierEmbalStockSaisieDoc");
            }
        }

        /// <summary>
        /// Has the same shape as ModifierEmbalStockSaisieDoc for a different option. The operation
        /// name given to BeforeCall and AfterCall is the only other difference.
        /// </summary>
        public virtual void ModifierCondiStockSaisieDoc(System.Boolean condiStockSaisieDoc, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            base.BeforeCall("ModifierCondiStockSaisieDoc");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.ModifierCondiStockSaisieDoc(condiStockSaisieDoc, out gestionErreurs);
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
                base.AfterCall("ModifierCondiStockSaisieDoc");
            }
        }

        /// <summary>
        /// Is the third option setter of the same shape. Each attempt's exception is judged by
        /// OnExceptionCall with that call's own counter.
        /// </summary>
        public virtual void ModifierPalStockSaisieDoc(System.Boolean palStockSaisieDoc, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            base.BeforeCall("ModifierPalStockSaisieDoc");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        base.InnerInterface.ModifierPalStockSaisieDoc(palStockSaisieDoc, out gestionErreurs);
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
                base.AfterCall("ModifierPalStockSaisieDoc");
            }
        }

        /// <summary>
        /// Returns its flag inside a BusinessResult&lt;bool&gt;, in the same way as
        /// VoirMsgMiseBtEffervescentSansAddition.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Boolean> VoirMsgMiseBtBiere()
        {
            base.BeforeCall("VoirMsgMiseBtBiere");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.VoirMsgMiseBtBiere();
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
                base.AfterCall("VoirMsgMiseBtBiere");
            }
        }

        /// <summary>
        /// Saves the flag read by VoirMsgMiseBtBiere and returns the inner BusinessResult directly.
        /// The finally block still records AfterCall after that value is produced.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverVoirMsgMiseBtBiere(System.Boolean valeurParam)
        {
            base.BeforeCall("SauverVoirMsgMiseBtBiere");
            
            try
            {
                int iNbTentatives = 0;
                
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.SauverVoirMsgMiseBtBiere(valeurParam);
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
                base.AfterCall("SauverVoirMsgMiseBtBiere");
            }
        }
    }
    #endregion
}
