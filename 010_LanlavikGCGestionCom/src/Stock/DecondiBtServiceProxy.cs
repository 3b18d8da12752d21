/*
 * Binds ServiceProviderHelper to IDecondiBtService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class DecondiBtServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDecondiBtService>
	{
	}
}
