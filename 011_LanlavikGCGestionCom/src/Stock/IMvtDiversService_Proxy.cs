/*
 * Forwards the IMvtDiversService operations Sauver, ChargerParId, SupprimerParId and
 * MvtDiversCorrespondDRMComptabilise unchanged to InnerInterface. Every method brackets the
 * forwarded call with BeforeCall and AfterCall under its own name. It retries on exceptions for as
 * long as OnExceptionCall returns true, passing it the count of failures so far. The two void
 * methods end their loop with an explicit return after the inner call.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
	public class IMvtDiversService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IMvtDiversService>, IMvtDiversService
	{
		public IMvtDiversService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IMvtDiversService Members

		/// <summary>
		/// aSynchroniser comes last, after the out parameters, and is passed through in the same
		/// position. Only a successful inner call sets idNouvMvtDivers and gestionErreurs.
		/// </summary>
		public virtual void Sauver(Lanlavik.GC.GestionCom.Stock.Divers mvtDiversASauver, Lanlavik.GC.Common.ExoComptaMat exoComptaSocieNegociant, out Guid? idNouvMvtDivers, out Lanlavik.Data.BusinessResult gestionErreurs, bool aSynchroniser)
		{
			BeforeCall("Sauver");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						InnerInterface.Sauver(mvtDiversASauver, exoComptaSocieNegociant, out idNouvMvtDivers, out gestionErreurs, aSynchroniser);
						return;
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
				AfterCall("Sauver");
			}
		}

		public virtual Lanlavik.GC.GestionCom.Stock.Divers ChargerParId(Guid mvtDiversId, out Lanlavik.Data.BusinessResult gestionErreurs)
		{
			BeforeCall("ChargerParId");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						return InnerInterface.ChargerParId(mvtDiversId, out gestionErreurs);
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
				AfterCall("ChargerParId");
			}
		}

		public virtual void SupprimerParId(Guid mvtDiversId, Guid mvtStockId, Guid? mvtComptaMatId, Guid? interventionId, out Lanlavik.Data.BusinessResult gestionErreurs)
		{
			BeforeCall("SupprimerParId");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// mvtDiversId and mvtStockId are forwarded with the optional
						// mvtComptaMatId and interventionId exactly as the caller gives them, so
						// nulls are forwarded as nulls.
						InnerInterface.SupprimerParId(mvtDiversId, mvtStockId, mvtComptaMatId, interventionId, out gestionErreurs);
						return;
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
				AfterCall("SupprimerParId");
			}
		}

		public virtual BusinessResult<bool> MvtDiversCorrespondDRMComptabilise(Guid mvtDiversId)
		{
			BeforeCall("MvtDiversCorrespondDRMComptabilise");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// The flag comes back wrapped in BusinessResult<bool>, so there is no out
						// parameter to assign across retries.
						return InnerInterface.MvtDiversCorrespondDRMComptabilise(mvtDiversId);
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
				AfterCall("MvtDiversCorrespondDRMComptabilise");
			}
		}

		#endregion
	}
}
