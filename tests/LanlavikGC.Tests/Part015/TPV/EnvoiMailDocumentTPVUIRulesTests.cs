using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till ticket's save (EnvoiMailDocumentTPVUIRules): an invoice is always offered for printing or mailing, a ticket only
    // from the print limit amount upwards.
    public class EnvoiMailDocumentTPVUIRulesTests
    {
        [Fact]
        public void A_ticket_is_offered_from_the_print_limit_an_invoice_always()
        {
            Assert.False(EnvoiMailDocumentTPVUIRules.VerifierImpressionTicketSelonMontant(24.99m, 25m, DocumentCst.TypeDocumentEnum.Ticket));
            Assert.True(EnvoiMailDocumentTPVUIRules.VerifierImpressionTicketSelonMontant(25m, 25m, DocumentCst.TypeDocumentEnum.Ticket));
            Assert.True(EnvoiMailDocumentTPVUIRules.VerifierImpressionTicketSelonMontant(3m, 25m, DocumentCst.TypeDocumentEnum.Facture));
        }
    }
}
