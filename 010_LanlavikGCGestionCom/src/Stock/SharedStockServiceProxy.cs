/*
 * Binds SharedServiceProviderHelper to IStockService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedStockServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IStockService>
	{
	}
}
