/*
 * Binds ServiceProviderHelper to ITitreMouvementService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class TitreMouvementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITitreMouvementService>
	{
	}
}
