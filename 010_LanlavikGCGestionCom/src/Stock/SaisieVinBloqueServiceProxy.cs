/*
 * Binds ServiceProviderHelper to ISaisieVinBloqueService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SaisieVinBloqueServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieVinBloqueService>
	{
	}
}
