/*
 * Binds SharedServiceProviderHelper to IDocumentService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class SharedDocumentServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IDocumentService>
	{
    }
}
