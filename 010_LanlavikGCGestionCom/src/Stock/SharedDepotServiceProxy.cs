/*
 * Binds SharedServiceProviderHelper to IDepotService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedDepotServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IDepotService>
	{
	}
}
