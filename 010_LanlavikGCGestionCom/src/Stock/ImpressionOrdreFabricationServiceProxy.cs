/*
 * Binds ServiceProviderHelper to IImpressionOrdreFabricationService and adds no members of its
 * own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ImpressionOrdreFabricationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionOrdreFabricationService>
	{
	}
}
