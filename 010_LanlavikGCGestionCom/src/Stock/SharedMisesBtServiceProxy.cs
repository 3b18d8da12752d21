/*
 * Binds SharedServiceProviderHelper to IMisesBtService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedMisesBtServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IMisesBtService>
	{
	}
}
