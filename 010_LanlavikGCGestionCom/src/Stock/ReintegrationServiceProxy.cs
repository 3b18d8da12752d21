/*
 * Binds ServiceProviderHelper to IReintegrationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ReintegrationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IReintegrationService>
	{
	}
}
