/*
 * Binds ServiceProviderHelper to IRegistreCaveService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class RegistreCaveServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRegistreCaveService>
	{
	}
}
