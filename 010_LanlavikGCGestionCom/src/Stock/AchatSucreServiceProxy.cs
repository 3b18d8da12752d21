/*
 * Binds ServiceProviderHelper to IAchatSucreService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class AchatSucreServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IAchatSucreService>
	{
	}
}
