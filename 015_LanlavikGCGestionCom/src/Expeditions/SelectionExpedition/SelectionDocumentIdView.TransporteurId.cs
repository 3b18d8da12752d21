// GC's own view (Lanlavik GC client), written from its caller (the shipment entry's transport note, which keeps the documents
// whose carrier has a transport-note form): the carrier of the selected document (null when it has none or is not loaded).
using System;

namespace Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition
{
    public partial class SelectionDocumentIdView
    {
        public Guid? TransporteurId
        {
            get
            {
                var document = Document;
                return document == null || document.DocumentTiers == null ? null : document.DocumentTiers.TransporteurId;
            }
        }
    }
}
