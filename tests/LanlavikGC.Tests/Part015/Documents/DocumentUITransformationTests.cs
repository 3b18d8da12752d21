using System;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // What the sales-document entry (SaisieDocumentVenteModuleBase.Enregistrement) sends to the document service.
    public class DocumentUITransformationTests
    {
        [Fact]
        public void Job_TheEnteredDocumentIsSentWithItsLinesDeliveredOnTheirOwnDateElseItsDateAndNoLotWhereNoneIsChosen()
        {
            var lotId = Guid.NewGuid();
            var document = new DocumentUI { Id = Guid.NewGuid(), Dt = new DateTime(2024, 3, 5), DtLivraison = new DateTime(2024, 4, 1), MontantTTC = 30m };
            document.Details.Add(new DocDetailUI { NrLigne = 1, QuantiteUnitaire = 2, MontantTTC = 20m, DtLivraison = new DateTime(2024, 5, 1) });
            var avecLot = new DocDetailUI { NrLigne = 2, QuantiteUnitaire = 1, MontantTTC = 10m };
            avecLot.Produit.LotId = lotId;
            document.Details.Add(avecLot);

            Document envoye = DocumentUITransformation.DocumentUIVersDocument(document);

            Assert.Equal(document.Id, envoye.Id);
            Assert.Equal(30m, envoye.MontantTTC);
            Assert.Equal(2, envoye.Details.Count);
            Assert.Equal(new DateTime(2024, 5, 1), envoye.Details[0].DtLivraison);
            Assert.Equal(document.Dt, envoye.Details[1].DtLivraison);
            Assert.Null(envoye.Details[0].Produit.LotId);
            Assert.Equal(lotId, envoye.Details[1].Produit.LotId);
            Assert.Null(DocumentUITransformation.DocumentUIVersDocument(null));
        }
    }
}
