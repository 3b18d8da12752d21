/*
 * Client-side forwarder for expedition print data: each public method passes its arguments
 * unchanged to the base class's InnerInterface and returns what comes back, a DataTable in five
 * methods and a ChampsUniquesExpedition in one. Every method uses the same frame: BeforeCall with
 * the method's name, a loop that repeats the inner call after a failure for as long as
 * OnExceptionCall approves another try, and AfterCall with the same name in a finally block. The
 * only per-call state is a local failure counter, and the retry decision is made in
 * ServiceProxyBase.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using static Lanlavik.GC.Common.RGIterationCst;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    /// <summary>
    /// Implements IImpressionExpeditionService by delegation, so it can be used wherever that
    /// interface is expected; every member is virtual, so a subclass can override the framing of a
    /// single call.
    /// </summary>
    public class IImpressionExpeditionService_Proxy : ServiceProxyBase<IImpressionExpeditionService>, IImpressionExpeditionService, IServiceBase
    {
        /// <summary>
        /// Adds nothing of its own: all four arguments go straight to ServiceProxyBase, which
        /// supplies InnerInterface and the hooks used below.
        /// </summary>
        public IImpressionExpeditionService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// The br out value reaches the caller only when the inner call returns normally; if the
        /// last exception is rethrown, the caller gets that exception and no result.
        /// </summary>
        public virtual DataTable ChargerPropositionColisage(Guid expeditionId, List<Guid> ordreDocumentId, List<string> champsImpression, out BusinessResult br)
        {
            base.BeforeCall("ChargerPropositionColisage");
            // Counts the failed attempts so far and is passed to OnExceptionCall, so the first
            // failure is reported as 0, the second as 1, and so on.
            int count = 0;
            try
            {
                // The loop has no bound of its own: it ends only when an inner call returns or
                // OnExceptionCall returns false.
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerPropositionColisage(expeditionId, ordreDocumentId, champsImpression, out br);
                    }
                    catch(Exception exception1)
                    {
                        // Trace with OnExceptionCall answering true, true, false: the inner call
                        // runs three times, OnExceptionCall receives the counts 0, 1 and 2, and
                        // the third exception is the one that escapes.
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            // A bare throw keeps the original stack trace of the failed inner
                            // call.
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                // Runs once per public call, after a success or after the final rethrow, and never
                // once per attempt, because the finally block sits outside the loop.
                base.AfterCall("ChargerPropositionColisage");
            }
        }

        public virtual DataTable ChargerPreparationProduit(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, out BusinessResult br)
        {
            base.BeforeCall("ChargerPreparationProduit");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerPreparationProduit(expeditionId, listeDocumentId, champsImpression, out br);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerPreparationProduit");
            }
        }

        public virtual ChampsUniquesExpedition ChargerInfosChampsUnique(Guid expeditionId, List<Guid> listeDocumentId, out BusinessResult br)
        {
            base.BeforeCall("ChargerInfosChampsUnique");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerInfosChampsUnique(expeditionId, listeDocumentId, out br);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerInfosChampsUnique");
            }
        }

        public virtual DataTable ChargerAvisExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, out BusinessResult br)
        {
            base.BeforeCall("ChargerAvisExpedition");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerAvisExpedition(expeditionId, listeDocumentId, champsImpression, out br);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerAvisExpedition");
            }
        }

        public virtual DataTable ChargerBordereauExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<Guid> listeColisageId, List<string> champsImpression, out BusinessResult br)
        {
            base.BeforeCall("ChargerBordereauExpedition");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerBordereauExpedition(expeditionId, listeDocumentId, listeColisageId, champsImpression, out br);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerBordereauExpedition");
            }
        }

        /// <summary>
        /// champsTri is passed through untouched; the proxy neither reads nor checks it.
        /// </summary>
        public virtual DataTable ChargerRecapPalette(Guid expeditionId, List<string> champsImpression, Dictionary<string, RGOrdreTri> champsTri, out BusinessResult br)
        {
            base.BeforeCall("ChargerRecapPalette");
            int count = 0;
            try
            {
                while(true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerRecapPalette(expeditionId, champsImpression, champsTri, out br);
                    }
                    catch(Exception exception1)
                    {
                        if(!base.OnExceptionCall(exception1, count))
                        {
                            throw;
                        }
                        count++;
                    }
                }
            }
            finally
            {
                base.AfterCall("ChargerRecapPalette");
            }
        }
    }
}
