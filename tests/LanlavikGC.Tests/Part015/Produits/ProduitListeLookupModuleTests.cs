using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows.Lookups.Internal;
using Xunit;

namespace LanlavikGC.Tests.Part015.Produits
{
    // The product lookup's screen keeps the chosen products while it rebuilds its grid, then chooses them again.
    public class ProduitListeLookupModuleTests
    {
        [Fact]
        public void Job_TheProductsChosenBeforeTheGridIsRebuiltAreChosenAgain()
        {
            var module = new ProduitListeLookupModule();
            var produits = new[] { "P1", "P2", "P3" }.Select(c => new ProduitListe { Id = Guid.NewGuid(), Code = c }).ToList();
            foreach (var p in produits) module.Items.Add(EntityViewFactory.Create<ProduitListeView, ProduitListe>(p, module));
            Assert.Equal(ProduitListeModeAffichageEnum.Simple, module.ModeAffichage);

            module.AppliquerSelection(new[] { EntityKey.Create(produits[2]), EntityKey.Create(produits[1]) });

            Assert.Equal(new[] { false, true, true }, module.Items.Select(v => v.IsSelected).ToArray());
            Assert.Equal("P2", module.SelectedItem.Entity.Code);
            Assert.Equal(2, module.Selection.Count);

            module.AppliquerSelection(new EntityKey[0]);
            Assert.Null(module.SelectedItem);
            Assert.Empty(module.Selection);
        }
    }
}
