/*
 * Implements IFoiresSalonsService on the client side by forwarding its four operations to
 * base.InnerInterface. Each operation is framed by BeforeCall and AfterCall carrying the
 * operation's name, with AfterCall in a finally block so it follows success and failure alike.
 * Exceptions go to OnExceptionCall with a zero-based failure count. The call is repeated for as
 * long as it returns true; otherwise the original exception is rethrown.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>Client proxy for service IFoiresSalonsService</summary>
	[System.Diagnostics.DebuggerStepThrough, GeneratedCode("ElbeVo", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class IFoiresSalonsService_Proxy : ServiceProxyBase<IFoiresSalonsService>, IFoiresSalonsService
	{
		/// <summary>
		/// All four arguments go unchanged to the ServiceProxyBase constructor.
		/// </summary>
		public IFoiresSalonsService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		public virtual BusinessResult<FoireSalon> ChargerFoireSalon(Guid id)
		{
			base.BeforeCall("ChargerFoireSalon");
			// result is assigned only by a successful inner call, which is what lets the return
			// statement compile: the loop can only be left with a value or by an exception.
			BusinessResult<FoireSalon> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerFoireSalon(id);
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
				base.AfterCall("ChargerFoireSalon");
			}
			return result;
		}
		public virtual BusinessResult<IEnumerable<FoireSalon>> ChargerListeFoiresSalons()
		{
			base.BeforeCall("ChargerListeFoiresSalons");
			BusinessResult<IEnumerable<FoireSalon>> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeFoiresSalons();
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
				base.AfterCall("ChargerListeFoiresSalons");
			}
			return result;
		}
		public virtual BusinessResult<IEnumerable<FoireSalon>> ChargerListeFoireSalonParId(List<Guid> listeId)
		{
			base.BeforeCall("ChargerListeFoireSalonParId");
			BusinessResult<IEnumerable<FoireSalon>> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeFoireSalonParId(listeId);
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
				base.AfterCall("ChargerListeFoireSalonParId");
			}
			return result;
		}
		public virtual BusinessResult SauverFoireSalon(FoireSalon foireSalon)
		{
			base.BeforeCall("SauverFoireSalon");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						// Each retry passes the same foireSalon instance, so a save is sent again
						// as many times as OnExceptionCall allows.
						result = base.InnerInterface.SauverFoireSalon(foireSalon);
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
				base.AfterCall("SauverFoireSalon");
			}
			return result;
		}
	}
}
