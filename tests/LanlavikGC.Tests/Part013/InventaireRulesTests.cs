using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    // An inventory is saved (InventaireServices) only once it has a depot, a company and lines; before the save, the
    // inventory entry (SaisieInventaireModule) stops on the lines whose lot is required and empty.
    public class InventaireRulesTests
    {
        [Fact]
        public void UnInventaireSansDepotNiSocieteNiLigneEstRefuse()
        {
            var inventaire = new Inventaire { DepotsId = new List<Guid>() };
            Assert.Equal(3, InventaireRules.ControlerInventaire(inventaire).Violations.Count);

            inventaire.DepotsId.Add(Guid.NewGuid());
            inventaire.SocieteId = Guid.NewGuid();
            inventaire.Details.Add(new InventaireDetail { ProduitId = Guid.NewGuid(), QtInventaire = 6 });
            Assert.True(InventaireRules.ControlerInventaire(inventaire).IsSuccess);
        }

        [Fact]
        public void LeLotEstExigeSelonLeProduitEtSaFamille()
        {
            var ligne = new InventaireDetail { ProduitId = Guid.NewGuid() };
            var loge = new Conditionnement { Loge = true };
            var bouteille = new Produit { TypeProduitId = "B", IndicationLot = true };
            var vrac = new Produit { TypeProduitId = ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC };

            Assert.True(InventaireRules.ControlerLotObligatoire(ligne, bouteille, null, loge, true));
            // the check turned off, a packaging that is not "logé", or a lot given: nothing required
            Assert.False(InventaireRules.ControlerLotObligatoire(ligne, bouteille, null, loge, false));
            Assert.False(InventaireRules.ControlerLotObligatoire(ligne, bouteille, null, new Conditionnement(), true));
            Assert.False(InventaireRules.ControlerLotObligatoire(new InventaireDetail { LotId = Guid.NewGuid() }, bouteille, null, loge, true));
            // bulk wine: only when its family requires a lot
            Assert.False(InventaireRules.ControlerLotObligatoire(ligne, vrac, new FamArt(), loge, true));
            Assert.True(InventaireRules.ControlerLotObligatoire(ligne, vrac, new FamArt { LotObligatoireTireBouche = true }, loge, true));
        }

        [Fact]
        public void UneLigneDontLeProduitNeSeChargePasRenvoieLErreurDuChargement()
        {
            var ligne = new InventaireDetail { ProduitId = Guid.NewGuid(), QtInventaire = 6 };

            var br = InventaireRules.ControlerInventaireDetail(ligne, null, null, null, null, false, false, null, null, new ProduitIntrouvable());

            Assert.True(br.HasViolations(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt));
        }

        private class ProduitIntrouvable : IInventaireRulesDataProvider
        {
            public Lanlavik.Data.BusinessResult<Produit> DonnerProduit(Guid produitId)
            {
                var br = new Lanlavik.Data.BusinessResult<Produit>();
                br.AddError(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.MvtStockDetail.ProduitInexistantFmt, Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.MvtStockDetail.ProduitInexistantFmt);
                return br;
            }

            public StockCst.TypeInventaireEnum DonnerTypeInventaire() { return default(StockCst.TypeInventaireEnum); }
            public Lanlavik.Data.BusinessResult<Lot> DonnerLot(Guid? lotId) { return new Lanlavik.Data.BusinessResult<Lot>(); }
            public Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> DonnerEntrFisc(Guid? entrFiscId) { return new Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.EntrFisc>(); }
            public Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId) { return new Lanlavik.Data.BusinessResult<Lanlavik.GC.ComptaMat.Parametre.ParamRegion>(); }
        }
    }
}
