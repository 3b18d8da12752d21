/*
 * Binds ServiceProviderHelper to IDepotService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class DepotServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDepotService>
	{
	}
}
