using System;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Xunit;

namespace LanlavikGC.Tests.Part013.Documents
{
    // The commercial-action statistics (ActionCommercialeStatistiquesRules) add each document line to its article's row
    // through these rules.
    public class StatistiquesSurDocumentsRulesTests
    {
        [Fact]
        public void ALineWithoutVolumeAddsItsQuantityAndAmountsButNoVolume()
        {
            var statistique = new ActionCommercialeStatistiquesArticle { Volume = 4.5m };
            var ligne = new DocumentDetailBase
            {
                Id = Guid.NewGuid(),
                DocumentDetailInformation = new DocumentDetailInformation { Quantite = 6, NbColis = 1 },
                DocumentDetailSynthese = new DocumentDetailSynthese { MontantHT = 60m, MontantTTC = 72m },
            };

            StatistiquesSurDocumentsRules.PourChaqueLigneAjouter(ligne, statistique);

            Assert.Equal(4.5m, statistique.Volume);
            Assert.Equal(6m, statistique.Quantite);
            Assert.Equal(60m, statistique.MontantHT);
        }
    }
}
