using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchroERP;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class SynchroERPRulesTests
    {
        [Fact]
        public void HousedCustomWorkGivesOneBottleLotAndBulkNone()
        {
            var condiId = Guid.NewGuid();
            var element = new SynchroCuveElement { TravailAFaconSynchro = new TravailAFaconSynchro { Loge = true, CondiProduitId = condiId, LotId = Guid.NewGuid() } };
            LotBouteilles lot = Assert.Single(SynchroERPRules.AjouterLotBouteille(element));
            Assert.Equal(condiId, lot.CondiBtId);
            Assert.Equal(element.TravailAFaconSynchro.LotId, lot.LotId);

            element.TravailAFaconSynchro.Loge = false;
            Assert.Empty(SynchroERPRules.AjouterLotBouteille(element));
        }

        [Fact]
        public void BulkIncomingBottleCustomWorkIsSynchronisedAsCustomWork()
        {
            var element = new SynchroCuveElement
            {
                ActionSynchro = ActionSynchroEnum.Creation,
                TypeMouvement = TypeMouvementEnum.Entree,
                TravailAFaconSynchro = new TravailAFaconSynchro { TypeTravailAFacon = TypeTravailAFaconEnum.Bouteilles }
            };
            Assert.True(SynchroERPRules.DoitSynchroniserTravailAFacon(element));
            element.ActionSynchro = ActionSynchroEnum.Ignorer;
            Assert.False(SynchroERPRules.DoitSynchroniserTravailAFacon(element));
        }

        [Fact]
        public void BottlingWithoutObtainedProductIsRefused()
        {
            Assert.False(SynchroERPRules.ControlerMiseBouteille(new MiseBouteilleSynchro()).IsSuccess);
            Assert.True(SynchroERPRules.ControlerMiseBouteille(new MiseBouteilleSynchro { ProduitObtenuId = Guid.NewGuid() }).IsSuccess);
        }

        [Fact]
        public void BlendBecomesAnAssemblageWithOriginSharesAndDestinations()
        {
            Guid cuveA = Guid.NewGuid(), cuveB = Guid.NewGuid(), contenuA = Guid.NewGuid(), contenuB = Guid.NewGuid(), destination = Guid.NewGuid(), lieu = Guid.NewGuid();
            var element = new SynchroCuveElement
            {
                CoupageSynchro = new CoupageSynchro { Id = Guid.NewGuid(), Dt = new DateTime(2024, 3, 1, 10, 30, 0), SocieteId = Guid.NewGuid(), ProduitId = Guid.NewGuid() }
            };
            element.CoupageSynchro.ListeContenusId.Add(destination);
            element.ContenantsDetails.Add(new MvtStockDetailContenant { ContenantId = cuveA, Volume = 30m });
            element.ContenantsDetails.Add(new MvtStockDetailContenant { ContenantId = cuveB, Volume = 90m });
            var contenus = new[] { contenuA, contenuB, destination }
                .Select(id => new ContenuListe { Id = id, ContenantListe = new ContenantListe { LieuId = lieu } }).ToList();
            var annexes = new DonneesAnnexesIntervention();

            Intervention intervention = SynchroERPRules.CreerInterventionTypeAssemblageDepuisSynchroCuveElement(element, annexes,
                new Dictionary<Guid, decimal> { { destination, 120m } }, new Dictionary<Guid, Guid> { { cuveA, contenuA }, { cuveB, contenuB } }, contenus);

            Assert.Equal(new decimal?[] { 25m, 75m }, intervention.Assemblage.Origines.Select(o => o.Pourcentage));
            Assert.Equal(120m, Assert.Single(intervention.Assemblage.Destinations).Quantite);
            Assert.Equal(element.CoupageSynchro.ProduitId, annexes.DictionnaireInfosIntervention[intervention.Assemblage.Destinations[0].Id].ProduitId);
            Assert.Equal(new[] { lieu }, intervention.Lieux);
            Assert.Equal(3, annexes.DictionnaireInfosIntervention.Count);

            // A blend source without volume becomes an origin of no quantity.
            element.ContenantsDetails[0].Volume = 120m;
            element.ContenantsDetails[1].Volume = null;
            intervention = SynchroERPRules.CreerInterventionTypeAssemblageDepuisSynchroCuveElement(element, new DonneesAnnexesIntervention(),
                new Dictionary<Guid, decimal> { { destination, 120m } }, new Dictionary<Guid, Guid> { { cuveA, contenuA }, { cuveB, contenuB } }, contenus);

            Assert.Equal(new[] { 120m, 0m }, intervention.Assemblage.Origines.Select(o => o.Quantite));
        }
    }
}
