using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Expeditions;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The packing entry's transformation: the packing grid's rows become the parcels that the shipment saves, and the manual
    // parcels become the steps of the mixed-case entry.
    public class ColisageTransformationTests
    {
        [Fact]
        public void The_rows_of_one_parcel_are_saved_as_one_parcel_with_one_detail_each()
        {
            Guid colis = Guid.NewGuid();
            var rows = new List<ColisageUI>
            {
                new ColisageUI { Id = colis, ColisageId = colis, ColisageDetailId = Guid.NewGuid(), NbColis = 3, NrDebut = 1, NrFin = 3, QtParColis = 6 },
                new ColisageUI { Id = Guid.NewGuid(), ColisageId = colis, ColisageDetailId = Guid.NewGuid(), NbColis = 3, NrDebut = 1, NrFin = 3, QtParColis = 6 },
                new ColisageUI { Id = Guid.NewGuid(), ColisageId = Guid.NewGuid(), ColisageDetailId = Guid.NewGuid(), NbColis = 1, NrDebut = 4, NrFin = 4, QtParColis = 12 },
            };

            var colisages = ColisageTransformation.ColisageUIEnColisage(rows);

            Assert.Equal(2, colisages.Count);
            Assert.Equal(colis, colisages[0].Id);
            Assert.Equal(2, colisages[0].Details.Count);
            Assert.Equal(3, colisages[0].NbColis);
            Assert.Single(colisages[1].Details);
        }

        [Fact]
        public void Only_a_manual_parcel_makes_a_mixing_step_and_it_takes_the_automatic_rows_along()
        {
            Guid manuel = Guid.NewGuid();
            var rows = new List<ColisageUI>
            {
                new ColisageUI { ColisageId = manuel, EstColisageManuel = true, EstPremiereLigneColisage = true, NbColis = 2, Capacite = 6, QtParColis = 6 },
                new ColisageUI { ColisageId = manuel, EstColisageManuel = true, EstPremiereLigneColisage = false, NbColis = 2, QtParColis = 6 },
                new ColisageUI { ColisageId = Guid.NewGuid(), EstColisageManuel = false, EstPremiereLigneColisage = true, NbColis = 1, QtParColis = 12 },
            };

            var etapes = ColisageTransformation.ColisageUIEnEtapePanachage(rows);

            Assert.Single(etapes);
            Assert.Equal(1, etapes[0].NrEtape);
            Assert.Equal(2, etapes[0].NbColis);
            Assert.Equal(3, etapes[0].Elements.Count);
        }
    }
}
