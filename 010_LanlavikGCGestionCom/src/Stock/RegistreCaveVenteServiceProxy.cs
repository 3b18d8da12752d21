/*
 * Binds ServiceProviderHelper to IRegistreCaveVenteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class RegistreCaveVenteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRegistreCaveVenteService>
	{
	}
}
