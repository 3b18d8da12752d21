using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Xunit;
using CuvProduit = Lanlavik.GC.Cuverie.Produit;

namespace LanlavikGC.Tests.Part013
{
    public class ProduitsRulesTests
    {
        [Fact]
        public void ProductTypeGivesArticleTypeAndFieldsGiveThePartsToLoad()
        {
            Assert.Equal(ProduitCst.TypeArtic.ARTICLE_CAPSULE, ProduitBaseRules.DonnerTypeArticleSuivantTypeProduit("capsu"));
            Assert.Equal(string.Empty, ProduitBaseRules.DonnerTypeArticleSuivantTypeProduit("inconnu"));

            var champs = new List<RGChampBase> { new RGChampBase { NomId = "LibLong" }, new RGChampBase { NomId = "ZlNum1" } };
            Assert.Equal(ProduitBaseChargementEnum.ProduitComplementIterop | ProduitBaseChargementEnum.ProduitZonesLibres, ArticleBaseRGTransformation.ChargementEnum(champs));
            Assert.Equal(ProduitBaseChargementEnum.None, ArticleBaseRGTransformation.ChargementEnum(new List<RGChampBase>()));
        }

        [Fact]
        public void BarCodeGivesArticleCodeAndWeightOrReportsABadWeight()
        {
            var code = new CodeBarreInfoMultElementDescription { TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle, IndexDebut = 1, Longueur = 4 };
            var poids = new CodeBarreInfoMultElementDescription { TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.Poids, IndexDebut = 5, Longueur = 5 };
            BusinessResult br;
            var lu = CodeBarreInfoMultRules.DonnerCodeArticlePoidsPrixParChaineEtListeCodeBarreInfoMultElementDescription("ART101250", null, new[] { code, poids }, out br);
            Assert.True(br.IsSuccess);
            Assert.Equal("ART1", lu.CodeArticle);
            Assert.Equal(1.25, lu.Poids);

            CodeBarreInfoMultRules.DonnerCodeArticlePoidsPrixParChaineEtListeCodeBarreInfoMultElementDescription("ART1X1250", null, new[] { code, poids }, out br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.CodeBarreInfoMult.PoidsIncorrect));
        }

