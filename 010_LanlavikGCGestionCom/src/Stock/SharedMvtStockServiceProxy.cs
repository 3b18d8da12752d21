/*
 * Binds SharedServiceProviderHelper to IMvtStockService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedMvtStockServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IMvtStockService>
	{
	}
}
