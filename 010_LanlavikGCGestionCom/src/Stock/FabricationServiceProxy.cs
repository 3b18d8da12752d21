/*
 * Binds ServiceProviderHelper to IFabricationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class FabricationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFabricationService>
	{
	}
}
