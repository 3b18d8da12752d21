/*
 * Client-side IParamGenTiersService that relays seven operations to base.InnerInterface, the
 * contract instance held by ServiceProxyBase. Each relay brackets the inner call between
 * BeforeCall and AfterCall under the operation's name. After an exception, it repeats the call for
 * as long as OnExceptionCall returns true, given the exception and the count of prior failures.
 * Arguments and results pass through untouched and no field is declared here, so separate calls
 * share only what the base class holds.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>Client proxy for service IParamGenTiersService</summary>
	[System.Diagnostics.DebuggerStepThrough, GeneratedCode("ElbeVo", "1.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
	public class IParamGenTiersService_Proxy : ServiceProxyBase<IParamGenTiersService>, IParamGenTiersService
	{
		/// <summary>
		/// Four base-constructor arguments, forwarded as received.
		/// </summary>
		public IParamGenTiersService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		/// <summary>
		/// typeTiersEnum is forwarded as is; the proxy does not check the enum value.
		/// </summary>
		public virtual BusinessResult<List<TiersZoneLibre>> ChargerListeTiersZonesLibres(TypeTiersEnum typeTiersEnum)
		{
			base.BeforeCall("ChargerListeTiersZonesLibres");
			BusinessResult<List<TiersZoneLibre>> result;
			try
			{
				// Trace: the first attempt fails, OnExceptionCall(ex, 0) returns true and num
				// becomes 1. The second attempt succeeds, break exits the loop, and the finally
				// block calls AfterCall once.
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerListeTiersZonesLibres(typeTiersEnum);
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
				base.AfterCall("ChargerListeTiersZonesLibres");
			}
			return result;
		}
		public virtual BusinessResult<ParamGenTiers> ChargerParamGenTiers()
		{
			base.BeforeCall("ChargerParamGenTiers");
			BusinessResult<ParamGenTiers> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerParamGenTiers();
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
				base.AfterCall("ChargerParamGenTiers");
			}
			return result;
		}
		public virtual BusinessResult<ParamGenTiers> ChargerParamGenTiersEtZonesLibres(TypeTiersEnum typeTiers)
		{
			// The same literal name is passed to BeforeCall and AfterCall, so both hooks see one
			// identifier per operation.
			base.BeforeCall("ChargerParamGenTiersEtZonesLibres");
			BusinessResult<ParamGenTiers> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerParamGenTiersEtZonesLibres(typeTiers);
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
				base.AfterCall("ChargerParamGenTiersEtZonesLibres");
			}
			return result;
		}
		public virtual BusinessResult SauverParamGenTiers(ParamGenTiers paramGenTiers)
		{
			base.BeforeCall("SauverParamGenTiers");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						// An exception from this save is caught whatever its type, since the
						// handler takes Exception; any filtering by type is up to OnExceptionCall.
						result = base.InnerInterface.SauverParamGenTiers(paramGenTiers);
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
				base.AfterCall("SauverParamGenTiers");
			}
			return result;
		}
		public virtual BusinessResult SauverParamGenTiersEtZonesLibres(ParamGenTiers paramGenTiers, TypeTiersEnum typeTiers)
		{
			base.BeforeCall("SauverParamGenTiersEtZonesLibres");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.SauverParamGenTiersEtZonesLibres(paramGenTiers, typeTiers);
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
				base.AfterCall("SauverParamGenTiersEtZonesLibres");
			}
			return result;
		}
		/// <summary>
		/// Takes no argument, so each retry repeats an identical request.
		/// </summary>
		public virtual BusinessResult<List<TiersZoneLibreListeValeur>> ChargerZonesLibresListe()
		{
			base.BeforeCall("ChargerZonesLibresListe");
			BusinessResult<List<TiersZoneLibreListeValeur>> result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						result = base.InnerInterface.ChargerZonesLibresListe();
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
				base.AfterCall("ChargerZonesLibresListe");
			}
			return result;
		}
		public virtual BusinessResult SauverTiersZonesLibresListeValeurs(List<TiersZoneLibreListeValeur> listeTiersZonesLibresListeValeurs, Guid iDZoneLibre)
		{
			base.BeforeCall("SauverTiersZonesLibresListeValeurs");
			BusinessResult result;
			try
			{
				int num = 0;
				while (true)
				{
					try
					{
						// Both the value list and iDZoneLibre are passed on unchanged on every
						// attempt.
						result = base.InnerInterface.SauverTiersZonesLibresListeValeurs(listeTiersZonesLibresListeValeurs, iDZoneLibre);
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
				// Runs once per call to this method, however many attempts the loop made.
				base.AfterCall("SauverTiersZonesLibresListeValeurs");
			}
			return result;
		}
	}
}
