/*
 * Forwards ChargerOrdreFabricationParId and SauverOrdreFabrication of
 * IOrdreFabricationStreamingService to InnerInterface, each as one parameters object in and one
 * response object out. Both methods share the BeforeCall, retry-while-OnExceptionCall-agrees and
 * finally-AfterCall pattern of the other proxies.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class IOrdreFabricationStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IOrdreFabricationStreamingService>, IOrdreFabricationStreamingService
	{
		public IOrdreFabricationStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IOrdreFabricationStreamingService Members

		public virtual OrdreFabricationStreamResponse ChargerOrdreFabricationParId(OrdreFabricationStreamParameters parametres)
		{
			BeforeCall("ChargerOrdreFabricationParId");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// This method and SauverOrdreFabrication each start their own failure
						// counter at zero. Each method's name string keeps its BeforeCall and
						// AfterCall paired.
						return InnerInterface.ChargerOrdreFabricationParId(parametres);
					}
					catch (System.Exception ex)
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
				AfterCall("ChargerOrdreFabricationParId");
			}
		}

		public virtual OrdreFabricationEnregistrerStreamResponse SauverOrdreFabrication(OrdreFabricationEnregistrerStreamParameters ordreFabricationParameters)
		{
			BeforeCall("SauverOrdreFabrication");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// A retry resends the same ordreFabricationParameters, and the response
						// from the first successful attempt is returned.
						return InnerInterface.SauverOrdreFabrication(ordreFabricationParameters);
					}
					catch (System.Exception ex)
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
				AfterCall("SauverOrdreFabrication");
			}
		}

		#endregion
	}
}
