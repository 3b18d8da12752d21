// GC's own UI entity (Lanlavik GC client): what the till's mail dialog for a ticket or invoice edits (the address) and
// the figures its form hands it (document type, whether mailing tickets is on, the ticket's amount and the print limit),
// written from what SaisieEnvoiMailDocumentTPVForm writes and validates.
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class EnvoiMailDocumentTPVUI
    {
        public string Email { get; set; }
        public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }
        public bool EstEnvoiTicketActif { get; set; }
        public decimal MontantTicket { get; set; }
        public decimal MontantLimiteImpression { get; set; }
    }
}
