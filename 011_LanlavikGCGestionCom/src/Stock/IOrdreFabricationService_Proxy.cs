/*
 * Forwards the IOrdreFabricationService operations SupprimerOrdreFabricationParId,
 * ChargerOrdreFabricationListe and DonnerNouveauNrOrdre to InnerInterface. Each result comes back
 * wrapped in a BusinessResult from the inner call. The proxy adds only the BeforeCall/AfterCall
 * bracket and a retry loop driven by OnExceptionCall and a per-call failure counter.
 */
using System;
using Lanlavik.Data;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class IOrdreFabricationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IOrdreFabricationService>, IOrdreFabricationService
	{
		public IOrdreFabricationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IOrdreFabricationService Members

		public virtual BusinessResult SupprimerOrdreFabricationParId(Guid ordreFabricationId)
		{
			BeforeCall("SupprimerOrdreFabricationParId");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.SupprimerOrdreFabricationParId(ordreFabricationId);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("SupprimerOrdreFabricationParId");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<List<OrdreFabricationListe>> ChargerOrdreFabricationListe(OrdreFabricationListeFiltre filtre)
		{
			BeforeCall("ChargerOrdreFabricationListe");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// The same filtre is passed on every attempt, and the wrapped list is
						// returned exactly as the inner call produced it.
						return InnerInterface.ChargerOrdreFabricationListe(filtre);
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("ChargerOrdreFabricationListe");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<string> DonnerNouveauNrOrdre()
		{
			BeforeCall("DonnerNouveauNrOrdre");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// No arguments go in, so a retry simply asks again. The value returned is
						// whatever the successful attempt produced; failed attempts return nothing
						// to the caller.
						return InnerInterface.DonnerNouveauNrOrdre();
					}
					catch (Exception ex)
					{
						if (OnExceptionCall(ex, indiceCount))
							indiceCount++;
						else
							throw;
					}
				}
				while (true);
			}
			finally
			{
				AfterCall("DonnerNouveauNrOrdre");
			}
		}

		#endregion
	}
}
