/*
 * Implements the ICodeOnLineService contract on the client side. Each of the seven methods
 * declared here passes its arguments to the inherited InnerInterface and returns the result as
 * received, whether that is a plain BusinessResult, a CodeOnLine, a sequence of container formats,
 * a sequence of product Guids, a ProduitsCodeOnLineEnvoi or a boolean. Each call is bracketed by
 * BeforeCall and AfterCall with the method's name. In between, a loop repeats the inner call while
 * OnExceptionCall, given the exception and the number of failures so far, returns true, and a
 * false answer rethrows. The class holds no state beyond ServiceProxyBase, and the constructor
 * only forwards its four arguments to it.
 */
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Dispatcher;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine;
    
    /// <summary>
    /// Client proxy to use the ICodeOnLineService contract instance.
    /// </summary>
    public class ICodeOnLineService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ICodeOnLineService>, Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ICodeOnLineService
    {
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">Endpoint configuration name to use.</param>
        /// <param name="wcfFileConfig">The physical relative path of wcf configuration file.</param>
        /// <param name="context">Client context, to get client parameters of the WCF consumer service instance.</param>
        /// <param name="serviceProvider">Service provider, to bind current service instance.</param>
        public ICodeOnLineService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Forwards one CodeOnLine object and returns the non-generic BusinessResult from the inner
        /// call. codeOnLine is neither checked nor altered here.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SauverCodeOnLine(Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLine codeOnLine)
        {
            // Runs before the try, so an exception from BeforeCall skips both the inner call and
            // AfterCall.
            this.BeforeCall("SauverCodeOnLine");
            try
            {
                // Counts failed attempts, starting at 0 for the first failure, and is passed to
                // OnExceptionCall.
                int count = 0;
                // Exits only through the return or the throw below; this method puts no cap on the
                // number of attempts.
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult retour = this.InnerInterface.SauverCodeOnLine(codeOnLine);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        // A true answer means another attempt with the same codeOnLine; false
                        // means the exception propagates.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                // Runs once per call, either after success or after the final rethrow.
                this.AfterCall("SauverCodeOnLine");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Takes no arguments, so each retry is the identical request. The loaded CodeOnLine
        /// arrives wrapped in a BusinessResult.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLine> ChargerCodeOnLine()
        {
            this.BeforeCall("ChargerCodeOnLine");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLine> retour = this.InnerInterface.ChargerCodeOnLine();
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                this.AfterCall("ChargerCodeOnLine");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Returns the container formats as an IEnumerable inside a BusinessResult. The proxy does
        /// not enumerate or copy the sequence; it hands back the object it received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLineFormatContenant>> ChargerFormatContenant()
        {
            this.BeforeCall("ChargerFormatContenant");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.CodeOnLineFormatContenant>> retour = this.InnerInterface.ChargerFormatContenant();
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        // Example: if every attempt throws and OnExceptionCall returns true for
                        // counts 0 and 1 but false for 2, the inner call is made three times and
                        // the third exception is rethrown.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                this.AfterCall("ChargerFormatContenant");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Returns product identifiers as a sequence of Guid values; like the other loaders, it
        /// sends no arguments.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<System.Guid>> ChargerListeProduit()
        {
            this.BeforeCall("ChargerListeProduit");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<System.Guid>> retour = this.InnerInterface.ChargerListeProduit();
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                this.AfterCall("ChargerListeProduit");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Passes listeProduitId through as an IEnumerable of Guid. The proxy itself never
        /// enumerates it, and every retry passes the same sequence object again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<System.Guid>> FiltrerListeProduit(System.Collections.Generic.IEnumerable<System.Guid> listeProduitId)
        {
            this.BeforeCall("FiltrerListeProduit");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        // The filtered Guid sequence comes entirely from the inner call; nothing
                        // is intersected or deduplicated here.
                        Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<System.Guid>> retour = this.InnerInterface.FiltrerListeProduit(listeProduitId);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                this.AfterCall("FiltrerListeProduit");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// The boolean answer is wrapped in a BusinessResult, so the caller reads it from the
        /// result rather than from a plain return value.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle)
        {
            this.BeforeCall("EstFiltreArticleUtilise");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        // filtreTravauxArticle is forwarded as given, including a null or empty
                        // string.
                        Lanlavik.Data.BusinessResult<bool> retour = this.InnerInterface.EstFiltreArticleUtilise(filtreTravauxArticle);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        // Catching System.Exception means any failure, whether from reading
                        // InnerInterface or from the call itself, goes through OnExceptionCall.
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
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
                this.AfterCall("EstFiltreArticleUtilise");
            }
        }
        #endregion
        
        #region Base synchronous method proxy.
        
        /// <summary>
        /// Takes a List of Guid rather than the IEnumerable used by FiltrerListeProduit, and
        /// returns one ProduitsCodeOnLineEnvoi wrapped in a BusinessResult.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ProduitsCodeOnLineEnvoi> DonnerListeProduitCodeOnlineParListeProduitId(System.Collections.Generic.List<System.Guid> listeProduitId)
        {
            this.BeforeCall("DonnerListeProduitCodeOnlineParListeProduitId");
            try
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.ProduitsCodeOnLineEnvoi> retour = this.InnerInterface.DonnerListeProduitCodeOnlineParListeProduitId(listeProduitId);
                        return retour;
                    }
                    catch (System.Exception e)
                    {
                        if (this.OnExceptionCall(e, count))
                        {
                            count = (count + 1);
                        }
                        else
                        {
                            // The rethrow keeps the original stack trace, and AfterCall still runs
                            // in the finally below before the exception reaches the caller.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("DonnerListeProduitCodeOnlineParListeProduitId");
            }
        }
        #endregion
    }
}
