/*
 * Binds ServiceProviderHelper to IConcertoService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
	public class ConcertoServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IConcertoService>
	{
	}
}
