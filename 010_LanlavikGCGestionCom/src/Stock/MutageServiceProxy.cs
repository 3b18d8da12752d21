/*
 * Binds ServiceProviderHelper to IMutageService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MutageServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMutageService>
	{
	}
}
