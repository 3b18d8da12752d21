/*
 * Binds ServiceProviderHelper to IMvtStockMetierService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MvtMetierAncetreServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtStockMetierService>
	{
	}
}
