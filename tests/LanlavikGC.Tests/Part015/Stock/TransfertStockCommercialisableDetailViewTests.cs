using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class TransfertStockCommercialisableDetailViewTests
    {
        // What the detail view gives the rules (it is their data provider): a product whose family's wine has no vintage.
        private class Donnees : ITransfertStockCommercialisableDataProvider
        {
            public BusinessResult<Produit> DonnerProduit(Guid id) { return new BusinessResult<Produit> { Value = new Produit { FamPdtId = Guid.NewGuid() } }; }
            public BusinessResult<FamArt> DonnerFamilleArticle(Guid id) { return new BusinessResult<FamArt> { Value = new FamArt { VinAlcId = Guid.NewGuid() } }; }
            public BusinessResult<VinAlc> DonnerVinAlc(Guid id) { return new BusinessResult<VinAlc> { Value = new VinAlc { Millesime = false } }; }
            public BusinessResult<Lot> DonnerLot(Guid id) { return new BusinessResult<Lot>(); }
        }

        // The detail view's check before the save (TransfertStockCommercialisableRules.ValiderTransfertStockCommercialisableDetail):
        // a wine without vintage needs its saleable destination lot, the line is refused without it.
        [Fact]
        public void TransferOfAWineWithoutVintageNeedsItsDestinationLot()
        {
            var detail = new TransfertStockCommercialisableDetail { ProduitId = Guid.NewGuid(), LotTirageOrigineId = Guid.NewGuid() };
            Assert.True(TransfertStockCommercialisableRules.ValiderTransfertStockCommercialisableDetail(detail, DateTime.Today, new Donnees())
                .HasViolations(BusinessErrorKindsGestionCom.TransfertStockCommercialisable.LotCommercialisableObligatoire));

            detail.LotCommercialisableDestinationId = Guid.NewGuid();
            Assert.True(TransfertStockCommercialisableRules.ValiderTransfertStockCommercialisableDetail(detail, DateTime.Today, new Donnees()).IsSuccess);
        }
    }
}
