/*
 * Binds ServiceProviderHelper to IGRCStreamingService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
	public class GRCStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IGRCStreamingService>
	{
	}
}
