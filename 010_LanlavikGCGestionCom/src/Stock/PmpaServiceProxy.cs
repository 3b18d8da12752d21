/*
 * Binds ServiceProviderHelper to IPmpaService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class PmpaServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPmpaService>
	{
	}
}
