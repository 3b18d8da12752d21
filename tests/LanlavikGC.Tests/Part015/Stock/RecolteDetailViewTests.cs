using System;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class RecolteDetailViewTests
    {
        // A VCI harvest line (SaisieRecolteVCI.RecolteDetailView) is checked with its own product and date, whatever
        // the other lines opened beside it hold.
        [Fact]
        public void A_VCI_harvest_line_is_checked_with_its_own_product_whatever_the_other_lines()
        {
            var ligne = new RecolteDetailView { Entity = new RecolteDetail { VolRecolte = 10 }, ProduitDuDetail = new Produit(), DtRecolte = new DateTime(2024, 9, 15) };
            new RecolteDetailView { Entity = new RecolteDetail { VolRecolte = 5 } };

            Assert.True(RecolteDetailView.RecolteDetailViewInstance.Validate(ligne).IsSuccess);
        }
    }
}
