/*
 * Binds ServiceProviderHelper to IRecolteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class RecolteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRecolteService>
	{
	}
}
