using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013.StockOperations
{
    // The bottling entry (015's SaisieMisesBt screen): the checks of its date, which refuse a run with no date,
    // a run dated in a closed campaign, or a run that starts after it ends.
    public class MisesBtRulesTests
    {
        [Fact]
        public void Job_ABottlingRunIsRefusedWithoutADateInAClosedCampaignOrStartingAfterItsEnd()
        {
            var sansDate = new MisesBt();
            Assert.Equal(BusinessErrorResCommon.ErreursCommunes.DateObligatoire,
                Assert.Single(MisesBtRules.ControlerDonneesLieesADate(sansDate, ParametreCst.SituationDt.Normale).Violations).Message);

            var close = new MisesBt { Dt = new DateTime(2026, 3, 10), DtDebut = new DateTime(2026, 3, 12) };
            BusinessResult refus = MisesBtRules.ControlerDonneesLieesADate(close, ParametreCst.SituationDt.Avant);
            Assert.Equal(new[] { BusinessErrorResComptaMat.Campagne.CampagneCloturee, BusinessErrorResCommon.ErreursCommunes.DtDebutSupDtFin },
                refus.Violations.Select(v => v.Message).ToArray());

            var ouverte = new MisesBt { Dt = new DateTime(2026, 3, 10, 8, 0, 0), DtDebut = new DateTime(2026, 3, 10, 17, 0, 0) };
            Assert.True(MisesBtRules.ControlerDonneesLieesADate(ouverte, ParametreCst.SituationDt.Normale).IsSuccess);
        }
    }
}
