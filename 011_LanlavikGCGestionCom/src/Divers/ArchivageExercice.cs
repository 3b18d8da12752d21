/*
 * Client proxies for IArchiveExerciceService and IArchiveExerciceStreamingService. Each method
 * sends its call to InnerInterface and puts BeforeCall before it and AfterCall after it, both
 * given the method's own name. When the call throws, the method loops and calls again for as long
 * as OnExceptionCall accepts the failure. The first class returns BusinessResult values and the
 * second returns a StreamResponse, but both use the same retry shape.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Lanlavik.Data.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Entity;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Streaming;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Divers;

#endregion

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Each member of the contract is written out by hand with the same BeforeCall, retry loop and
    /// AfterCall shape, so a new contract method must copy that shape to behave the same.
    /// </summary>
    public class IArchiveExerciceService_Proxy : ServiceProxyBase<IArchiveExerciceService>, IArchiveExerciceService
    {
        public IArchiveExerciceService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context,serviceProvider) { }

        /// <summary>
        /// This call takes no arguments, so each retry sends the same request, and the list result
        /// is returned exactly as the inner interface produced it.
        /// </summary>
        public virtual BusinessResult<List<ArchiveExerciceListe>> ChargerListeArchiveExerciceListe()
        {
            // This literal matches the method name and the one given to AfterCall, so renaming the
            // method means updating both strings.
            BeforeCall("ChargerListeArchiveExerciceListe");
            try
            {
                // The counter holds the number of failures so far. The first failure reports 0 to
                // OnExceptionCall, the second reports 1, and so on.
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeArchiveExerciceListe();
                    }
                    catch (Exception exception)
                    {
                        // A bare throw rethrows the original exception with its stack trace. For
                        // example, if OnExceptionCall returns true twice and then false, the inner
                        // call runs three times and the third exception reaches the caller.
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                // This runs exactly once per proxy call, after a success or after the final
                // rethrow, however many attempts the loop made.
                AfterCall("ChargerListeArchiveExerciceListe");
            }
        }

        /// <summary>
        /// All three arguments are sent unchanged on every attempt, so a retry repeats the
        /// archiving request with the same company, year and reason values.
        /// </summary>
        public virtual BusinessResult ArchiverExerciceParId(Guid entrepriseFacturanteId, Guid exerciceId, OrigineArchiveEnum motifArchivage)
        {
            BeforeCall("ArchiverExerciceParId");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ArchiverExerciceParId(entrepriseFacturanteId, exerciceId, motifArchivage);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ArchiverExerciceParId");
            }
        }

        /// <summary>
        /// Every retry receives the same list reference, and nothing here copies the list or checks
        /// it for null or emptiness before sending it.
        /// </summary>
        public virtual BusinessResult ArchiverListeExercice(List<ArchiveExerciceListe> listeExercice)
        {
            BeforeCall("ArchiverListeExercice");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ArchiverListeExercice(listeExercice);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ArchiverListeExercice");
            }
        }
    }

    /// <summary>
    /// Streaming counterpart, kept as a separate proxy class over its own contract but using the
    /// same call hooks and retry loop.
    /// </summary>
    public class IArchiveExerciceStreamingService_Proxy : ServiceProxyBase<IArchiveExerciceStreamingService>, IArchiveExerciceStreamingService
    {
        public IArchiveExerciceStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context,serviceProvider) { }

        /// <summary>
        /// The StreamResponse is returned as received; nothing here reads, wraps or disposes it, so
        /// handling the stream is left to the caller.
        /// </summary>
        public virtual StreamResponse ChargerListeDetail(ArchiveExerciceParameters parameter)
        {
            BeforeCall("ChargerListeDetail");
            try
            {
                int tentative = 0;
                while (true)
                {
                    try
                    {
                        return InnerInterface.ChargerListeDetail(parameter);
                    }
                    catch (Exception exception)
                    {
                        if (!OnExceptionCall(exception, tentative))
                            throw;
                        // Only failures increase the counter; a successful return leaves the loop
                        // immediately, so the value never counts successes.
                        tentative++;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeDetail");
            }
        }
    }

}
