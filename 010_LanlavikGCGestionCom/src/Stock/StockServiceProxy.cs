/*
 * Binds ServiceProviderHelper to IStockService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class StockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IStockService>
	{
	}
}
