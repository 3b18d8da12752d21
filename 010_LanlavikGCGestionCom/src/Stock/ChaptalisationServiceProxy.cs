/*
 * Binds ServiceProviderHelper to IChaptalisationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ChaptalisationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IChaptalisationService>
	{
	}
}
