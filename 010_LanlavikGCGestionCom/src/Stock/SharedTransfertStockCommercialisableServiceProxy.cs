/*
 * Binds SharedServiceProviderHelper to ITransfertStockCommercialisableService and declares no
 * members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedTransfertStockCommercialisableServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ITransfertStockCommercialisableService>
	{
	}
}
