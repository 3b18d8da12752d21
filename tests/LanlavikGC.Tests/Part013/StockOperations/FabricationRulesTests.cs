using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The manufacturing entry (015's SaisieFabrication screen): a wine or alcohol made in a container that is not a
    // cask is entered in volume, anything else in quantity.
    public class FabricationRulesTests
    {
        [Fact]
        public void Job_AManufacturedWineOutsideACaskIsEnteredInVolume()
        {
            Assert.True(FabricationRules.EstSaisieEnVolume(true, new Conditionnement { Loge = false }));
            Assert.False(FabricationRules.EstSaisieEnVolume(true, new Conditionnement { Loge = true }));
            Assert.False(FabricationRules.EstSaisieEnVolume(false, new Conditionnement { Loge = false }));
        }

        [Fact]
        public void Job_EachLineOfAManufacturingKeepsItsOwnSynchronisationState()
        {
            var fournisseur = new FournisseurFabricationMvtComptaMat();
            var barrique = new Conditionnement { Id = Guid.NewGuid(), Code = "BAR", Volume = 225m, Loge = true };
            var vrac = new Conditionnement { Id = Guid.NewGuid(), Code = "VRAC", Volume = 1m, Loge = false };
            fournisseur.DicoConditionnement[barrique.Id] = barrique;
            fournisseur.DicoConditionnement[vrac.Id] = vrac;
            var fabrique = new Produit { Id = Guid.NewGuid(), Code = "FAB" };
            var composant = new Produit { Id = Guid.NewGuid(), Code = "VIN" };
            fournisseur.DicoProduit[fabrique.Id] = fabrique;
            fournisseur.DicoProduit[composant.Id] = composant;
            var fabrication = new Fabrication { Dt = new DateTime(2024, 5, 2), QtFabriquee = 1, ProduitFabrique = new StockProduit { Id = fabrique.Id, CondiId = barrique.Id } };
            fabrication.Fourniture.Add(new FabricationFourniture { ProduitId = composant.Id, CondiId = vrac.Id, QtUtilisee = 225 });

            FabricationTransformation.VersMvtStock(out MvtStock mvt, Guid.NewGuid(), fabrication, fournisseur, new BusinessResult());
            // The cask-held product stays to synchronise later; its bulk component is to synchronise now.
            Assert.Equal(StockCst.EtatSynchroMvtStock.NSync, mvt.MvtStockDetail[0].EtatSynchroId);
            Assert.Equal(StockCst.EtatSynchroMvtStock.ASync, mvt.MvtStockDetail[1].EtatSynchroId);
        }
    }
}
