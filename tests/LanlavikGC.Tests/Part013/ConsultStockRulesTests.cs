using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    // The stock consultation reloads its lines only when its settings changed (ConsultStockModule's settings command).
    public class ConsultStockRulesTests
    {
        private static ConsultStockParam Parametre(int largeur, params ConsultStockCritere[] criteres)
        {
            var parametre = new ConsultStockParam { UniteStockId = StockCst.UniteStockCode.Volume, ConsultStockModeCalcul = ConsultStockModeCalcul.ParQuantite, LargeurColonnes = largeur, NbrChiffres = 2 };
            parametre.CriteresTri.AddRange(criteres);
            return parametre;
        }

        [Fact]
        public void ParametresComparesSurUniteModeTriEtDecimalesLaLargeurSeulementSiDemandee()
        {
            var avant = Parametre(75, ConsultStockCritere.Famille, ConsultStockCritere.Millesime);

            Assert.True(ConsultStockRules.EstConsultStockParamIdentique(avant, Parametre(90, ConsultStockCritere.Famille, ConsultStockCritere.Millesime), true));
            Assert.False(ConsultStockRules.EstConsultStockParamIdentique(avant, Parametre(90, ConsultStockCritere.Famille, ConsultStockCritere.Millesime), false));
            // the sort criteria count in their order
            Assert.False(ConsultStockRules.EstConsultStockParamIdentique(avant, Parametre(75, ConsultStockCritere.Millesime, ConsultStockCritere.Famille), true));
            var autreMode = Parametre(75, ConsultStockCritere.Famille, ConsultStockCritere.Millesime);
            autreMode.ConsultStockModeCalcul = ConsultStockModeCalcul.ParDetention;
            Assert.False(ConsultStockRules.EstConsultStockParamIdentique(avant, autreMode, true));
            var autresDecimales = Parametre(75, ConsultStockCritere.Famille, ConsultStockCritere.Millesime);
            autresDecimales.NbrChiffres = 3;
            Assert.False(ConsultStockRules.EstConsultStockParamIdentique(avant, autresDecimales, true));

            var criteres = new List<ConsultStockCritere> { ConsultStockCritere.Famille };
            ConsultStockRules.DonnerListeCriteresTriFinaux(criteres);
            Assert.Equal(new[] { ConsultStockCritere.Famille, ConsultStockCritere.Produit, ConsultStockCritere.Contenant }, criteres.ToArray());
        }
    }
}
