/*
 * Binds SharedServiceProviderHelper to IMvtDiversService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedMvtDiversServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IMvtDiversService>
	{
	}
}
