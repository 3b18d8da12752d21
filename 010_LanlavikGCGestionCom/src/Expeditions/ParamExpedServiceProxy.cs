/*
 * Binds ServiceProviderHelper to IParamExpedService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	public class ParamExpedServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamExpedService>
	{
	}
}
