/*
 * Binds ServiceProviderHelper to IDeclassementRepliService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class DeclassementRepliServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDeclassementRepliService>
	{
	}
}
