/*
 * Binds ServiceProviderHelper to ISynchroSaisieDecentraliseeStreamingService and adds no members
 * of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class SynchroSaisieDecentraliseeStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISynchroSaisieDecentraliseeStreamingService>
	{
	}
}
