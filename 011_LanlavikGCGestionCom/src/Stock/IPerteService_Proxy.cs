/*
 * Client-side wrapper that forwards each loss-service operation to the inner service interface
 * from ServiceProxyBase, adding call bracketing and a retry loop. Every method follows one
 * pattern: BeforeCall with the operation name, then attempts on InnerInterface until one succeeds
 * or OnExceptionCall declines to retry, then AfterCall in a finally block. Arguments, out values
 * and return values pass through unchanged, and the class declares no fields of its own. Because
 * it also implements IPerteService, callers can hold it wherever the service interface is
 * expected.
 */
#region Using

using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Liaison;
using Lanlavik.GC.GestionCom.Entities.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;


#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
  public class IPerteService_Proxy : ServiceProxyBase<Lanlavik.GC.GestionCom.Stock.IPerteService>, Lanlavik.GC.GestionCom.Stock.IPerteService
  {
/// <summary>
/// The four settings go to the base constructor unchanged and nothing else is set up here, so
/// InnerInterface, BeforeCall, AfterCall and OnExceptionCall all rely on what the base builds from
/// them.
/// </summary>
public IPerteService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
/// <summary>
/// NrPiece and gestionErreurs are filled only by the inner call; if the last attempt throws, the
/// method leaves by exception and callers get neither value.
/// </summary>
public virtual void Sauver(Lanlavik.GC.GestionCom.Stock.Perte perteASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out int NrPiece, bool modificationDepuisMiseBt, bool modificationDepuisDegorgement, bool estASynchroniser, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            // Runs once per public call, before the first attempt; retries do not repeat it.
            this.BeforeCall("Sauver");
            // The finally pairs with BeforeCall, so AfterCall runs once whether the call returns
            // or the last exception escapes.
            try
            {
                // The loop has no exit condition: it ends only by a successful return or a
                // rethrow, so OnExceptionCall alone bounds the number of attempts. i_retries
                // counts failures so far, 0 on the first and 1 on the second.
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        // Each attempt sends the same perteASauver and flags again; a
                        // BusinessResult that reports errors is not an exception, so it comes back
                        // without any retry.
                        base.InnerInterface.Sauver(perteASauver, exoComptaSocieNegociant, out NrPiece, modificationDepuisMiseBt, modificationDepuisDegorgement, estASynchroniser, out gestionErreurs);
                        return;
                    }
                    catch (Exception ex)
                    {
                        // Example: the first attempt throws and OnExceptionCall gets (ex, 0); if
                        // it returns true, the empty branch falls through and a second attempt
                        // starts; if that also throws and OnExceptionCall(ex, 1) returns false,
                        // the exception is rethrown and AfterCall still runs.
                        if (this.OnExceptionCall(ex, i_retries))
                        {
                        }
                        else
                        {
                            // A bare throw keeps the original stack trace of the caught exception.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                this.AfterCall("Sauver");
            }
        }
/// <summary>
/// The loaded loss is whatever the inner call returns, null included; ret is assigned only on a
/// successful attempt, which is also the only path that returns.
/// </summary>
public virtual Lanlavik.GC.GestionCom.Stock.Perte ChargerParId(System.Guid perteId, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("ChargerParId");
            try
            {
                Lanlavik.GC.GestionCom.Stock.Perte ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ChargerParId(perteId, out gestionErreurs);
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
                this.AfterCall("ChargerParId");
            }
        }
/// <summary>
/// The identifier and both origin flags go to the service as given, and a retried attempt sends
/// them again unchanged.
/// </summary>
public virtual void SupprimerParId(System.Guid perteId, bool suppressionDepuisMiseBt, bool suppressionDepuisDegorgement, out Lanlavik.Data.BusinessResult gestionErreurs)
        {
            this.BeforeCall("SupprimerParId");
            try
            {
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        base.InnerInterface.SupprimerParId(perteId, suppressionDepuisMiseBt, suppressionDepuisDegorgement, out gestionErreurs);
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
                this.AfterCall("SupprimerParId");
            }
        }
/// <summary>
/// The returned BusinessResult is the service's own object; the proxy neither reads nor merges it.
/// </summary>
public virtual Lanlavik.Data.BusinessResult SauverPerteIssueMiseBt(Lanlavik.GC.GestionCom.Stock.MisesBt miseBt, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant)
        {
            this.BeforeCall("SauverPerteIssueMiseBt");
            try
            {
                Lanlavik.Data.BusinessResult ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.SauverPerteIssueMiseBt(miseBt, exoComptaSocieNegociant);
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
                this.AfterCall("SauverPerteIssueMiseBt");
            }
        }
public virtual Lanlavik.Data.BusinessResult SupprimerPertesIssuesMiseBt(Lanlavik.GC.GestionCom.Stock.MisesBt miseBt)
        {
            this.BeforeCall("SupprimerPertesIssuesMiseBt");
            try
            {
                Lanlavik.Data.BusinessResult ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.SupprimerPertesIssuesMiseBt(miseBt);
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
                this.AfterCall("SupprimerPertesIssuesMiseBt");
            }
        }
/// <summary>
/// With no input, every retry is the identical call, and the list inside the result is the one the
/// service produced.
/// </summary>
public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.GC.GestionCom.Stock.Perte>> ChargerPertes()
        {
            this.BeforeCall("ChargerPertes");
            try
            {
                Lanlavik.Data.BusinessResult<List<Lanlavik.GC.GestionCom.Stock.Perte>> ret;
                for (int i_retries = 0; ; i_retries = i_retries + 1)
                {
                    try
                    {
                        ret = base.InnerInterface.ChargerPertes();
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
                // AfterCall gets the same literal as BeforeCall at the top of the method; the two
                // strings match in every method here and should be renamed together.
                this.AfterCall("ChargerPertes");
            }
        }
    }
}
