// GC's own entity (Lanlavik GC): the names the shipment entry's mixing step gives an item's document and document line
// (SaisieExpeditionModule.PanacherEtModifierFacture finds them again in the documents reloaded after the merge): DocumentId and DocDetailId.
using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ElementAColiser
    {
        public Guid DocId
        {
            get { return DocumentId; }
            set { DocumentId = value; }
        }

        public Guid? DocLigneId
        {
            get { return DocDetailId; }
            set { DocDetailId = value; }
        }
    }
}
