/*
 * Binds ServiceProviderHelper to IInventaireStreamingService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class InventaireStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IInventaireStreamingService>
	{
	}
}
