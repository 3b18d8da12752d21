/*
 * Implements IFamilleTiersService on the client side by forwarding each of its seven operations to
 * base.InnerInterface, the same contract supplied by ServiceProxyBase. Every method follows one
 * sequence: BeforeCall with the operation's name, then a loop that invokes the inner operation,
 * then AfterCall with the same name in a finally block. A failed invocation is passed to
 * OnExceptionCall together with the number of earlier failures. A true answer repeats the call and
 * a false answer rethrows. The proxy declares no state of its own, so anything shared between
 * calls is held by the base class.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>Client proxy for service IFamilleTiersService</summary>
	[System.Diagnostics.DebuggerStepThrough, GeneratedCode("ElbeVo", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class IFamilleTiersService_Proxy : ServiceProxyBase<IFamilleTiersService>, IFamilleTiersService
	{
		/// <summary>
		/// Hands all four arguments unchanged to the ServiceProxyBase constructor and sets nothing
		/// else.
		/// </summary>
		public IFamilleTiersService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		public virtual BusinessResult<List<FamilleTiersListe>> ChargerListeFamilleTiersListe()
		{
			// BeforeCall sits outside the try, so if it throws, AfterCall is not called for this
			// operation.
			base.BeforeCall("ChargerListeFamilleTiersListe");
			BusinessResult<List<FamilleTiersListe>> result;
			try
			{
				// num counts failed attempts: it is 0 on the first call, so OnExceptionCall sees 0
				// for the first failure, 1 for the second, and so on.
				int num = 0;
				// The loop has no limit of its own. It ends only by break after a successful call
				// or by a rethrow, so the number of retries is decided entirely by
				// OnExceptionCall.
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeFamilleTiersListe();
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							// A bare throw keeps the original exception and its stack trace for
							// the caller.
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				// Because it is in finally, AfterCall runs both after a success and when the
				// exception leaves the method, pairing it with the BeforeCall above.
				base.AfterCall("ChargerListeFamilleTiersListe");
			}
			return result;
		}
		public virtual BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiers()
		{
			base.BeforeCall("ChargerListeFamilleTiers");
			BusinessResult<IEnumerable<FamilleTiers>> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeFamilleTiers();
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("ChargerListeFamilleTiers");
			}
			return result;
		}
		public virtual BusinessResult<IEnumerable<FamilleTiers>> ChargerListeFamilleTiersParId(List<Guid> listeId)
		{
			base.BeforeCall("ChargerListeFamilleTiersParId");
			BusinessResult<IEnumerable<FamilleTiers>> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeFamilleTiersParId(listeId);
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("ChargerListeFamilleTiersParId");
			}
			return result;
		}
		public virtual BusinessResult<FamilleTiers> ChargerFamilleTiersParId(Guid id)
		{
			base.BeforeCall("ChargerFamilleTiersParId");
			BusinessResult<FamilleTiers> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerFamilleTiersParId(id);
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("ChargerFamilleTiersParId");
			}
			return result;
		}
		public virtual BusinessResult SauverFamilleTiers(FamilleTiers familleTiers)
		{
			base.BeforeCall("SauverFamilleTiers");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.SauverFamilleTiers(familleTiers);
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("SauverFamilleTiers");
			}
			return result;
		}
		public virtual BusinessResult SupprimerFamilleTiers(Guid id)
		{
			base.BeforeCall("SupprimerFamilleTiers");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.SupprimerFamilleTiers(id);
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("SupprimerFamilleTiers");
			}
			return result;
		}
		public virtual BusinessResult<bool> VerifierExistenceCodeDansFamilleTiers(string code)
		{
			base.BeforeCall("VerifierExistenceCodeDansFamilleTiers");
			BusinessResult<bool> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.VerifierExistenceCodeDansFamilleTiers(code);
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("VerifierExistenceCodeDansFamilleTiers");
			}
			return result;
		}
	}
}
