/*
 * Binds ServiceProviderHelper to ISaisieDecentraliseeService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class SaisieDecentraliseeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieDecentraliseeService>
	{
	}
}
