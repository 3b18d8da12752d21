/*
 * Client-side proxies that forward each operation to the inner service channel exposed as
 * InnerInterface by ServiceProxyBase, and wrap every call in one fixed sequence. BeforeCall
 * receives the operation name, a loop invokes the inner method, and AfterCall runs in a finally
 * block. When the inner call throws, OnExceptionCall receives the exception and the number of
 * retries made so far: true means call again, false means rethrow. The first proxy wraps a single
 * reference-data load that returns a business result through an out parameter. The second wraps a
 * SOAP contract whose operations come as synchronous and Task-returning pairs.
 */
namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// IGestionComDataProviderService
    /// </summary>													
    public class IGestionComDataProviderService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IGestionComDataProviderService>, IGestionComDataProviderService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// IGestionComDataProviderService
        /// </summary>													
		public IGestionComDataProviderService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// ChargerDonneesReference
        /// </summary>													
        public virtual GestionComDonneesRef ChargerDonneesReference(global::System.Collections.Generic.List<string> listeIdEntite, out Lanlavik.Data.BusinessResult businessResult)
        {
            // BeforeCall sits before the try, so it runs once per public call and is not repeated
            // on retries. If BeforeCall itself throws, the finally is never entered and AfterCall
            // does not run for that call.
            BeforeCall("ChargerDonneesReference");
            // Counts the retries already granted and starts at 0 for the first attempt. It is
            // passed to OnExceptionCall so the hook can base its decision on how many times the
            // call has already been repeated.
            int repeatCount = 0;
            try
            {
                // The loop exits only through the return after a successful inner call or through
                // the rethrow. It sets no retry limit of its own, so the number of attempts
                // depends entirely on what OnExceptionCall returns.
                while (true)
                {
                    try
                    {
                        // businessResult is assigned by the inner call. The only normal exit is
                        // the return right after this call succeeds, so the out parameter is set
                        // whenever the method returns. The same listeIdEntite list is passed again
                        // on every retry.
                        GestionComDonneesRef returnVal = base.InnerInterface.ChargerDonneesReference(listeIdEntite, out businessResult);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        // The hook sees repeatCount before it is incremented. Example: a hook that
                        // answers true while repeatCount is below 2 lets the call run three times.
                        // The failures report 0, 1 and 2, and the third failure is rethrown.
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            // Incrementing only after the hook approves keeps repeatCount equal to
                            // the number of retries already made, not the number of attempts.
                            repeatCount++;
                        }
                        else
                        {
                            // A bare throw rethrows the caught exception with its original stack
                            // trace, so the caller sees exactly what the inner service raised,
                            // without a wrapper.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs once per public call, after a success or after the final rethrow, however
                // many retries happened in between.
                AfterCall("ChargerDonneesReference");
            }
        }
    }
}

namespace Lanlavik.GC.GestionCom.wsrvDossierCptaNet
{
    /// <summary>
    /// wsrvDossierCptaNetSoap
    /// </summary>													
    public class wsrvDossierCptaNetSoap_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<wsrvDossierCptaNetSoap>, wsrvDossierCptaNetSoap
    {
        /// <summary>
        /// wsrvDossierCptaNetSoap
        /// </summary>													
		public wsrvDossierCptaNetSoap_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// MAJDossier
        /// </summary>													
        public virtual MAJDossierResponse MAJDossier(MAJDossierRequest request)
        {
            // This class implements only the service contract and not IServiceBase. It uses the
            // same bracket-and-retry sequence, keyed by the name string passed to BeforeCall and
            // AfterCall.
            BeforeCall("MAJDossier");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The request argument is passed unchanged on every attempt; the proxy
                        // does not rebuild it between retries.
                        MAJDossierResponse returnVal = base.InnerInterface.MAJDossier(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
                        }
                        else
                        {
                            // A refusal from OnExceptionCall ends the loop here, and control
                            // passes to the finally before the exception leaves the method.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("MAJDossier");
            }
        }

        /// <summary>
        /// MAJDossierAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<MAJDossierResponse> MAJDossierAsync(MAJDossierRequest request)
        {
            // For the Task-returning variants, the hooks bracket only the creation of the task.
            // AfterCall runs as soon as the task is handed back, which can be before the remote
            // operation has finished.
            BeforeCall("MAJDossierAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Only exceptions thrown synchronously while obtaining the task reach the
                        // catch below and can be retried. A failure reported later through the
                        // returned task goes to whoever awaits it and never reaches
                        // OnExceptionCall.
                        global::System.Threading.Tasks.Task<MAJDossierResponse> returnVal = base.InnerInterface.MAJDossierAsync(request);
                        // The task is returned without being awaited, so its eventual result or
                        // fault goes straight to the caller.
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJDossierAsync");
            }
        }

