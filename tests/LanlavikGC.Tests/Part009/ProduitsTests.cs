using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // Product client services: what they hold in their caches is served without reaching the server
    // (the caches are filled as the services' own loads fill them).
    public class ProduitsTests
    {
        [Fact]
        public void ProductIsFoundInTheCacheByItsCodeWhateverTheCase()
        {
            var code = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var produit = new Produit { Id = Guid.NewGuid(), Code = code.ToUpperInvariant() };
            var service = new ProduitUIService();
            service.AjouterElement(produit);

            Assert.Same(produit, service.DonnerElementParCode(code.ToLowerInvariant()));
        }

        [Fact]
        public void ProductListRowIsFoundByTheProductId()
        {
            var ligne = new ProduitListe { Id = Guid.NewGuid(), Code = "LIGNE" };
            var service = new ProduitListeUIService();
            service.AjouterElement(ligne);

            BusinessResult br;
            Assert.Same(ligne, service.DonnerElementParEntityKey(ligne.Id, out br));
            Assert.True(br.IsSuccess);
        }

        [Fact]
        public void CachedDescriptionsOfAProductAreGivenInEveryLanguageAndOnlyForThatProduct()
        {
            var produitId = Guid.NewGuid();
            var service = new ProduitDescriptionUIService();
            service.AjouterElements(new List<ProduitDescription>
            {
                new ProduitDescription { ProduitId = produitId, Langue = "FR" },
                new ProduitDescription { ProduitId = produitId, Langue = "EN" },
                new ProduitDescription { ProduitId = Guid.NewGuid(), Langue = "FR" },
            });

            BusinessResult br;
            var descriptions = service.DonnerListeProduitDescription(produitId, out br);
            Assert.True(br.IsSuccess);
            Assert.Equal(new[] { "FR", "EN" }, descriptions.ConvertAll(d => d.Langue));
        }

        [Fact]
        public void CachedProductHoldingTheAskedPartsIsGivenAsIs()
        {
            var produit = new ProduitBase { Id = Guid.NewGuid(), ProduitImage = new ProduitImage(), ListeProduitDescriptionNullable = new List<ProduitDescription>() };
            var service = new ProduitBaseUIService();
            service.AjouterElement(produit);

            BusinessResult br;
            Assert.Same(produit, service.DonnerProduitBaseInfosParId(produit.Id, ProduitBaseChargementEnum.ProduitImage | ProduitBaseChargementEnum.ProduitDescription, out br));
            Assert.True(br.IsSuccess);
        }

        [Fact]
        public void InvalidatedAccountingInfoOfACachedProductIsAskedAgainFromTheNativeModule()
        {
            var produit = new ProduitBase { Id = Guid.NewGuid(), ListeProduitInfosComptablesNullable = new List<ProduitInfosComptables> { new ProduitInfosComptables() } };
            var service = new ProduitBaseUIService();
            service.AjouterElement(produit);

            BusinessResult br;
            Assert.Same(produit, service.DonnerProduitBaseInfosParId(produit.Id, ProduitBaseChargementEnum.ProduitInfosComptables, out br));
            Assert.True(br.IsSuccess);

            service.InvaliderElement(produit.Id, ProduitBaseChargementEnum.ProduitInfosComptables);
            // The native module that holds the accounting info does not run here.
            var e = Assert.Throws<InvalidOperationException>(() => service.DonnerProduitBaseInfosParId(produit.Id, ProduitBaseChargementEnum.ProduitInfosComptables, out br));
            Assert.Contains("native connector", e.Message);
        }

        [Fact]
        public void CachedArticlesAskedByIdAreGivenOnceEachWithoutAskingTheNativeModule()
        {
            var article = new Article { ProduitId = Guid.NewGuid(), Code = "ART" };
            var service = new ArticleUIService();
            service.AjouterElement(article);

            var br = service.DonnerListeElementsParListeIds(new List<Guid> { article.ProduitId, article.ProduitId });
            Assert.True(br.IsSuccess);
            Assert.Same(article, Assert.Single(br.Value));
        }
    }
}
