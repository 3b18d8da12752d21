/*
 * Binds ServiceProviderHelper to IEmplacementService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class EmplacementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IEmplacementService>
	{
	}
}