        /// <summary>
        /// MAJDossierEtPj
        /// </summary>													
        public virtual MAJDossierEtPjResponse MAJDossierEtPj(MAJDossierEtPjRequest request)
        {
            // Each operation passes its own name to BeforeCall and AfterCall, and the Async
            // variants use a separate name with the suffix. This lets the hooks tell a synchronous
            // call from its Task-returning twin.
            BeforeCall("MAJDossierEtPj");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        MAJDossierEtPjResponse returnVal = base.InnerInterface.MAJDossierEtPj(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        // The exception passed here is the one caught on the current attempt.
                        // Earlier failures of the same call are not accumulated, so the hook only
                        // sees the latest one plus the retry count.
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJDossierEtPj");
            }
        }

        /// <summary>
        /// MAJDossierEtPjAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<MAJDossierEtPjResponse> MAJDossierEtPjAsync(MAJDossierEtPjRequest request)
        {
            // The name given here and in the finally below must match, so that BeforeCall and
            // AfterCall can pair up for this operation.
            BeforeCall("MAJDossierEtPjAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The retry here covers only a synchronous failure to start the operation;
                        // the work the task represents is not restarted by this loop.
                        global::System.Threading.Tasks.Task<MAJDossierEtPjResponse> returnVal = base.InnerInterface.MAJDossierEtPjAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJDossierEtPjAsync");
            }
        }

        /// <summary>
        /// ChargeMAJDossier
        /// </summary>													
        public virtual ChargeMAJDossierResponse ChargeMAJDossier(ChargeMAJDossierRequest request)
        {
            // Same retry sequence as MAJDossier; only the inner operation and the name reported to
            // the hooks differ.
            BeforeCall("ChargeMAJDossier");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        ChargeMAJDossierResponse returnVal = base.InnerInterface.ChargeMAJDossier(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
                        }
                        else
                        {
                            // The exception leaves the method only after AfterCall in the finally
                            // has run, so the hooks see a completed bracket even for failed calls.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargeMAJDossier");
            }
        }

        /// <summary>
        /// ChargeMAJDossierAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<ChargeMAJDossierResponse> ChargeMAJDossierAsync(ChargeMAJDossierRequest request)
        {
            // Like the other Async variants, the hook bracket closes once the task exists, not
            // when it completes.
            BeforeCall("ChargeMAJDossierAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<ChargeMAJDossierResponse> returnVal = base.InnerInterface.ChargeMAJDossierAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("ChargeMAJDossierAsync");
            }
        }

        /// <summary>
        /// ChargeMAJDossierEtPj
        /// </summary>													
        public virtual ChargeMAJDossierEtPjResponse ChargeMAJDossierEtPj(ChargeMAJDossierEtPjRequest request)
        {
            // When the first attempt succeeds, repeatCount stays 0, OnExceptionCall is never
            // called, and the sequence is BeforeCall, inner call, AfterCall.
            BeforeCall("ChargeMAJDossierEtPj");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        ChargeMAJDossierEtPjResponse returnVal = base.InnerInterface.ChargeMAJDossierEtPj(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            // A retry loops back and calls the inner operation again immediately;
                            // any delay between attempts must come from OnExceptionCall itself.
                            repeatCount++;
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
                AfterCall("ChargeMAJDossierEtPj");
            }
        }

        /// <summary>
        /// ChargeMAJDossierEtPjAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<ChargeMAJDossierEtPjResponse> ChargeMAJDossierEtPjAsync(ChargeMAJDossierEtPjRequest request)
        {
            // A caller that awaits the returned task after this method has returned handles its
            // faults outside the retry and outside the BeforeCall and AfterCall bracket.
            BeforeCall("ChargeMAJDossierEtPjAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<ChargeMAJDossierEtPjResponse> returnVal = base.InnerInterface.ChargeMAJDossierEtPjAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("ChargeMAJDossierEtPjAsync");
            }
        }

        /// <summary>
        /// ChargeDossiersModifies
        /// </summary>													
        public virtual ChargeDossiersModifiesResponse ChargeDossiersModifies(ChargeDossiersModifiesRequest request)
        {
            // The response object comes from the inner call as is; the proxy neither inspects nor
            // changes it before returning.
            BeforeCall("ChargeDossiersModifies");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        ChargeDossiersModifiesResponse returnVal = base.InnerInterface.ChargeDossiersModifies(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
                        }
                        else
                        {
                            // With a hook that always answers false, the first failure is rethrown
                            // at once with repeatCount still 0, and the call is never repeated.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("ChargeDossiersModifies");
            }
        }

