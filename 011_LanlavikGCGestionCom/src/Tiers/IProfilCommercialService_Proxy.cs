/*
 * Forwards each member of IProfilCommercialService to the inner service interface held by
 * ServiceProxyBase, and wraps every call in the same bracket-and-retry pattern. Each method calls
 * BeforeCall once with its own name and then loops. A successful inner call returns its result
 * directly, while an exception goes to OnExceptionCall with the count of earlier failures, which
 * decides between another attempt and a rethrow. Once BeforeCall has returned, AfterCall with the
 * same name runs in a finally block exactly once, whether the call succeeds, retries several times
 * or fails. The proxy keeps no state of its own beyond what the base receives through the
 * constructor.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class IProfilCommercialService_Proxy : ServiceProxyBase<IProfilCommercialService>, IProfilCommercialService
    {
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciaux()
        {
            BeforeCall("ChargerListeProfilsCommerciaux");
            // Number of failed attempts so far; it is 0 when the first exception reaches
            // OnExceptionCall and grows by one per retry.
            int i = 0;
            try
            {
                // The loop exits only through the return on success or the rethrow when no further
                // attempt is allowed.
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeProfilsCommerciaux();
                    }
                    catch (Exception ex)
                    {
                        // Worked case: the first call throws, OnExceptionCall(ex, 0) returns true,
                        // i becomes 1 and the call is repeated; if it throws again and
                        // OnExceptionCall(ex, 1) returns false, the exception propagates and
                        // AfterCall still runs.
                        if (OnExceptionCall(ex, i))
                        {
                            i++;
                            continue;
                        }
                        // A bare throw keeps the original exception and its stack trace for the
                        // caller.
                        throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerListeProfilsCommerciaux");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<ProfilCommercial> ChargerProfilCommercial(System.Guid id)
        {
            BeforeCall("ChargerProfilCommercial");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Same pattern as above; id is passed unchanged on every attempt.
                        return base.InnerInterface.ChargerProfilCommercial(id);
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
                AfterCall("ChargerProfilCommercial");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciauxParId(System.Collections.Generic.List<System.Guid> listeId)
        {
            BeforeCall("ChargerListeProfilsCommerciauxParId");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        return base.InnerInterface.ChargerListeProfilsCommerciauxParId(listeId);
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
                AfterCall("ChargerListeProfilsCommerciauxParId");
            }
        }

        public virtual Lanlavik.Data.BusinessResult SauverProfilCommercial(ProfilCommercial profilCommercial)
        {
            BeforeCall("SauverProfilCommercial");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The save is reissued with the same profilCommercial object each time
                        // OnExceptionCall permits a retry.
                        return base.InnerInterface.SauverProfilCommercial(profilCommercial);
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
                AfterCall("SauverProfilCommercial");
            }
        }

        /// <summary>
        /// Passes all four arguments straight to ServiceProxyBase, which supplies InnerInterface
        /// and the BeforeCall, AfterCall and OnExceptionCall members used above.
        /// </summary>
        public IProfilCommercialService_Proxy(String endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
    }
}
