/*
 * Binds ServiceProviderHelper to IRegCaveParamDomaineService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class RegCaveParamDomaineServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRegCaveParamDomaineService>
	{
	}
}
