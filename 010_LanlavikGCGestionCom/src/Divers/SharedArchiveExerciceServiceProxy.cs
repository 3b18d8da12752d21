/*
 * Binds SharedServiceProviderHelper to IArchiveExerciceService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class SharedArchiveExerciceServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IArchiveExerciceService>
	{
    }
}
