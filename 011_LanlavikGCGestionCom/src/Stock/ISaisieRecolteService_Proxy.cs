/*
 * Client-side wrapper for the harvest entry service, built on ServiceProxyBase like the two
 * proxies above. Each method names its operation to BeforeCall, tries the inner
 * ISaisieRecolteService member in a loop, and calls AfterCall in a finally block. OnExceptionCall
 * receives each exception with the zero-based failure count and decides whether another attempt is
 * made. When it declines, the exception is rethrown unchanged. Out parameters and return values,
 * nulls included, travel back just as the inner call produced them.
 */
#region Using

using System;
using System.Collections.Generic;

using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Entities.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
  public class ISaisieRecolteService_Proxy : ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.ISaisieRecolteService>, Lanlavik.GC.GestionCom.Stock.ISaisieRecolteService
  {

/// <summary>
/// The base constructor receives all four values; nothing else is initialised here.
/// </summary>
public ISaisieRecolteService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
/// <summary>
/// Loading goes straight to the inner service. A failure that OnExceptionCall accepts leads to
/// another load with the same Id.
/// </summary>
public virtual Lanlavik.GC.GestionCom.Stock.Recolte ChargerRecolteParId(System.Guid Id, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("ChargerRecolteParId");
            try
            {
                Lanlavik.GC.GestionCom.Stock.Recolte ret;
                // Example: if OnExceptionCall returns true once and then false, a call that keeps
                // failing makes two attempts. The second failure is reported with i_retries equal
                // to 1, and then the exception is rethrown.
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ChargerRecolteParId(Id, out businessResult);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        if (this.OnExceptionCall(ex, i_retries))
                        {
                        }
                        else
                        {
                            // A bare throw rethrows the caught exception with its original stack
                            // trace.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("ChargerRecolteParId");
            }
        }
/// <summary>
/// businessResult is assigned by the inner call on the attempt that succeeds; no other path leaves
/// the method normally.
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
/// The save hands back its piece number through NrPiece. Like every out value here, it is set only
/// when an attempt completes without throwing.
/// </summary>
public virtual void SauverRecolte(Lanlavik.GC.GestionCom.Stock.Recolte RecolteASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaNegociant, out int NrPiece, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("SauverRecolte");
            try
            {
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        base.InnerInterface.SauverRecolte(RecolteASauver, exoComptaNegociant, out NrPiece, out businessResult);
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
/// One inner call fills four out values: two flags, the manipulation list and businessResult. Each
/// retry asks for all four again, and the list reference is whatever the service returned.
/// </summary>
public virtual void InitialiserParametres(out bool ExisteVinAlcDifferentVDT, out bool ExisteVinAlcMillesime, out List<Lanlavik.GC.ComptaMat.Parametre.Manipulation> ManipulationListe, out Lanlavik.Data.BusinessResult businessResult)
        {
            this.BeforeCall("InitialiserParametres");
            try
            {
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        base.InnerInterface.InitialiserParametres(out ExisteVinAlcDifferentVDT, out ExisteVinAlcMillesime, out ManipulationListe, out businessResult);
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
                this.AfterCall("InitialiserParametres");
            }
        }
/// <summary>
/// uniteSaisie may be null and is forwarded as null. The prepared harvest arrives wrapped in the
/// returned BusinessResult rather than through an out parameter.
/// </summary>
public virtual Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Recolte> InitialiserSaisieRecolte(System.Guid depotId, System.Guid societeId, System.DateTime dtRecolte, Nullable<Lanlavik.GC.GestionCom.Stock.StockCst.UnitesVolEnum> uniteSaisie)
        {
            this.BeforeCall("InitialiserSaisieRecolte");
            try
            {
                Lanlavik.Data.BusinessResult<Lanlavik.GC.GestionCom.Stock.Recolte> ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.InitialiserSaisieRecolte(depotId, societeId, dtRecolte, uniteSaisie);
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
                this.AfterCall("InitialiserSaisieRecolte");
            }
        }
/// <summary>
/// volEnCaveIssuMutage is a nullable decimal filled by the service, and a null value passes through
/// as is. The returned BusinessResult comes from the same successful attempt.
/// </summary>
public virtual Lanlavik.Data.BusinessResult ActualiserVolEnCaveMutage(System.Guid vinAlcId, System.Guid depotId, System.Guid societeId, System.DateTime dt, out Nullable<decimal> volEnCaveIssuMutage)
        {
            this.BeforeCall("ActualiserVolEnCaveMutage");
            try
            {
                Lanlavik.Data.BusinessResult ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ActualiserVolEnCaveMutage(vinAlcId, depotId, societeId, dt, out volEnCaveIssuMutage);
                        return ret;
                    }
                    catch (Exception ex)
                    {
                        // Only thrown exceptions reach this test. Problems the service reports
                        // inside a BusinessResult never trigger a retry.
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
                // Called once per public call, after the return value is fixed or while the
                // exception is propagating.
                this.AfterCall("ActualiserVolEnCaveMutage");
            }
        }
    }
}
