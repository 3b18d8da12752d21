/*
 * Binds ServiceProviderHelper to ICapsuleDestructionService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class CapsuleDestructionServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICapsuleDestructionService>
	{
	}
}
