/*
 * Client-side implementation of ISaisieParamExpedService. Its single Sauver method forwards the
 * ParamExped and the FamArt list to InnerInterface inside the shared BeforeCall/AfterCall bracket
 * and the OnExceptionCall retry loop.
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
	public class ISaisieParamExpedService_Proxy : ServiceProxyBase<ISaisieParamExpedService>, ISaisieParamExpedService
	{
		public ISaisieParamExpedService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

		#region ISaisieParamExpedService Membres

		public virtual void Sauver(ParamExped paramExped, List<FamArt> libSubsts, out BusinessResult br)
		{
			this.BeforeCall("Sauver");
			try
			{
				int vNbEssais = 0;
				while (true)
				{
					try
					{
						this.InnerInterface.Sauver(paramExped, libSubsts, out br);
						// Because Sauver returns void, this return is what leaves the while loop
						// after a success; without it the save would be sent again endlessly.
						return;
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
				this.AfterCall("Sauver");
			}
		}

		#endregion
	}
}
