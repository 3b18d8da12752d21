using System;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class SynchroStockRulesTests
    {
        [Fact]
        public void CustomWorkEntryTakesTheJobVolumeUnlessOneIsGiven()
        {
            var element = new SynchroCuveElement { TravailAFaconSynchro = new TravailAFaconSynchro { Volume = 40m, DateTravailAFacon = new DateTime(2024, 6, 1) } };
            element.LotBouteilles = new System.Collections.Generic.List<LotBouteilles>();
            Intervention intervention = TravailAFaconTransformation.TravailAFaconVersIntervention(Guid.NewGuid(), element, null);
            Assert.Equal(40m, intervention.EntreeStock.Destinations[0].Quantite);
            Assert.Equal(12m, TravailAFaconTransformation.TravailAFaconVersIntervention(Guid.NewGuid(), element, 12m).EntreeStock.Destinations[0].Quantite);
        }

        [Fact]
        public void ArticleInventoryLineRejectsAVintageWithLetters()
        {
            string[] ligne = { "01/02/2024", "SOC", "DEP", "ART", "", "", "6", "2O23" };
            Assert.False(ImportInventairesArticlesRules.CreerEntiteInventaireArticleImporte(ligne, true).IsSuccess);
            ligne[7] = "2023";
            var result = ImportInventairesArticlesRules.CreerEntiteInventaireArticleImporte(ligne, true);
            Assert.True(result.IsSuccess);
            Assert.Equal("2023", result.Value.Millesime);
        }
    }
}
