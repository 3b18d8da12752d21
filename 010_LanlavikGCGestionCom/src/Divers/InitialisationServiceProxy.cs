/*
 * Binds ServiceProviderHelper to IInitialisationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class InitialisationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IInitialisationService>
	{
	}
}
