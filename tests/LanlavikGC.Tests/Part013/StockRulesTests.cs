using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class StockRulesTests
    {
        [Fact]
        public void OenologicalMovementNeedsDetailsVolumeLotDoseAndQuantity()
        {
            Assert.True(MvtProduitOenoRules.ControlerMvtProduitOeno(new MvtProduitOeno()).HasViolations(BusinessErrorKindsGestionCom.MvtProduitOeno.DetailObligatoire));

            var detail = new MvtProduitOenoDetail { ProduitOenoId = Guid.NewGuid(), Volume = 50m, Dose = 20, LotPdtOenoId = Guid.NewGuid(), Quantite = 10 };
            Assert.True(MvtProduitOenoRules.ControlerMvtProduitOenoDetail(detail, true, true).IsSuccess);

            var vide = new MvtProduitOenoDetail { Volume = -1m };
            var erreurs = MvtProduitOenoRules.ControlerMvtProduitOenoDetail(vide, true, true);
            Assert.False(erreurs.IsSuccess);
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
            // Without mandatory lot nor stock management, only the missing product and dose remain.
            Assert.False(MvtProduitOenoRules.ControlerMvtProduitOenoDetail(new MvtProduitOenoDetail { Volume = 1m }, false, false).HasViolations(BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif));

            // Quantity = dose * volume / coefficient; no volume keeps the entered quantity.
            Assert.Equal(10d, MvtProduitOenoRules.CalculerQuantite(3, 20, 50m, 100));
            Assert.Equal(3d, MvtProduitOenoRules.CalculerQuantite(3, 20, 0m, 100));
        }

        [Fact]
        public void CapsulePurchaseChecksDepotCompanyQuantityCategoryAndDate()
        {
            var achat = new CapsuleAchat { DepotId = Guid.NewGuid(), SocieteId = Guid.NewGuid(), Dt = new DateTime(2024, 3, 1) };
            achat.Details.Add(new CapsuleAchatDetail { Quantite = 5, CategPdtImposableCode = "T1" });
            Assert.True(CapsuleAchatRules.ControlerCapsuleAchat(achat, true).IsSuccess);

            var vide = new CapsuleAchat();
            vide.Details.Add(new CapsuleAchatDetail { Quantite = 0 });
            var erreurs = CapsuleAchatRules.ControlerCapsuleAchat(vide, true);
            Assert.True(erreurs.HasViolations(BusinessErrorKindsGestionCom.Depot.DepotObligatoire));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.Societe.SocieteObligatoire));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire));
            Assert.True(erreurs.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire));

            achat.Details[0].CategPdtImposableCode = null;
            Assert.True(CapsuleAchatRules.ControlerCapsuleAchat(achat, true).HasViolations(BusinessErrorKindsComptaMat.CategPdtImposable.CategPdtImposableObligatoire));
            Assert.True(CapsuleAchatRules.ControlerCapsuleAchat(achat, false).IsSuccess);
        }

        [Fact]
        public void StockValuationFilesTheMovementOfAProductWithoutFamily()
        {
            var emballage = new Lanlavik.GC.GestionCom.Produits.Produit { Id = Guid.NewGuid(), TypeProduitId = Lanlavik.GC.GestionCom.Produits.ProduitCst.TypeProduit.EMBALLAGE };
            var valorisation = new ValorisationStockManager(new ParamStock(), null, new List<Lanlavik.GC.GestionCom.Produits.Produit> { emballage }, null, null, out var erreurs);
            Assert.True(erreurs.IsSuccess);

            var entree = new MvtStock { MvtStockId = Guid.NewGuid(), NrPiece = 1 };
            entree.MvtStockDetail.Add(new MvtStockDetail { Id = Guid.NewGuid(), ProduitId = emballage.Id, SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), MvtStockSensId = StockCst.MvtStockSensCode.Entree });
            Assert.True(valorisation.AjouterMvt(entree).IsSuccess);
        }
    }
}
