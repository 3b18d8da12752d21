/*
 * Client-side IFonctionInterlocuteurService that forwards three operations to base.InnerInterface.
 * Each is wrapped in BeforeCall, a retry loop driven by OnExceptionCall, and AfterCall in a
 * finally block. Unlike the other proxies here, these operations report their BusinessResult
 * through an out parameter rather than the return value.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>Client proxy for service IFonctionInterlocuteurService</summary>
	[System.Diagnostics.DebuggerStepThrough, GeneratedCode("ElbeVo", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class IFonctionInterlocuteurService_Proxy : ServiceProxyBase<IFonctionInterlocuteurService>, IFonctionInterlocuteurService
	{
		/// <summary>
		/// Passes its arguments straight to the ServiceProxyBase constructor.
		/// </summary>
		public IFonctionInterlocuteurService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		public virtual List<FonctionInterlocuteur> ChargerCodesLibelles(out BusinessResult br)
		{
			base.BeforeCall("ChargerCodesLibelles");
			List<FonctionInterlocuteur> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						// br is filled by the inner call itself. On a retry, the next successful
						// attempt supplies it; if the exception is rethrown, the caller never
						// observes br.
						result = base.InnerInterface.ChargerCodesLibelles(out br);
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
				base.AfterCall("ChargerCodesLibelles");
			}
			return result;
		}
		public virtual FonctionInterlocuteur ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br)
		{
			base.BeforeCall("ChargerCodeLibelleParId");
			FonctionInterlocuteur result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerCodeLibelleParId(codeLibelleId, out br);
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
				base.AfterCall("ChargerCodeLibelleParId");
			}
			return result;
		}
		/// <summary>
		/// Returns nothing; its only output is br. The three lists are handed to the inner call
		/// together in one invocation per attempt.
		/// </summary>
		public virtual void SauverCodesLibelles(IList<FonctionInterlocuteur> codesLibellesAjoutes, IList<FonctionInterlocuteur> codesLibellesModifies, IList<FonctionInterlocuteur> codesLibellesSupprimes, out BusinessResult br)
		{
			base.BeforeCall("SauverCodesLibelles");
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						base.InnerInterface.SauverCodesLibelles(codesLibellesAjoutes, codesLibellesModifies, codesLibellesSupprimes, out br);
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
				// AfterCall still runs when SauverCodesLibelles fails for good, so the
				// BeforeCall/AfterCall pair stays balanced.
				base.AfterCall("SauverCodesLibelles");
			}
		}
	}
}
