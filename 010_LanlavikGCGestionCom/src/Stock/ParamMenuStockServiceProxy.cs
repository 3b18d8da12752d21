/*
 * Binds ServiceProviderHelper to IParamMenuStockService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ParamMenuStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamMenuStockService>
	{
	}
}
