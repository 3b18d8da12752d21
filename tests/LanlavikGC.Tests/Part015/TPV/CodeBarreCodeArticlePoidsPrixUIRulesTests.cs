using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till ticket's variable-barcode reader: a scanned weighed/priced label gives the product code and the price to
    // put on the line; a label whose price is not a number is refused.
    public class CodeBarreCodeArticlePoidsPrixUIRulesTests
    {
        private static CodeBarreCodeArticlePoidsPrixUIRules Lecteur(bool zerosPrecedents, BusinessResult br)
        {
            var description = new CodeBarreInfoMultDescription { Id = Guid.NewGuid(), LongueurCodeBarre = 13, Prefixe = "2" };
            description.ElementsDescription.Add(new CodeBarreInfoMultElementDescription { IndexDebut = 2, Longueur = 6, TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle });
            description.ElementsDescription.Add(new CodeBarreInfoMultElementDescription { IndexDebut = 8, Longueur = 5, TypeElementDescription = CodeBarreInfoMultTypeElementDescriptionEnum.Prix });
            return new CodeBarreCodeArticlePoidsPrixUIRules(new List<CodeBarreInfoMultDescription> { description }, zerosPrecedents, Guid.NewGuid(), br);
        }

        private static readonly Devise Euro = new Devise { Code = "EUR", NbDecimalesPrixUnitaires = 2 };

        [Fact]
        public void Job_ScanningAPricedLabelGivesTheProductCodeAndPrice()
        {
            BusinessResult br;
            CodeArticlePoidsPrix lu = Lecteur(false, new BusinessResult()).DonnerCodeArticlePoidsPrixParChaine("2000123012505", Euro, out br);
            Assert.True(br.IsSuccess);
            Assert.Equal("123", lu.CodeArticle);
            Assert.Equal(12.50m, lu.Prix);
            Assert.Equal("000123", Lecteur(true, new BusinessResult()).DonnerCodeArticlePoidsPrixParChaine("2000123012505", Euro, out br).CodeArticle);
        }

        [Fact]
        public void An_ordinary_code_is_no_label_and_a_price_that_is_no_number_is_refused()
        {
            BusinessResult br;
            var lecteur = Lecteur(false, new BusinessResult());
            Assert.Null(lecteur.DonnerCodeArticlePoidsPrixParChaine("3760123456789", Euro, out br));
            Assert.True(br.IsSuccess);
            lecteur.DonnerCodeArticlePoidsPrixParChaine("20001230A2505", Euro, out br);
            Assert.False(br.IsSuccess);
        }
    }
}
