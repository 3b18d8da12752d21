/*
 * Binds ServiceProviderHelper to IMvtCuveeService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MvtCuveeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtCuveeService>
	{
	}
}
