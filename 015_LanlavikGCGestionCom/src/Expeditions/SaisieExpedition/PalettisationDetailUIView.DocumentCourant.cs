// GC's own view (Lanlavik GC client), written from its caller (the shipment entry's SSCC list of a pallet, which takes the
// company of the pallet's first line's document to read its EDI settings): the document of the pallet line, read through
// the document client service (null when the line has no document or no module).
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition
{
    public partial class PalettisationDetailUIView
    {
        public DocumentBase DocumentCourant
        {
            get
            {
                if (Module == null || GuidHelper.IsNullOrEmpty(DocumentId))
                {
                    return null;
                }
                BusinessResult resultat;
                DocumentBase document = Module.InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription)
                    .DonnerDocumentBaseParId(DocumentId, DocumentChargementEnum.DocumentBase, DocumentDetailChargementEnum.None, out resultat);
                Module.ThrowBusinessResult(resultat);
                return document;
            }
        }
    }
}
