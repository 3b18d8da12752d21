using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till catalogue's product card: the language lookup offers the languages of the product's descriptions.
    public class LangueProduitDescriptionLookupModuleTests
    {
        [Fact]
        public void Job_TheLanguageLookupOffersOneLanguagePerDescriptionOfTheProduct()
        {
            var module = new LangueProduitDescriptionLookupModule();
            module.Params.Entity.ProduitBase = new ProduitBase
            {
                ListeProduitDescriptionNullable = new List<ProduitDescription>
                {
                    new ProduitDescription { Langue = "FR" },
                    new ProduitDescription { Langue = "EN" },
                }
            };
            module.LoadItems();
            Assert.Equal(new[] { "FR", "EN" }, module.Items.Select(v => v.Entity.Value).ToArray());
        }

        [Fact]
        public void A_product_without_descriptions_offers_no_language()
        {
            var module = new LangueProduitDescriptionLookupModule();
            module.LoadItems();
            Assert.Empty(module.Items);

            module.Params.Entity.ProduitBase = new ProduitBase();
            module.LoadItems();
            Assert.Empty(module.Items);
        }
    }
}
