using System;
using System.Linq;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part013.Documents
{
    // The till ticket's footer discount (RemiseUIView) turns a rate into an amount rounded to the cent, and an amount
    // typed in back into a rate, through these rules.
    public class DocumentRulesTests
    {
        [Fact]
        public void FooterDiscountRateAndAmountGiveEachOther()
        {
            decimal montant = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToNearest, DocumentRules.CalculerMontantRemise(12.5, 99.99m), 2);
            Assert.Equal(12.50m, montant);
            Assert.Equal(20.0, DocumentRules.CalculerPourcentageRemise(250m, 50m), 6);
        }

        [Fact]
        public void ADocumentPutOnHoldDropsItsLinesWithoutProduct()
        {
            var document = new Document { Id = Guid.NewGuid() };
            var ligne = new DocDetail { Id = Guid.NewGuid(), NrLigne = 1 };
            ligne.Produit.Id = Guid.NewGuid();
            document.Details.Add(ligne);
            document.Details.Add(new DocDetail { Id = Guid.NewGuid(), NrLigne = 2, Produit = null });

            DocumentRules.NettoyerDocumentPourMiseEnAttente(document);

            Assert.Equal(new[] { ligne.Id }, document.Details.Select(d => d.Id));
        }
    }
}
