using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The client-side start of a sales document (receipt or invoice): a new id, delivered on its date, billed including tax,
    // stock managed, on the site of the folder the session opened.
    public class DocumentVenteClientRulesTests
    {
        [Fact]
        public void A_new_receipt_is_delivered_on_its_date_billed_including_tax_on_the_folder_site()
        {
            var ticket = new DocumentUI { Dt = new DateTime(2024, 3, 5) };

            BusinessResult br;
            new DocumentVenteTicketClientRules().InitialiserDocumentVente(ticket, out br);

            Assert.True(br.IsSuccess);
            Assert.NotEqual(Guid.Empty, ticket.Id);
            Assert.Equal(ticket.Dt, ticket.DtLivraison);
            Assert.Equal(DocumentCst.TypeFacturation.TYPE_FACTURATION_TTC, ticket.TypeFacturation);
            Assert.True(ticket.GestionStock);
            Assert.Equal(InfosDossierUIContext.DefaultContext.SiteId, ticket.SiteId);
        }
    }
}
