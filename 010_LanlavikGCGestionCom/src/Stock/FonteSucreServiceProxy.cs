/*
 * Binds ServiceProviderHelper to IFonteSucreService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class FonteSucreServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFonteSucreService>
	{
	}
}
