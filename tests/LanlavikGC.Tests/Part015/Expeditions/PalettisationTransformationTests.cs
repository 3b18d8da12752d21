using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The palletisation entry's transformation: a parcel's lines placed on a pallet, and a pallet's parcels given back to the
    // parcels not yet palletised.
    public class PalettisationTransformationTests
    {
        [Fact]
        public void Only_the_first_line_of_a_parcel_carries_its_counts_and_lot_onto_the_pallet()
        {
            Guid colisageId = Guid.NewGuid(), lotId = Guid.NewGuid();
            var premiere = new ColisageUI { ColisageId = colisageId, EstPremiereLigneColisage = true, NbColis = 12, NbColisRestants = 5, LotId = lotId, PoidsBrut = 15.5 };
            var suivante = new ColisageUI { ColisageId = colisageId, EstPremiereLigneColisage = false, NbColis = 12, NbColisRestants = 5, LotId = lotId };

            List<PalettisationDetailUI> details = PalettisationTransformation.ColisageUIVersPalettisationDetailUI(new List<ColisageUI> { premiere, suivante });

            Assert.True(details[0].EstPremiereLignePalet);
            Assert.Equal(5, details[0].NbColisRestants);
            Assert.Equal(12, details[0].NbColisTotal);
            Assert.Equal(lotId, details[0].LotId);
            Assert.Equal(15.5m, details[0].PoidsBrut);
            Assert.False(details[1].EstPremiereLignePalet);
            Assert.Equal(0, details[1].NbColisRestants);
            Assert.Equal(Guid.Empty, details[1].LotId);
            Assert.Equal(colisageId, details[1].ColisageId);
        }

        [Fact]
        public void A_parcel_with_nothing_left_to_place_leaves_the_unpalletised_list_and_one_with_some_left_keeps_its_count()
        {
            Guid termine = Guid.NewGuid(), entame = Guid.NewGuid();
            var palette = new PalettisationUI();
            palette.Details.Add(new PalettisationDetailUI { ColisageId = termine, EstPremiereLignePalet = true, NbColis = 4, NbColisRestants = 0 });
            palette.Details.Add(new PalettisationDetailUI { ColisageId = entame, EstPremiereLignePalet = true, NbColis = 4, NbColisRestants = 3 });
            var nonPalettises = new List<ColisageUI>
            {
                new ColisageUI { ColisageId = termine, EstPremiereLigneColisage = true, NbColisRestants = 4 },
                new ColisageUI { ColisageId = entame, EstPremiereLigneColisage = true, NbColisRestants = 7 },
            };

            PalettisationTransformation.MajColisNonPal(palette, nonPalettises);

            Assert.Single(nonPalettises);
            Assert.Equal(entame, nonPalettises[0].ColisageId);
            Assert.Equal(3, nonPalettises[0].NbColisRestants);
        }
    }
}
