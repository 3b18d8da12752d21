/*
 * Binds ServiceProviderHelper to IHabillageService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class HabillageServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IHabillageService>
	{
	}
}
