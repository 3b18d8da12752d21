/*
 * Binds ServiceProviderHelper to IGRCService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
	public class GRCServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IGRCService>
	{
	}
}
