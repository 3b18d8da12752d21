// GC's own UI entity (Lanlavik GC client): the shipment selection that SelectionExpeditionUIView shows, written from what
// the shipment entry reads of it (its view's UnDocumentSelectionne is a value of the view, not of this entity).
namespace Lanlavik.GC.GestionCom.Entities.Expeditions
{
    public partial class SelectionExpeditionUI
    {
    }
}
