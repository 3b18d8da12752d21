/*
 * Binds ServiceProviderHelper to IGratuiteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class GratuiteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IGratuiteService>
	{
	}
}
