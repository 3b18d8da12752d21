// GC's own code, written from its caller (the till ticket's print command, which tells a till ticket from an invoice by
// these names): the till's document types under the names the ticket gives them, as values of DocumentCst.TypeDocumentEnum.
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class DocumentTypeEnum
    {
        /// <summary>A point-of-sale ticket.</summary>
        public const DocumentCst.TypeDocumentEnum TicketPoindevente = DocumentCst.TypeDocumentEnum.Ticket;

        /// <summary>An invoice.</summary>
        public const DocumentCst.TypeDocumentEnum Facture = DocumentCst.TypeDocumentEnum.Facture;
    }
}
