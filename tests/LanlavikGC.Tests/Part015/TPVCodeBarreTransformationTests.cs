using System;
using System.Linq;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The till's transformation between a barcode description and the settings screen's row (article code, weight, price positions).
    public class TPVCodeBarreTransformationTests
    {
        [Fact]
        public void A_row_becomes_elements_with_a_start_and_a_length_and_comes_back_as_inclusive_bounds()
        {
            var ligne = new CodeBarreInfoMultCodeArticlePoidsPrixUI
            {
                Id = Guid.NewGuid(), LongueurCodeBarre = 13, Prefixe = "2", EstImportNorme = null,
                CodeArticleDe = 2, CodeArticleA = 6, DescriptionCodeArticleId = Guid.NewGuid(),
                PrixDe = 8, PrixA = 12, DescriptionPrixId = Guid.NewGuid(), CodeDevisePrix = "EUR",
                PoidsDe = 8,
            };
            var description = CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(ligne);

            Assert.False(description.EstImportNorme);
            Assert.Equal(new[] { CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle, CodeBarreInfoMultTypeElementDescriptionEnum.PrixDevise }.ToList(),
                description.ElementsDescription.Select(e => e.TypeElementDescription).ToList());
            Assert.Equal(5, description.ElementsDescription[0].Longueur);
            Assert.Equal("EUR", description.ElementsDescription[1].UniteCode);

            var siteId = Guid.NewGuid();
            var retour = CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.CodeBarreInfoMultDescriptionVersCodeBarreInfoMultCodeArticlePoidsPrixUI(description, siteId);
            Assert.Equal(siteId, retour.SiteId);
            Assert.Equal(2, retour.CodeArticleDe);
            Assert.Equal(6, retour.CodeArticleA);
            Assert.Equal(12, retour.PrixA);
            Assert.Null(retour.PoidsDe);
            Assert.True(retour.DescriptionPoidsId.HasValue);
        }

        [Fact]
        public void A_row_with_both_bounds_but_no_description_id_is_refused()
        {
            var ligne = new CodeBarreInfoMultCodeArticlePoidsPrixUI { LongueurCodeBarre = 13, PoidsDe = 1, PoidsA = 4 };
            Assert.Throws<InvalidOperationException>(() =>
                CodeBarreInfoMultCodeArticlePoidsPrixUITransformation.CodeBarreInfoMultCodeArticlePoidsPrixUIVersCodeBarreInfoMultDescription(ligne));
        }
    }
}
