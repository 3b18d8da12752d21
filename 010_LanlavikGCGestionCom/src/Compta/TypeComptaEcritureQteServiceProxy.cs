/*
 * Binds ServiceProviderHelper to ITypeComptaEcritureQteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
	public class TypeComptaEcritureQteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITypeComptaEcritureQteService>
	{
	}
}
