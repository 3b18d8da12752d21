/*
 * Binds ServiceProviderHelper to IExpeditionService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	public class ExpeditionServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IExpeditionService>
	{
	}
}
