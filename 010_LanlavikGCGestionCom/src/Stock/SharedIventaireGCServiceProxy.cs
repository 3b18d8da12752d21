/*
 * Binds SharedServiceProviderHelper to IInventaireServices and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedIventaireGCServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IInventaireServices>
	{
	}
}
