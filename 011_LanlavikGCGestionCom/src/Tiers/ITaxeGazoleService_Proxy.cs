/*
 * Forwards ITaxeGazoleService calls to the inner service interface from ServiceProxyBase, wrapping
 * each one in a BeforeCall/AfterCall pair and a retry loop governed by OnExceptionCall. Two of the
 * loaders return a plain List<TaxeGazole> and report their status through an out BusinessResult,
 * which the proxy passes straight through to the inner call. On a retry, the next attempt simply
 * assigns the out parameter again. When an exception escapes, C# does not require the out
 * parameter to be set.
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
    public class ITaxeGazoleService_Proxy : ServiceProxyBase<ITaxeGazoleService>, ITaxeGazoleService, IServiceBase
    {
        public ITaxeGazoleService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// anneeCourante is forwarded as a full DateTime; the proxy does not reduce it to a year.
        /// </summary>
        public virtual List<TaxeGazole> ChargerListeTaxeGazole(Guid transporteurId, DateTime anneeCourante, out BusinessResult br)
        {
            BeforeCall("ChargerListeTaxeGazole");
            // Retry counter handed to OnExceptionCall: 0 after the first failure, 1 after the
            // second.
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The inner call writes br, so the value the caller sees comes from the
                        // attempt that finally returned.
                        return base.InnerInterface.ChargerListeTaxeGazole(transporteurId, anneeCourante, out br);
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
                AfterCall("ChargerListeTaxeGazole");
            }
        }

        public virtual List<TaxeGazole> ChargerListeToutesTaxesGazoles(List<Guid> listeTransporteurId, out BusinessResult br)
        {
            BeforeCall("ChargerListeToutesTaxesGazoles");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Same shape as above: the list of ids is forwarded as is, and br comes
                        // from the successful attempt.
                        return base.InnerInterface.ChargerListeToutesTaxesGazoles(listeTransporteurId, out br);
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
                AfterCall("ChargerListeToutesTaxesGazoles");
            }
        }

        public virtual BusinessResult EnregistrerListeTaxeGazole(List<TaxeGazole> listeTaxe)
        {
            BeforeCall("EnregistrerListeTaxeGazole");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // The whole list is sent in one call; if OnExceptionCall allows a retry,
                        // the entire list is sent again.
                        return base.InnerInterface.EnregistrerListeTaxeGazole(listeTaxe);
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
                AfterCall("EnregistrerListeTaxeGazole");
            }
        }

        public virtual BusinessResult<bool> ExisteTaxeGazole()
        {
            BeforeCall("ExisteTaxeGazole");
            int i = 0;
            try
            {
                while (true)
                {
                    try
                    {
                        // Takes no arguments, so every retry is an identical call.
                        return base.InnerInterface.ExisteTaxeGazole();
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
                // Runs once per call to ExisteTaxeGazole, whatever the number of attempts.
                AfterCall("ExisteTaxeGazole");
            }
        }
    }
}
