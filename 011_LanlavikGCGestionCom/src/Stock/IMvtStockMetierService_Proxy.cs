/*
 * Forwards the SauverMvtStockMetierDetailContenant, SauverMvtStockMetierDetail and
 * SupprimerMvtStockMetierDetail operations to InnerInterface and returns the BusinessResult the
 * inner call produces. Each method runs BeforeCall, then retries the call while OnExceptionCall
 * accepts the exception and its failure count. AfterCall always runs in a finally block.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class IMvtStockMetierService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IMvtStockMetierService>, IMvtStockMetierService
	{
		public IMvtStockMetierService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IMvtStockMetierService Members

		public virtual BusinessResult SauverMvtStockMetierDetailContenant(MvtStockMetierDetailContenant mvtStockMetierDetailContenant)
		{
			BeforeCall("SauverMvtStockMetierDetailContenant");
			try
			{
				// The counter resets to zero for every public call, so failures of an earlier call
				// never count toward this call's retry decisions.
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant);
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
				AfterCall("SauverMvtStockMetierDetailContenant");
			}
		}

		public virtual BusinessResult SauverMvtStockMetierDetail(Guid unMvtMetierDetailId)
		{
			BeforeCall("SauverMvtStockMetierDetail");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// Only the id is sent here, unlike SauverMvtStockMetierDetailContenant
						// above, which sends the whole object.
						return InnerInterface.SauverMvtStockMetierDetail(unMvtMetierDetailId);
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
				AfterCall("SauverMvtStockMetierDetail");
			}
		}

		public virtual Lanlavik.Data.BusinessResult SupprimerMvtStockMetierDetail(Guid mvtStockMetierDetailId, Guid? mvtStockId, bool enModeSuppression)
		{
			BeforeCall("SupprimerMvtStockMetierDetail");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// mvtStockId may be null, and enModeSuppression is forwarded as is. A
						// retry repeats the deletion request with the same three values.
						return InnerInterface.SupprimerMvtStockMetierDetail(mvtStockMetierDetailId, mvtStockId, enModeSuppression);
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
				AfterCall("SupprimerMvtStockMetierDetail");
			}
		}

		#endregion
	}
}
