/*
 * Binds ServiceProviderHelper to IPrestashopService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	public class PrestashopServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPrestashopService>
	{
	}
}
