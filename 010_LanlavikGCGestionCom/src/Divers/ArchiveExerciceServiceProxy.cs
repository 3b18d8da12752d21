/*
 * Binds ServiceProviderHelper to IArchiveExerciceService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class ArchiveExerciceServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IArchiveExerciceService>
	{
    }
}
