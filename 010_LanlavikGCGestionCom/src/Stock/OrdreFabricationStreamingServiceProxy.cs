/*
 * Binds ServiceProviderHelper to IOrdreFabricationStreamingService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class OrdreFabricationStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IOrdreFabricationStreamingService>
	{
	}
}