        /// <summary>
        /// ChargeDossiersModifiesAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<ChargeDossiersModifiesResponse> ChargeDossiersModifiesAsync(ChargeDossiersModifiesRequest request)
        {
            // Retries here apply only when obtaining the task throws. The repeatCount sequence is
            // the same as in the synchronous twin, but failures inside the task are not counted.
            BeforeCall("ChargeDossiersModifiesAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<ChargeDossiersModifiesResponse> returnVal = base.InnerInterface.ChargeDossiersModifiesAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("ChargeDossiersModifiesAsync");
            }
        }

        /// <summary>
        /// MAJUtilisateursParAnnuaire
        /// </summary>													
        public virtual MAJUtilisateursParAnnuaireResponse MAJUtilisateursParAnnuaire(MAJUtilisateursParAnnuaireRequest request)
        {
            // The methods are virtual, so a subclass can override one operation without changing
            // the shared retry sequence of the others.
            BeforeCall("MAJUtilisateursParAnnuaire");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        MAJUtilisateursParAnnuaireResponse returnVal = base.InnerInterface.MAJUtilisateursParAnnuaire(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
                        }
                        else
                        {
                            // The original exception type is preserved, so callers can catch
                            // service-specific exceptions directly.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                AfterCall("MAJUtilisateursParAnnuaire");
            }
        }

        /// <summary>
        /// MAJUtilisateursParAnnuaireAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<MAJUtilisateursParAnnuaireResponse> MAJUtilisateursParAnnuaireAsync(MAJUtilisateursParAnnuaireRequest request)
        {
            // As with the other Task-returning methods, the finally below runs before the caller
            // can await the result.
            BeforeCall("MAJUtilisateursParAnnuaireAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<MAJUtilisateursParAnnuaireResponse> returnVal = base.InnerInterface.MAJUtilisateursParAnnuaireAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJUtilisateursParAnnuaireAsync");
            }
        }

        /// <summary>
        /// MAJDroitsDossiers
        /// </summary>													
        public virtual MAJDroitsDossiersResponse MAJDroitsDossiers(MAJDroitsDossiersRequest request)
        {
            // The same sequence repeats for every operation: one BeforeCall, as many inner calls
            // as OnExceptionCall allows, then one AfterCall.
            BeforeCall("MAJDroitsDossiers");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        MAJDroitsDossiersResponse returnVal = base.InnerInterface.MAJDroitsDossiers(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            // Each approved failure raises repeatCount by one, so the next failure
                            // of this call reports a count one higher to the hook.
                            repeatCount++;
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
                AfterCall("MAJDroitsDossiers");
            }
        }

        /// <summary>
        /// MAJDroitsDossiersAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<MAJDroitsDossiersResponse> MAJDroitsDossiersAsync(MAJDroitsDossiersRequest request)
        {
            // A synchronous exception retried here produces a fresh task from the inner interface
            // on the next attempt; the earlier attempt had produced no task to return.
            BeforeCall("MAJDroitsDossiersAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<MAJDroitsDossiersResponse> returnVal = base.InnerInterface.MAJDroitsDossiersAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJDroitsDossiersAsync");
            }
        }

        /// <summary>
        /// MAJUtilisateurs
        /// </summary>													
        public virtual MAJUtilisateursResponse MAJUtilisateurs(MAJUtilisateursRequest request)
        {
            // The request argument reaches the inner call unchanged on every attempt, exactly as
            // in the other synchronous operations.
            BeforeCall("MAJUtilisateurs");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        MAJUtilisateursResponse returnVal = base.InnerInterface.MAJUtilisateurs(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                AfterCall("MAJUtilisateurs");
            }
        }

        /// <summary>
        /// MAJUtilisateursAsync
        /// </summary>													
        public virtual global::System.Threading.Tasks.Task<MAJUtilisateursResponse> MAJUtilisateursAsync(MAJUtilisateursRequest request)
        {
            // This is the Task-returning twin of MAJUtilisateurs; only the creation of the task
            // falls under the retry loop and the hook bracket.
            BeforeCall("MAJUtilisateursAsync");
            int repeatCount = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        global::System.Threading.Tasks.Task<MAJUtilisateursResponse> returnVal = base.InnerInterface.MAJUtilisateursAsync(request);
                        return returnVal;
                    }
                    catch (global::System.Exception ex)
                    {
                        if (OnExceptionCall(ex, repeatCount))
                        {
                            repeatCount++;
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
                // Marks the end of the bracket for this operation even though the returned task
                // may still be running.
                AfterCall("MAJUtilisateursAsync");
            }
        }
    }
}
