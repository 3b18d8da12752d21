// GC's own constants (Lanlavik GC), written from their caller (the shipment's quantity-discount spreading, which refuses a
// shipment holding a depot transfer, "TD"): the document types whose use a screen restricts, by the use.
namespace Lanlavik.GC.GestionCom.Documents
{
    public static partial class DocumentCst
    {
        public static class TypeDocumentUtilisationPermise
        {
            /// <summary>The shipment document that is a purchase-side move: the depot transfer (TD).</summary>
            public const TypeDocumentEnum ExpeditionAchat = TypeDocumentEnum.TransfertDepot;
        }
    }
}
