/*
 * Binds ServiceProviderHelper to IDocumentExportTVAUEService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class DocumentExportTVAUEServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDocumentExportTVAUEService>
	{
	}
}
