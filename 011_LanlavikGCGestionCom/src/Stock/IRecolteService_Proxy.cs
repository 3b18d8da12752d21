/*
 * Client-side wrapper for the harvest service. Each operation calls the matching member of the
 * inner IRecolteService held by ServiceProxyBase and hands its results back untouched. Calls are
 * bracketed by BeforeCall and AfterCall with the operation name. A failing attempt is retried for
 * as long as OnExceptionCall returns true for the exception and the count of failures so far. No
 * fields are declared, so the proxy keeps nothing between calls.
 */
#region Using

using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Liaison;
using Lanlavik.GC.GestionCom.Entities.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

#endregion
namespace Lanlavik.GC.GestionCom.Stock
{
  public class IRecolteService_Proxy : ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.IRecolteService>, Lanlavik.GC.GestionCom.Stock.IRecolteService
  {
/// <summary>
/// Construction is left entirely to ServiceProxyBase, which receives the four values unchanged.
/// </summary>
public IRecolteService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
/// <summary>
/// The Guid is forwarded as given. The returned harvest and businessResult both come from the one
/// attempt that succeeded.
/// </summary>
public virtual Lanlavik.GC.GestionCom.Stock.Recolte ChargerRecolteParId(System.Guid Id, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerRecolteParId");
            try
            {
                Lanlavik.GC.GestionCom.Stock.Recolte ret;
                // Attempts repeat until one returns or OnExceptionCall answers false. i_retries
                // starts at 0 and grows by one per failed attempt, so the third failure is
                // reported with 2.
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ChargerRecolteParId(Id, out businessResult);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        // True means retry: the empty branch leaves the catch, and the loop starts
                        // the next attempt with the same arguments.
                        if (this.OnExceptionCall(ex, i_retries))
                        {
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
                // Runs once after the last attempt, both on success and when the exception
                // escapes.
                this.AfterCall("ChargerRecolteParId");
            }
        }
/// <summary>
/// Deleting returns nothing. The outcome reaches the caller through businessResult or, once retries
/// stop, through the rethrown exception.
/// </summary>
public virtual void SupprimerRecolteParId(System.Guid Id, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("SupprimerRecolteParId");
            try
            {
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        base.InnerInterface.SupprimerRecolteParId(Id, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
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
                this.AfterCall("SupprimerRecolteParId");
            }
        }
/// <summary>
/// NrPiece and businessResult are written only by the inner call. A retried save sends the same
/// recolteASauver and exoComptaSocieNegociant again.
/// </summary>
public virtual void SauverRecolte(Lanlavik.GC.GestionCom.Stock.Recolte recolteASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out int NrPiece, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("SauverRecolte");
            try
            {
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        base.InnerInterface.SauverRecolte(recolteASauver, exoComptaSocieNegociant, out NrPiece, out businessResult);
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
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
                this.AfterCall("SauverRecolte");
            }
        }
/// <summary>
/// Unlike SauverRecolte, the outcome comes back as the return value instead of an out parameter.
/// The proxy passes it on without reading it.
/// </summary>
public virtual Lanlavik.Data.BusinessResult ModifierRecolte(Lanlavik.GC.GestionCom.Stock.Recolte recolteAModifier, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            this.BeforeCall("ModifierRecolte");
            try
            {
                Lanlavik.Data.BusinessResult ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ModifierRecolte(recolteAModifier, exoComptaSocieNegociant);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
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
                this.AfterCall("ModifierRecolte");
            }
        }
/// <summary>
/// The enum value is the service's answer as is; the proxy applies no default of its own, and
/// businessResult is set by the same successful attempt.
/// </summary>
public virtual Lanlavik.GC.GestionCom.Stock.StockCst.UnitesVolEnum DerniereRecolteUniteVol(out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("DerniereRecolteUniteVol");
            try
            {
                Lanlavik.GC.GestionCom.Stock.StockCst.UnitesVolEnum ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.DerniereRecolteUniteVol(out businessResult);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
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
                this.AfterCall("DerniereRecolteUniteVol");
            }
        }
/// <summary>
/// dt is forwarded unchanged, so any interpretation of the date belongs to the service. The bool
/// and erreurRecolte come from the successful attempt.
/// </summary>
public virtual bool ExisteRecolteMillesime(System.DateTime dt, out Lanlavik.Data.BusinessResult erreurRecolte)
        {
            this.BeforeCall("ExisteRecolteMillesime");
            try
            {
                bool ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ExisteRecolteMillesime(dt, out erreurRecolte);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
                        }
                        else
                        {
                            // A rethrow here ends the loop. The exception reaches the caller only
                            // after the finally block has called AfterCall.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ExisteRecolteMillesime");
            }
        }

    }
}
