/*
 * Client-side proxy that forwards requests for three stock lookup lists to InnerInterface, the
 * contract instance supplied by ServiceProxyBase. Each method wraps its single inner call the same
 * way: BeforeCall and AfterCall bracket it under the method's name, and a failed call is repeated
 * for as long as OnExceptionCall, given the exception and the number of earlier failures, returns
 * true. The class declares no fields of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.ComptaMat.Stock.Entities;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Service gerer pour récuperer des tablettes stock 
    /// </summary>
    public class IStockParamFixeService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IStockParamFixeService>, IStockParamFixeService
    {
        
        /// <summary>
        /// All four arguments go unchanged to the base constructor.
        /// </summary>
        public IStockParamFixeService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Permet de recuperer UniteStock  pour liste. 
        /// </summary>
        /// <param name="gestionErreurs">For error handling purposes</param>
        /// <returns>tablette</returns>
        public virtual System.Collections.Generic.List<UniteStock> ChargerListeUniteStock(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // BeforeCall runs once per public call, not once per attempt, because it sits outside
            // the retry loop.
            this.BeforeCall("ChargerListeUniteStock");
            try
            {
                // Counts failed attempts so far: the first failure is reported as 0, the second as
                // 1, and so on.
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // A successful attempt returns at once, so both the list and
                        // gestionErreurs come straight from the inner call.
                        return this.InnerInterface.ChargerListeUniteStock(out gestionErreurs);
                    }
                    catch (System.Exception ex)
                    {
                        // If the first two attempts fail and OnExceptionCall returns true for 0
                        // and false for 1, the second exception is rethrown and the method makes
                        // no third attempt.
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
                        }
                        else
                        {
                            // The bare throw rethrows the original exception with its stack trace
                            // intact.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Because this is in finally, AfterCall runs whether the method returns a list or
                // throws.
                this.AfterCall("ChargerListeUniteStock");
            }
        }
        
        /// <summary>
        /// Permet de recuperer MvtStockNature  pour liste. 
        /// </summary>
        /// <param name="gestionErreurs">For error handling purposes</param>
        /// <returns>tablette</returns>
        public virtual System.Collections.Generic.List<MvtStockNature> ChargerListeMvtStockNature(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerListeMvtStockNature");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The retry and AfterCall handling is the same as in
                        // ChargerListeUniteStock; only the inner method and its name string
                        // differ.
                        return this.InnerInterface.ChargerListeMvtStockNature(out gestionErreurs);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("ChargerListeMvtStockNature");
            }
        }
        
        /// <summary>
        /// Permet de recuperer AppositionMode  pour liste. 
        /// </summary>
        /// <param name="gestionErreurs">For error handling purposes</param>
        /// <returns>tablette</returns>
        public virtual System.Collections.Generic.List<AppositionMode> ChargerListeAppositionMode(out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerListeAppositionMode");
            try
            {
                int num = 0;
                for (;;)
                {
                    try
                    {
                        // The same retry pattern applies here, under the name
                        // ChargerListeAppositionMode.
                        return this.InnerInterface.ChargerListeAppositionMode(out gestionErreurs);
                    }
                    catch (System.Exception ex)
                    {
                        if (this.OnExceptionCall(ex, num))
                        {
                            num++;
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
                this.AfterCall("ChargerListeAppositionMode");
            }
        }
    }
}
