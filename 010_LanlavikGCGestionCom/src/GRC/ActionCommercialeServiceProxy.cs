/*
 * Binds ServiceProviderHelper to IActionCommercialeService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
	public class ActionCommercialeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IActionCommercialeService>
	{
	}
}
