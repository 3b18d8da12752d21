/*
 * Binds ServiceProviderHelper to IOrdreFabricationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class OrdreFabricationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IOrdreFabricationService>
	{
	}
}
