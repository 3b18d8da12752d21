/*
 * Binds ServiceProviderHelper to ILocalisationStockService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class LocalisationStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ILocalisationStockService>
	{
	}
}
