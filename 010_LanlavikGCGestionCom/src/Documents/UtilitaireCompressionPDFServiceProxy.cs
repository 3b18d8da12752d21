/*
 * Binds ServiceProviderHelper to IUtilitaireCompressionPDFService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class UtilitaireCompressionPDFServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IUtilitaireCompressionPDFService>
	{
	}
}
