/*
 * Binds ServiceProviderHelper to IQuantiteReferentielChaptalisationService and adds no members of
 * its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class QuantiteReferentielChaptalisationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IQuantiteReferentielChaptalisationService>
	{
	}
}
