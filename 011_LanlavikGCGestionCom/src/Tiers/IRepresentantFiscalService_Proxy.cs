/*
 * Client-side proxy for IRepresentantFiscalService that forwards every interface member to the
 * inner service interface supplied by ServiceProxyBase, with identical wrapping. Before the first
 * attempt, each method reports its own name to BeforeCall. It then retries the inner call for as
 * long as OnExceptionCall, given the exception and the number of earlier failures, returns true. A
 * successful attempt returns the service's BusinessResult as is, without inspecting it, and a
 * refused retry rethrows the last exception. Once BeforeCall has returned, the finally block
 * guarantees one matching AfterCall carrying the same name.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class IRepresentantFiscalService_Proxy : ServiceProxyBase<IRepresentantFiscalService>, IRepresentantFiscalService, IServiceBase
    {
        /// <summary>
        /// The constructor only forwards its arguments; the endpoint and configuration settings are
        /// handled by ServiceProxyBase.
        /// </summary>
        public IRepresentantFiscalService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxAvecFiltre(TiersFiltre filtre)
        {
            // Called once per method call, not once per attempt, so all retries happen inside a
            // single BeforeCall/AfterCall bracket.
            BeforeCall("ChargerListeRepresentantsFiscauxAvecFiltre");
            // Count of failures already seen; the first failure is reported as 0, the second as 1,
            // and so on.
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // filtre is the same object on every attempt; the proxy neither copies nor
                        // checks it, so a null filter reaches the inner interface as null.
                        return base.InnerInterface.ChargerListeRepresentantsFiscauxAvecFiltre(filtre);
                    }
                    catch (Exception ex)
                    {
                        // Every exception type lands here, not only communication faults; whether
                        // to try again is left entirely to OnExceptionCall.
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        // Rethrowing with a bare throw preserves the original stack trace; the
                        // finally block then still calls AfterCall.
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeRepresentantsFiscauxAvecFiltre");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscaux()
        {
            BeforeCall("ChargerListeRepresentantsFiscaux");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeRepresentantsFiscaux();
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeRepresentantsFiscaux");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<RepresentantFiscal>> ChargerListeRepresentantsFiscauxParId(List<Guid> listeId)
        {
            BeforeCall("ChargerListeRepresentantsFiscauxParId");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // listeId is forwarded as the same list instance on every attempt; an
                        // empty or null list gets no special handling here.
                        return base.InnerInterface.ChargerListeRepresentantsFiscauxParId(listeId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeRepresentantsFiscauxParId");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<RepresentantFiscal> ChargerRepresentantFiscalParId(Guid tiersId)
        {
            BeforeCall("ChargerRepresentantFiscalParId");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerRepresentantFiscalParId(tiersId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRepresentantFiscalParId");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<bool> ExisterRepresentantFiscal(Guid tiersId)
        {
            BeforeCall("ExisterRepresentantFiscal");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The boolean answer comes back wrapped in BusinessResult<bool> exactly as
                        // the inner call returns it.
                        return base.InnerInterface.ExisterRepresentantFiscal(tiersId);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ExisterRepresentantFiscal");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<string> SauverRepresentantFiscal(RepresentantFiscal representantFiscal, bool ignorerGestionCode)
        {
            BeforeCall("SauverRepresentantFiscal");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Both arguments, including ignorerGestionCode, are resent unchanged if
                        // OnExceptionCall asks for a retry, so the save may be issued more than
                        // once.
                        return base.InnerInterface.SauverRepresentantFiscal(representantFiscal, ignorerGestionCode);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverRepresentantFiscal");
            }
        }

        public virtual Lanlavik.Data.BusinessResult SupprimerRepresentantFiscal(Guid id, bool possedeAutreRole)
        {
            BeforeCall("SupprimerRepresentantFiscal");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // possedeAutreRole is passed through untouched; the proxy adds no logic of
                        // its own to the delete.
                        return base.InnerInterface.SupprimerRepresentantFiscal(id, possedeAutreRole);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        throw;
                    }
                }
            }
            finally
            {
                // Reached on success and after a final rethrow, and only once even if several
                // attempts were made.
                AfterCall("SupprimerRepresentantFiscal");
            }
        }
    }
}
