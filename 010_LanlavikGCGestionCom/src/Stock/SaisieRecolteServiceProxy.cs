/*
 * Binds ServiceProviderHelper to ISaisieRecolteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SaisieRecolteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieRecolteService>
	{
	}
}
