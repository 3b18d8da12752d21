/*
 * Binds ServiceProviderHelper to ICapsuleAchatService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class CapsuleAchatServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICapsuleAchatService>
	{
	}
}
