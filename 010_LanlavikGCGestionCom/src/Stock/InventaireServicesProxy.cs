/*
 * Binds ServiceProviderHelper to IInventaireServices and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class InventaireServicesProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IInventaireServices>
	{
	}
}
