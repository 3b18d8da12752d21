/*
 * Binds SharedServiceProviderHelper to ICuveeService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedCuveeServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ICuveeService>
	{
	}
}
