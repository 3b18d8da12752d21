/*
 * Forwards the single IInventaireStreamingService operation to InnerInterface as one parameters
 * object and returns its response. It uses the same BeforeCall, retry-while-OnExceptionCall-agrees
 * and finally-AfterCall envelope as the other stock proxies.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class IInventaireStreamingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IInventaireStreamingService>, IInventaireStreamingService
	{
		public IInventaireStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#region IInventaireStreamingService Members

		public virtual InventaireEnregistrerStreamResponse EnregistrerInventaire(InventaireEnregistrerStreamParameters inventaireParameters)
		{
			BeforeCall("EnregistrerInventaire");
			try
			{
				int indiceCount = 0;
				do
				{
					try
					{
						// If OnExceptionCall returns true, the same inventaireParameters object is
						// sent again. The catch below writes System.Exception in full because the
						// file has no using System.
						return InnerInterface.EnregistrerInventaire(inventaireParameters);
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
				AfterCall("EnregistrerInventaire");
			}
		}

		#endregion
	}
}
