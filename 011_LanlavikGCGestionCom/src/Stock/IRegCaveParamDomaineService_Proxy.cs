/*
 * Implements IRegCaveParamDomaineService by passing each operation to InnerInterface from
 * ServiceProxyBase. Every call is wrapped in BeforeCall and AfterCall with its own name, with
 * AfterCall in a finally block. A retry loop in between lets OnExceptionCall decide, from the
 * exception and the number of retries so far, whether to repeat the call with the same arguments
 * or rethrow it. Methods that return a value return it straight from the loop. Void methods need
 * an explicit return after a successful inner call, because otherwise the loop would run the
 * operation again.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Holds no state of its own; every operation is a virtual pass-through, so subclasses can
    /// change one call at a time.
    /// </summary>
    public class IRegCaveParamDomaineService_Proxy :
        ServiceProxyBase<IRegCaveParamDomaineService>,
        IRegCaveParamDomaineService
    {
        /// <summary>
        /// All four arguments go unchanged to ServiceProxyBase, which supplies InnerInterface and
        /// the call hooks.
        /// </summary>
        public IRegCaveParamDomaineService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
       : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        /// <summary>
        /// ChargerRegCaveParamDomaine
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual RegCaveParamDomaine ChargerRegCaveParamDomaine(out BusinessResult businessResult)
        {
            // The name passed here is the same literal used in the AfterCall of this method; both
            // must be changed together.
            BeforeCall("ChargerRegCaveParamDomaine");
            try
            {
                // Reset on each call, so retries are never counted across separate calls to the
                // proxy.
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // businessResult is set by the inner call; if every attempt throws, the
                        // method leaves by exception and the caller never reads it.
                        return InnerInterface.ChargerRegCaveParamDomaine(out businessResult);
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("ChargerRegCaveParamDomaine");
            }
        }

        /// <summary>
        /// SauverRegCaveParamDomaine
        /// </summary>
        /// <param name="regCaveParamDomaine"></param>
        /// <param name="businessResult"></param>
        public virtual void SauverRegCaveParamDomaine(RegCaveParamDomaine regCaveParamDomaine, out BusinessResult businessResult)
        {
            BeforeCall("SauverRegCaveParamDomaine");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // On a retry, the same regCaveParamDomaine object is passed again, so any
                        // change the failed attempt made to it is still there.
                        InnerInterface.SauverRegCaveParamDomaine(regCaveParamDomaine, out businessResult);
                        // Without this return, while (true) would run the save a second time after
                        // it succeeded.
                        return;
                    }
                    catch (Exception ex)
                    {
                        // When OnExceptionCall returns false, a bare throw rethrows the exception
                        // and keeps its original stack trace.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverRegCaveParamDomaine");
            }
        }

        /// <summary>
        /// SauverCheminExport
        /// </summary>
        /// <param name="valeurParam"></param>
        /// <param name="businessResult"></param>
        public virtual void SauverCheminExport(string valeurParam, out BusinessResult businessResult)
        {
            BeforeCall("SauverCheminExport");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // valeurParam is forwarded as is; the proxy does not check it for null or
                        // empty.
                        InnerInterface.SauverCheminExport(valeurParam, out businessResult);
                        // Leaves the loop after the first attempt that did not throw.
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverCheminExport");
            }
        }

        /// <summary>
        /// SauverConversionV11Incomplete
        /// </summary>
        /// <param name="valeurParam"></param>
        /// <param name="businessResult"></param>
        public virtual void SauverConversionV11Incomplete(bool valeurParam, out BusinessResult businessResult)
        {
            BeforeCall("SauverConversionV11Incomplete");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // The bool flag is passed on unchanged; the proxy gives no meaning to true
                        // or false.
                        InnerInterface.SauverConversionV11Incomplete(valeurParam, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                AfterCall("SauverConversionV11Incomplete");
            }
        }

        /// <summary>
        /// RenvoyerEtIncrementerNrLiaison
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public virtual int RenvoyerEtIncrementerNrLiaison(out BusinessResult businessResult)
        {
            // Unlike the save methods, this returns a value, so the loop ends through the return
            // of the inner call's result.
            BeforeCall("RenvoyerEtIncrementerNrLiaison");
            try
            {
                int counter = 0;
                while (true)
                {
                    try
                    {
                        // Each retry calls the inner method again. If a failed attempt had already
                        // changed anything, it is not undone here, so the number returned is the
                        // one from the attempt that succeeded.
                        return InnerInterface.RenvoyerEtIncrementerNrLiaison(out businessResult);
                    }
                    catch (Exception ex)
                    {
                        // Example: two exceptions that OnExceptionCall accepts, then a success,
                        // give counter values 0 and 1 and three calls to the inner method.
                        if (OnExceptionCall(ex, counter)) counter++; else throw;
                    }
                }
            }
            finally
            {
                // Runs once per proxied call, not once per attempt.
                AfterCall("RenvoyerEtIncrementerNrLiaison");
            }
        }
    }
}
