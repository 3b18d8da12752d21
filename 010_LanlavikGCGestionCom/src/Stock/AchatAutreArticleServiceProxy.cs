/*
 * Binds ServiceProviderHelper to IAchatAutreArticleService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class AchatAutreArticleServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IAchatAutreArticleService>
	{
	}
}
