/*
 * Client-side implementation of IParamEDISocieteService that forwards each call to the
 * InnerInterface supplied by ServiceProxyBase. Every method brackets the forwarded call with
 * BeforeCall and AfterCall under its own name and wraps it in a retry loop: OnExceptionCall gets
 * the exception and the retry count, and its answer picks between another attempt and rethrowing.
 */
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Classe cliente pour l'accès distant a un objet Service métier
	/// </summary>
	public class IParamEDISocieteService_Proxy : ServiceProxyBase<IParamEDISocieteService>, IParamEDISocieteService
	{
		/// <summary>
		/// All four arguments go to the base constructor unchanged.
		/// </summary>
		public IParamEDISocieteService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

		#region IParamEDISocieteService Membres

		public virtual BusinessResult<ParamEDISociete> ChargerEDISociete(Guid societeId)
		{
			this.BeforeCall("ChargerEDISociete");
			try
			{
				// Counts retries rather than attempts, so a failing third attempt reports 2 to
				// OnExceptionCall.
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.ChargerEDISociete(societeId);
					}
					catch (Exception e)
					{
						// Only a successful return or this rethrow leaves the loop, and the bare
						// throw keeps the original stack trace.
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				// Runs once per call, after the last attempt, even when that attempt threw.
				this.AfterCall("ChargerEDISociete");
			}
		}

		public virtual List<ParamEDISociete> ChargerListeEDISociete(out BusinessResult br)
		{
			this.BeforeCall("ChargerListeEDISociete");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// br holds the value from the attempt that returned.
						return this.InnerInterface.ChargerListeEDISociete(out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("ChargerListeEDISociete");
			}
		}

		public virtual String IncrementerEtRenvoyerCompteurCIP(Guid societeId, out BusinessResult br)
		{
			this.BeforeCall("IncrementerEtRenvoyerCompteurCIP");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						// The counter string comes back from the service as is; the proxy only
						// adds the call bracketing and the retries.
						return this.InnerInterface.IncrementerEtRenvoyerCompteurCIP(societeId, out br);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("IncrementerEtRenvoyerCompteurCIP");
			}
		}

		public virtual BusinessResult SauverEDISociete(ParamEDISociete paramEDI)
		{
			this.BeforeCall("SauverEDISociete");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						return this.InnerInterface.SauverEDISociete(paramEDI);
					}
					catch (Exception e)
					{
						if (this.OnExceptionCall(e, vNbEssais)) vNbEssais++;
						else throw;
					}
				}
			}
			finally
			{
				this.AfterCall("SauverEDISociete");
			}
		}

		#endregion
	}
}
