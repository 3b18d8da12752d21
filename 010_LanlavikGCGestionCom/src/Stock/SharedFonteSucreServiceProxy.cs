/*
 * Binds SharedServiceProviderHelper to IFonteSucreService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedFonteSucreServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IFonteSucreService>
	{
	}
}
