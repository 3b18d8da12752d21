/*
 * Binds ServiceProviderHelper to IControleIntegriteStreamingService and adds no members of its
 * own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class ControleIntegriteStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IControleIntegriteStreamingService>
	{
	}
}
