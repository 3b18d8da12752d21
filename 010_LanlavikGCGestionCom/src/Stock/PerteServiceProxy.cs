/*
 * Binds ServiceProviderHelper to IPerteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class PerteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPerteService>
	{
	}
}
