/*
 * Binds ServiceProviderHelper to IMisesBtService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class MisesBtServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMisesBtService>
	{
	}
}
