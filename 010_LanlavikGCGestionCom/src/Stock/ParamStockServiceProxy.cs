/*
 * Binds ServiceProviderHelper to IParamStockService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ParamStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamStockService>
	{
	}
}
