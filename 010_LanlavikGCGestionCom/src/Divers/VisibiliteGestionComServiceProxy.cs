/*
 * Binds ServiceProviderHelper to IVisibiliteGestionComService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class VisibiliteGestionComServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IVisibiliteGestionComService>
	{
    }
}
