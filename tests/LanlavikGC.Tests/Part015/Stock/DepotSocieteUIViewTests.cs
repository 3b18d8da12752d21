using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieDepot;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    public class DepotSocieteUIViewTests
    {
        // The depot's company rows (DepotSocieteUIView.SelectionProperty_Changed): unticking a company clears its own
        // "different excise number" flag, which the depot's save stores, and leaves the other rows' flags alone.
        [Fact]
        public void Unticking_a_company_clears_the_excise_flag_of_that_row_only()
        {
            var autre = new DepotSocieteUIView { Entity = new DepotSocieteUI { Selection = true, DepotSociete = new DepotSociete { NrAcciseDifferent = true } } };
            var ligne = new DepotSocieteUIView { Entity = new DepotSocieteUI { Selection = true, DepotSociete = new DepotSociete { NrAcciseDifferent = true } } };

            ligne.Selection = false;

            Assert.False(ligne.Entity.DepotSociete.NrAcciseDifferent);
            Assert.True(autre.Entity.DepotSociete.NrAcciseDifferent);
        }
    }
}
