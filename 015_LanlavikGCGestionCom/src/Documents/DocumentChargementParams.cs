// Missing from the first commit, written from its callers (DocumentDetailBaseView.InitialisationDonnees,
// RecapArticlesUIView, ExpeditionUIView): what to load of a document, header side and line side.
namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentChargementParams
    {
        public DocumentChargementEnum DocumentChargementEnum { get; set; }

        public DocumentDetailChargementEnum DocumentDetailChargementEnum { get; set; }
    }
}
