using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieDistillerie;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class DistillerieUIViewTests
    {
        // The distillery screen shows the available stock of each by-product (DistillerieUIView.StockDisponible*): a new
        // entry with no depot nor company yet has no stock to read, and shows 0.
        [Fact]
        public void A_new_entry_without_depot_shows_no_available_stock()
        {
            var vue = new DistillerieUIView { Entity = new DistillerieUI { Distillerie = new Distillerie() } };

            Assert.Equal(0m, vue.StockDisponibleLies);
            Assert.Equal(0m, vue.StockDisponibleBourbes);
        }
    }
}
