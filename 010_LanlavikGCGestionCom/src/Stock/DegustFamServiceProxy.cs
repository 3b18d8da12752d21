/*
 * Binds ServiceProviderHelper to IDegustFamService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class DegustFamServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDegustFamService>
	{
	}
}
