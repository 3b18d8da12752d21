/*
 * Binds ServiceProviderHelper to IControleIntegriteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
	public class ControleIntegriteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IControleIntegriteService>
	{
	}
}
