/*
 * Binds SharedServiceProviderHelper to IChaptalisationService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedChaptalisationServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IChaptalisationService>
	{
	}
}
