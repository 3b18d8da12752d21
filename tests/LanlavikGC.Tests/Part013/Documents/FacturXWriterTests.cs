using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part013.Documents
{
    // A saved invoice's Factur-X XML, as the document interop manager writes it for the native side: the Cross Industry
    // Invoice with its number, type, date, parties and header totals.
    public class FacturXWriterTests
    {
        private static readonly XNamespace Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";

        [Fact]
        public void A_credit_note_is_written_with_its_type_date_parties_and_totals()
        {
            var avoir = new FacturXParams
            {
                DocumentNumber = "AV000123",
                IsFacture = false,
                DateDocument = new DateTime(2026, 2, 3),
                DeviseDocument = "EUR",
                TaxBasisTotalAmount = 100m,
                TaxTotalAmount = 20m,
                GrandTotalAmount = 120m,
                DuePayableAmount = 120m,
                BuyerOrderReferencedDocument = "CMD-9",
                SellerInformations = new FacturXSeller { Name = "Domaine", Siret = "12345678900011", SpecifiedTaxRegistration = "FR00123456789", Country = "FR" },
                BuyerInformations = new FacturXBuyer { Name = "Cave", Siret = "98765432100022", BuyerReference = "SERVICE-A" },
            };
            string chemin = Path.GetTempFileName();
            try
            {
                FacturXWriter.CreateFile(chemin, avoir);
                XDocument xml = XDocument.Load(chemin);

                Assert.Equal("381", (string)xml.Root.Element(XName.Get("ExchangedDocument", xml.Root.Name.NamespaceName)).Element(Ram + "TypeCode"));
                Assert.Contains(xml.Descendants(Ram + "ID"), e => e.Value == "AV000123");
                Assert.Contains(xml.Descendants(), e => e.Name.LocalName == "DateTimeString" && e.Value == "20260203");
                Assert.Equal("98765432100022", (string)xml.Descendants(Ram + "BuyerTradeParty").Single().Element(Ram + "SpecifiedLegalOrganization").Element(Ram + "ID"));
                Assert.Equal("SERVICE-A", (string)xml.Descendants(Ram + "BuyerReference").Single());
                Assert.Equal("120.00", (string)xml.Descendants(Ram + "GrandTotalAmount").Single());
                Assert.Equal("EUR", (string)xml.Descendants(Ram + "TaxTotalAmount").Single().Attribute("currencyID"));
            }
            finally
            {
                File.Delete(chemin);
            }
        }
    }
}