        [Fact]
        public void SplitReportsTheFirstProductWithoutFamily()
        {
            var avecFamille = new ProduitBase { Id = Guid.NewGuid(), ProduitCaracteristique = new ProduitCaracteristique { FamilleId = Guid.NewGuid() } };
            Assert.True(RepartitionProduitRules.ControlerRepartitionProduit(new List<ProduitBase> { avecFamille }).IsSuccess);

            var sansFamille = new ProduitBase { Id = Guid.NewGuid() };
            var br = RepartitionProduitRules.ControlerRepartitionProduit(new List<ProduitBase> { avecFamille, sansFamille });
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.RepartitionProduit.ProduitSansFamille));
            Assert.Equal(sansFamille.Id, br.Value);
        }

        [Fact]
        public void OenologicalProductNeedsFamilyCodeLabelUnitAndCoefficientWhenStocked()
        {
            var pdt = new PdtOeno { FamPdtId = Guid.NewGuid(), Code = "SO2", Libelle = "Sulfite", UniteUtilPdtOenoId = Guid.NewGuid() };
            Assert.True(PdtOenoRules.Controler(pdt, null).IsSuccess);

            pdt.GestionStock = true;
            pdt.UniteStockId = "KG";
            Assert.True(PdtOenoRules.Controler(pdt, null).HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire));
            Assert.False(PdtOenoRules.Controler(new PdtOeno(), null).IsSuccess);
        }

        [Fact]
        public void CleaningProductNeedsFamilyCodeLabelAndStockUnit()
        {
            var pdt = new ProduitEntretien { FamilleProduitId = Guid.NewGuid(), Code = "SOUDE", Libelle = "Soude" };
            Assert.True(ProduitEntretienRules.ControlerProduitSansReferencement(pdt).IsSuccess);

            pdt.GestionStock = true;
            Assert.True(ProduitEntretienRules.ControlerProduitSansReferencement(pdt).HasViolations(BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire));
        }

        [Fact]
        public void StandaloneVatLeavesOutSugarAndMcr()
        {
            var sucre = new PdtAdditionnel { Code = ProduitCst.CodeProduitCst.SUCRE };
            var mcr = new PdtAdditionnel { Code = "mcr" };
            var tanin = new PdtAdditionnel { Code = "TANIN", GestionStock = true };
            var liste = new[] { sucre, mcr, tanin };

            Assert.Equal(3, ProduitAdditionnelRules.FiltrerListeProduitsAdditionnels(liste, new PdtAdditionnelLookupFilter(), false).Count());
            Assert.Equal(new[] { tanin }, ProduitAdditionnelRules.FiltrerListeProduitsAdditionnels(liste, new PdtAdditionnelLookupFilter(), true));
            Assert.Equal(new[] { tanin }, ProduitAdditionnelRules.FiltrerListeProduitsAdditionnels(liste, new PdtAdditionnelLookupFilter { GestionStock = true }, false));
        }

        [Fact]
        public void AnAdditionalOrCleaningProductStillInStockCannotBeMadeUnusable()
        {
            var enBase = new PdtAdditionnel { GestionStock = true };
            var modifie = new PdtAdditionnel { GestionStock = true, Inutilisable = true };
            Assert.True(ProduitAdditionnelRules.ControlerProduitAvecNotionStock(enBase, modifie, 0).IsSuccess);
            Assert.False(ProduitAdditionnelRules.ControlerProduitAvecNotionStock(enBase, modifie, 12.5).IsSuccess);
            Assert.False(ProduitEntretienRules.ControlerProduitReference(new ProduitEntretien { GestionStock = true, Inutilisable = true }, 12.5).IsSuccess);
        }

        [Fact]
        public void CellarProductLookupHidesGrapesAndKeepsChosenTypes()
        {
            var vin = new CuvProduit { TypeProduitId = "VIN" };
            var raisin = new CuvProduit { TypeProduitId = "RAIS" };
            var lies = new CuvProduit { TypeProduitId = "LIES" };
            var liste = new[] { vin, raisin, lies };

            Assert.Equal(new[] { vin, lies }, ProduitLookupFilterRules.FiltrerListeProduits(liste, new ProduitLookupFilter { MasquerRaisins = true }));
            Assert.Equal(new[] { lies }, ProduitLookupFilterRules.FiltrerListeProduits(liste, new ProduitLookupFilter { FiltrerSurLies = true }));
        }

        [Fact]
        public void BlendBecomesACompositionCharacteristicAndNeedsACodeOfTheSetLength()
        {
            var cuvee = new Lanlavik.GC.GestionCom.Stock.Cuvee { Id = Guid.NewGuid(), Code = "AB", Libelle = "Cuvée" };
            var caracs = new List<ProduitCarac>();
            Lanlavik.GC.GestionCom.Stock.CuveeRules.TransformerListeCuveeVersListeProduitCarac(new[] { cuvee }, caracs);
            Assert.Equal(ProduitCst.CompoCodeNotion.Cuvee, caracs.Single().Objet);

            var br = new BusinessResult();
            Lanlavik.GC.GestionCom.Stock.CuveeRules.ControlerCuvee(cuvee, "cuvée", 2, br);
            Assert.True(br.IsSuccess);
            Lanlavik.GC.GestionCom.Stock.CuveeRules.ControlerCuvee(cuvee, "cuvée", 3, br);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.Cuvee.LongeurCaractIncorrecte));
        }

        [Fact]
        public void StockedProductWithoutStrengthGivesNoStrength()
        {
            var produit = new Produit { TypeProduitId = ProduitCst.TypeProduit.COMMERCIALISABLE };
            var br = StockProduitRules.DonnerDegreVinAlc(null, produit, new Lanlavik.GC.ComptaMat.Parametre.VinAlc(), null);
            Assert.True(br.IsSuccess);
            Assert.Null(br.Value);
        }

        [Fact]
        public void ChampagneSplitReportsAFailedVintageLookup()
        {
            var vinAlc = new Lanlavik.GC.ComptaMat.Parametre.VinAlc { Id = Guid.NewGuid(), Millesime = true, CouleurId = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.CouleurCode.Blanc };
            var famille = new FamArt { Id = Guid.NewGuid(), VinAlcId = vinAlc.Id };
            var produit = new ProduitBase { LibCourt = "Brut 2019", ProduitCaracteristique = new ProduitCaracteristique { CondiId = Guid.NewGuid(), MillesimeId = Guid.NewGuid() } };
            var millesimeIntrouvable = new BusinessResult<Lanlavik.GC.ComptaMat.Parametre.Millesime>();
            millesimeIntrouvable.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.DonneeObligatoire);

            var br = RepartitionProduitRules.RepartirProduitChampagneDansFamilleChampagne(new List<ProduitBase> { produit }, new List<FamArt> { famille },
                id => new BusinessResult<Lanlavik.GC.ComptaMat.Parametre.VinAlc> { Value = vinAlc },
                id => new BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> { Value = new Lanlavik.GC.GestionCom.Produits.Conditionnement { Loge = true } },
                id => millesimeIntrouvable);

            Assert.True(br.HasViolations(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire));
        }
    }
}
