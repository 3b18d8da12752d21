/*
 * Binds ServiceProviderHelper to IConnecteurService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	public class ConnecteurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IConnecteurService>
	{
	}
}
