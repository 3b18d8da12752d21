// Missing from the first commit, written from its callers (the shipment entry, the carriage-cost and
// quantity-discount assistants of part 015): the documents' data provider, which hands out the document
// and document-settings client services; it keeps no cached queries of its own.
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDataProvider : DataProviderGCBase<DocumentDataProvider, DocumentRequeteCache>
    {
        public DocumentUIService DocumentUIService
        {
            get
            {
                return InstanceFor<DocumentUIService>();
            }
        }

        public ParamDocumentUIService ParamDocumentUIService
        {
            get
            {
                return InstanceFor<ParamDocumentUIService>();
            }
        }

        protected override void ChargerRequetesCache(DocumentRequeteCache requetesCache, out BusinessResult br)
        {
            // Nothing is preloaded: the document services load on demand.
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(DocumentRequeteCache requetesCache)
        {
            return false;
        }
    }
}
