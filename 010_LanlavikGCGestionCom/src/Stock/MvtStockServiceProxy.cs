/*
 * Binds ServiceProviderHelper to IMvtStockService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MvtStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtStockService>
	{
	}
}
