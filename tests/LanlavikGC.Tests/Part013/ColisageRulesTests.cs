using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ColisageRulesTests
    {
        private static ElementAColiser LignePalette(double quantite, double qtParColis)
        {
            return new ElementAColiser
            {
                Id = Guid.NewGuid(), DocumentId = Guid.NewGuid(), DocDetailId = Guid.NewGuid(), ProduitId = Guid.NewGuid(),
                Quantite = quantite, QtParColis = qtParColis, CapaciteTheorique = qtParColis, PoidsNet = 1.2, PoidsBrut = 1.5,
                TypeComposition = DocumentCst.TypeCompositionLigne.Palette
            };
        }

        [Fact]
        public void APaletteLineOfLessThanOneParcelIsPackedWithItsOwnQuantity()
        {
            ElementAColiser ligne = LignePalette(3, 6);

            List<Colisage> colisages = ColisageRules.ColiserElementsAColiser(new List<ElementAColiser> { ligne }, new FournisseurColisage(), new ParamExped { OptiRemplissage = true });

            ColisageDetail detail = Assert.Single(Assert.Single(colisages).Details);
            Assert.Equal(3d, detail.QtParColis);
            Assert.Equal(0d, ligne.Quantite);
        }

        [Fact]
        public void WithoutFillOptimisationThePaletteUnitsLeftAfterFullParcelsGetAParcel()
        {
            List<Colisage> colisages = ColisageRules.ColiserElementsAColiser(new List<ElementAColiser> { LignePalette(100, 6) }, new FournisseurColisage(), new ParamExped { OptiRemplissage = false });

            Assert.Equal(100d, colisages.Sum(c => c.NbColis * c.Details.Sum(d => d.QtParColis)));
            Assert.All(colisages, c => Assert.False(c.EstModifiable));
        }
    }
}
