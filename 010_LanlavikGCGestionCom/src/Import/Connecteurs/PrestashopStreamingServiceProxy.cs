/*
 * Binds ServiceProviderHelper to IPrestashopStreamingService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	public class PrestashopStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPrestashopStreamingService>
	{
	}
}
