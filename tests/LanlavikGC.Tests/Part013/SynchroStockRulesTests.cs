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
        public void CustomWorkBottleLotIsBuiltWhenNoBottleLotIsSynchronised()
        {
            var element = new SynchroCuveElement { TravailAFaconSynchro = new TravailAFaconSynchro { Volume = 40m }, LotBouteilles = new System.Collections.Generic.List<LotBouteilles>() };
            var travail = new TravailAFacon { SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), Dt = new DateTime(2024, 6, 1) };
            LotBouteilles lot = TravailAFaconTransformation.TravailAFaconVersLotBouteille(element, travail);
            Assert.Equal(40m, lot.Capacite);
            Assert.Equal(travail.DepotId, lot.LieuId);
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

namespace LanlavikGC.Tests.Part013
{
    public class SynchroMisesBtRulesTests
    {
        [Fact]
        public void BottlingLossIsSharedOverTheContainersAndAdjustedOnTheFirst()
        {
            Guid cuveA = Guid.NewGuid(), cuveB = Guid.NewGuid();
            var miseBt = new MisesBt { VolUtilise = 1000m };
            miseBt.Ecarts.Add(new MisesBtEcarts { MotifEcartId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MotifEcartCode.PertesEmb, Volume = 50m });
            var contenus = new System.Collections.Generic.List<Lanlavik.GC.Cuverie.Inventaire.ContenuListe>
            {
                new Lanlavik.GC.Cuverie.Inventaire.ContenuListe { Id = Guid.NewGuid(), ContenantId = cuveA },
                new Lanlavik.GC.Cuverie.Inventaire.ContenuListe { Id = Guid.NewGuid(), ContenantId = cuveB }
            };

            Intervention perte = MisesBtTransformation.MisesBtVersPerteEmbouteillage(miseBt,
                new System.Collections.Generic.Dictionary<Guid, decimal> { { cuveA, 600m }, { cuveB, 350m } }, out var infos, contenus);

            Assert.Equal(TypePerteEnum.Embouteillage, perte.Perte.TypePerte);
            // 600 / 950 * 50 = 31.5789 and 350 / 950 * 50 = 18.4210, rounded down; the missing 0.0001 goes to the first.
            Assert.Equal(new[] { 31.5790m, 18.4210m }, System.Linq.Enumerable.Select(perte.Perte.Origines, o => o.Quantite));
            Assert.Equal(2, infos.Count);
        }

        [Fact]
        public void BottlingLossWithNoContainerShareGetsNoOrigin()
        {
            var miseBt = new MisesBt { VolUtilise = 1000m };
            miseBt.Ecarts.Add(new MisesBtEcarts { MotifEcartId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MotifEcartCode.PertesEmb, Volume = 50m });
            var contenus = new System.Collections.Generic.List<Lanlavik.GC.Cuverie.Inventaire.ContenuListe>
            {
                new Lanlavik.GC.Cuverie.Inventaire.ContenuListe { Id = Guid.NewGuid(), ContenantId = Guid.NewGuid() }
            };

            Intervention perte = MisesBtTransformation.MisesBtVersPerteEmbouteillage(miseBt,
                new System.Collections.Generic.Dictionary<Guid, decimal> { { Guid.NewGuid(), 950m } }, out var infos, contenus);

            Assert.Empty(perte.Perte.Origines);
            Assert.Empty(infos);
        }
    }
}
