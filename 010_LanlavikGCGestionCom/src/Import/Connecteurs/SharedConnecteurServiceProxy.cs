/*
 * Binds SharedServiceProviderHelper to IConnecteurService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
	public class SharedConnecteurServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IConnecteurService>
	{
	}
}
