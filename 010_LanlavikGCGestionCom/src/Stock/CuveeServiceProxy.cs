/*
 * Binds ServiceProviderHelper to ICuveeService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class CuveeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICuveeService>
	{
	}
}
