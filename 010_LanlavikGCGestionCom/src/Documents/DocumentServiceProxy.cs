/*
 * Binds ServiceProviderHelper to IDocumentService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class DocumentServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDocumentService>
	{
    }
}
