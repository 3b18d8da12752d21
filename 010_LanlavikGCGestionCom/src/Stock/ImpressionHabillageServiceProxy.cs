/*
 * Binds ServiceProviderHelper to IImpressionHabillageService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ImpressionHabillageServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionHabillageService>
	{
	}
}
