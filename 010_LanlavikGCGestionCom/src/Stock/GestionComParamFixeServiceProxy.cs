/*
 * Binds ServiceProviderHelper to IStockParamFixeService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class GestionComParamFixeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IStockParamFixeService>
	{
	}
}
