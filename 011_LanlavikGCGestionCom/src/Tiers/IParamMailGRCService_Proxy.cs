/*
 * Client-side IParamMailGRCService that relays its two operations, ChargerParamMailGRC and
 * SauverParamMailGRC, to base.InnerInterface. Both use the same sequence: BeforeCall, a retry loop
 * driven by OnExceptionCall, and AfterCall in a finally block.
 */
using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>Client proxy for service IParamMailGRCService</summary>
	[System.Diagnostics.DebuggerStepThrough, GeneratedCode("ElbeVo", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class IParamMailGRCService_Proxy : ServiceProxyBase<IParamMailGRCService>, IParamMailGRCService
	{
		/// <summary>
		/// Forwards the endpoint configuration name, configuration file, context and service
		/// provider to ServiceProxyBase.
		/// </summary>
		public IParamMailGRCService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		public virtual BusinessResult<ParamMailGRC> ChargerParamMailGRC()
		{
			base.BeforeCall("ChargerParamMailGRC");
			BusinessResult<ParamMailGRC> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerParamMailGRC();
						break;
					}
					catch (Exception exception)
					{
						if (!base.OnExceptionCall(exception, num))
						{
							throw;
						}
						// Incremented only after OnExceptionCall has seen the current value, so
						// the first failure is reported as 0.
						num++;
					}
				}
			}
			finally
			{
				base.AfterCall("ChargerParamMailGRC");
			}
			return result;
		}
		public virtual BusinessResult SauverParamMailGRC(ParamMailGRC paramMailGRC)
		{
			base.BeforeCall("SauverParamMailGRC");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						// The BusinessResult of the first successful attempt is the one returned;
						// failed attempts produce no result because they threw.
						result = base.InnerInterface.SauverParamMailGRC(paramMailGRC);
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
				base.AfterCall("SauverParamMailGRC");
			}
			return result;
		}
	}
}
