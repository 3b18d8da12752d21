using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The parcel numbers printed on the shipment's labels: they run on within a document, start again at 1 on the next one,
    // and the two lines of one parcel (one article split in two) share its numbers.
    public class ExpeditionUIRulesTests
    {
        [Fact]
        public void Parcel_numbers_run_per_document_and_a_split_parcel_keeps_its_numbers()
        {
            string doc1 = Guid.NewGuid().ToString();
            string doc2 = Guid.NewGuid().ToString();
            string colisA = Guid.NewGuid().ToString();
            string colisB = Guid.NewGuid().ToString();
            var lignes = new List<ColisageUIInterop>
            {
                new ColisageUIInterop { DocumentId = doc1, ColisageId = colisA, NbColis = 4 },
                new ColisageUIInterop { DocumentId = doc1, ColisageId = colisA, NbColis = 4 },
                new ColisageUIInterop { DocumentId = doc1, ColisageId = colisB, NbColis = 3 },
                new ColisageUIInterop { DocumentId = doc2, ColisageId = Guid.NewGuid().ToString(), NbColis = 2 },
            };

            ExpeditionUIRules.TraiterNrColis(lignes);

            Assert.Equal(new[] { 1, 1, 5, 1 }, lignes.ConvertAll(l => l.NrDebut).ToArray());
            Assert.Equal(new[] { 4, 4, 7, 2 }, lignes.ConvertAll(l => l.NrFin).ToArray());
        }
    }
}
