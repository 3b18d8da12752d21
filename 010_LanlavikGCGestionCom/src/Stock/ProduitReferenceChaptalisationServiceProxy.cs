/*
 * Binds ServiceProviderHelper to IProduitReferenceChaptalisationService and adds no members of its
 * own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ProduitReferenceChaptalisationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IProduitReferenceChaptalisationService>
	{
	}
}
