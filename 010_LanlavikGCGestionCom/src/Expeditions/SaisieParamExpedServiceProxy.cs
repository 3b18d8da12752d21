/*
 * Binds ServiceProviderHelper to ISaisieParamExpedService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	public class SaisieParamExpedServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieParamExpedService>
	{
	}
}
