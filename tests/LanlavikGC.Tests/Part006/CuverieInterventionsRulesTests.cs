using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    public class CuverieInterventionsRulesTests
    {
        private static ContenuListe Contenu(string code, decimal capacite, decimal quantite)
        {
            return new ContenuListe { Id = Guid.NewGuid(), QuantiteInitiale = quantite, ContenantListe = new ContenantListe { Id = Guid.NewGuid(), Code = code, Capacite = capacite, TypeContenant = TypeContenantEnum.Cuve } };
        }

        [Fact]
        public void ContainersAreFilteredByTheSetOfTypesAndTheCapacity()
        {
            var cuve = new ContenantListe { Id = Guid.NewGuid(), TypeContenant = TypeContenantEnum.Cuve, Capacite = 100 };
            var barrique = new ContenantListe { Id = Guid.NewGuid(), TypeContenant = TypeContenantEnum.Barrique, Capacite = 100 };
            var filtre = new ContenantListeLookupFilter();
            ContenantListeLookupFilterRules.Initialiser(filtre);
            filtre.TypeContenantBarrique = false;
            Assert.Equal(new[] { cuve }, ContenantListeRules.FiltrerListeContenants(new[] { cuve, barrique }, filtre).ToArray());

            filtre.CapaciteMin = 200;
            Assert.Empty(ContenantListeRules.FiltrerListeContenants(new[] { cuve, barrique }, filtre));
        }

        [Fact]
        public void AFillingLineShowsEmptyAndEmptyingContentsButNotFullOnes()
        {
            var filtre = new ContenuListeLookupFilter();
            ContenuListeLookupFilterRules.DefinirTypesRemplissagesPourUnTypeMvtDetail(filtre, TypeMvtDetailEnum.Remplissage, Lanlavik.GC.Cuverie.CuverieCst.TypeMvt.Transfert);
            Assert.Equal(TypeRemplissageEnum.Inconnu | TypeRemplissageEnum.Vide | TypeRemplissageEnum.EnVidange, ContenuListeLookupFilterRules.ExtraireTypeRemplissage(filtre));
            Assert.True(filtre.VoirLotsBouteillesVides);
        }

        [Fact]
        public void AnOutgoingVolumeIsTakenFromTheVatsInCodeOrder()
        {
            ContenuListe b = Contenu("B", 1000, 400), a = Contenu("A", 1000, 300);
            bool ouvrir;
            BusinessResult<RepartitionVolumeContenants> br = RepartitionVolumeContenantsRules.RepartirVolumeContenant(new List<Guid> { b.Id, a.Id }, 500, 0, new[] { a, b },
                LibelleMvtRepartitionEnum.Produits, TitreRepartitionVolumeContenantEnum.Stock, StockCst.MvtStockSensCode.Sortie, out ouvrir);
            Assert.True(br.IsSuccess);
            Assert.Equal(new[] { 300m, 200m }, br.Value.Contenants.Select(c => c.Volume).ToArray());
            Assert.True(ouvrir);
        }

        [Fact]
        public void AnIncomingVolumeLargerThanTheRoomLeftIsAnError()
        {
            ContenuListe a = Contenu("A", 1000, 900);
            bool ouvrir;
            BusinessResult<RepartitionVolumeContenants> br = RepartitionVolumeContenantsRules.RepartirVolumeContenant(new List<Guid> { a.Id }, 200, 0, new[] { a },
                LibelleMvtRepartitionEnum.AvancementEntree, TitreRepartitionVolumeContenantEnum.Stock, StockCst.MvtStockSensCode.Entree, out ouvrir);
            Assert.False(br.IsSuccess);
            Assert.Empty(br.Value.Contenants);
        }

        [Fact]
        public void AnIncomingVolumeWithADiscrepancyFillsEmptyVats()
        {
            ContenuListe a = Contenu("A", 1000, 0), b = Contenu("B", 1000, 0);
            bool ouvrir;
            BusinessResult<RepartitionVolumeContenants> br = RepartitionVolumeContenantsRules.RepartirVolumeContenant(new List<Guid> { a.Id, b.Id }, 500, 10, new[] { a, b },
                LibelleMvtRepartitionEnum.AvancementEntree, TitreRepartitionVolumeContenantEnum.Stock, StockCst.MvtStockSensCode.Entree, out ouvrir);
            Assert.True(br.IsSuccess);
            Assert.Equal(new[] { 500m, 0m }, br.Value.Contenants.Select(c => c.Volume).ToArray());
        }
    }
}
