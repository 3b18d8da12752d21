/*
 * Binds ServiceProviderHelper to ICalculStockServices and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class CalculStockServicesProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICalculStockServices>
	{
	}
}
