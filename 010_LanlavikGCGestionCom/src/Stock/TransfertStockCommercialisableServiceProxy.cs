/*
 * Binds ServiceProviderHelper to ITransfertStockCommercialisableService and adds no members of its
 * own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class TransfertStockCommercialisableServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITransfertStockCommercialisableService>
	{
	}
}
