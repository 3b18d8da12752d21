/*
 * Binds ServiceProviderHelper to IMvtDiversService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MvtDiversServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtDiversService>
	{
	}
}
