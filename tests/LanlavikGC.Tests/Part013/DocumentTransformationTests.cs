using System;
using System.Linq;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class DocumentTransformationTests
    {
        private static Document Document(DocumentCst.TypeDocumentEnum type, params double?[] quantites)
        {
            var document = new Document { Id = Guid.NewGuid(), TypeDocument = type, NrDocument = "42", GestionStock = true };
            int nr = 1;
            foreach (double? quantite in quantites)
            {
                var ligne = new DocDetail { Id = Guid.NewGuid(), NrLigne = nr++, Quantite = quantite, DepotId = Guid.NewGuid() };
                ligne.Produit.Id = Guid.NewGuid();
                ligne.Produit.CondiId = Guid.NewGuid();
                document.Details.Add(ligne);
            }
            return document;
        }

        [Fact]
        public void DeliveryNoteMadeFromAnOrderKeepsItsLinesAndQuantitiesThroughTheInteropForm()
        {
            // The order's lines carried into a delivery note, sent to the native side and read back.
            Document livraison = Document(DocumentCst.TypeDocumentEnum.Livraison, 6d, null, 2.5d);

            Document relu = DocumentTransformation.DocumentInteropVersDocument(DocumentTransformation.DocumentVersDocumentInterop(livraison));

            Assert.Equal(DocumentCst.TypeDocumentEnum.Livraison, relu.TypeDocument);
            Assert.Equal(livraison.Details.Select(d => d.Id), relu.Details.Select(d => d.Id));
            Assert.Equal(new double?[] { 6d, null, 2.5d }, relu.Details.Select(d => d.Quantite));
            Assert.Equal(livraison.Details.Select(d => d.Produit.CondiId), relu.Details.Select(d => d.Produit.CondiId));
        }

        [Fact]
        public void TheCommercialActionReachesTheInteropFormFromItsNumberOrFromTheTillsCode()
        {
            Document facture = Document(DocumentCst.TypeDocumentEnum.Facture, 6d);
            facture.NumeroActionCommerciale = 12;
            Assert.Equal("12", DocumentTransformation.DocumentVersDocumentInterop(facture).ActCom);

            Document ticket = Document(DocumentCst.TypeDocumentEnum.Ticket, 6d);
            ticket.ActCom = "7";
            Assert.Equal("7", DocumentTransformation.DocumentVersDocumentInterop(ticket).ActCom);
        }

        [Fact]
        public void AnEmptyDeliveryNoteOrAQuoteMovesNoStockAndAMissingDocumentIsRefused()
        {
            MvtStock mvt;
            DocumentTransformation.VersMvtStock(out mvt, Document(DocumentCst.TypeDocumentEnum.Livraison), null, new Lanlavik.Data.BusinessResult());
            Assert.Null(mvt);
            DocumentTransformation.VersMvtStock(out mvt, Document(DocumentCst.TypeDocumentEnum.Devis, 6d), null, new Lanlavik.Data.BusinessResult());
            Assert.Null(mvt);

            Assert.Throws<ArgumentNullException>(() =>
                DocumentTransformation.VersMvtStock(out mvt, null, null, new Lanlavik.Data.BusinessResult()));
        }
    }
}
