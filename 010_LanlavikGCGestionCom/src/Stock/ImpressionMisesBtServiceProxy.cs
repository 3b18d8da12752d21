/*
 * Binds ServiceProviderHelper to IImpressionMisesBtService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ImpressionMisesBtServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionMisesBtService>
	{
	}
}
