/*
 * Binds ServiceProviderHelper to IImpressionExpeditionService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	public class ImpressionExpeditionServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionExpeditionService>
	{
	}
}
