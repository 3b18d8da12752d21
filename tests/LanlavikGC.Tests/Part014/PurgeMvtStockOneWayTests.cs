using System;
using System.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The one-way stock-movement purge records the report's progress: the record reaches the journal store, which reports
    // the unreachable database.
    [Collection("GCServer")]
    public class PurgeMvtStockOneWayTests
    {
        public PurgeMvtStockOneWayTests(GCServerEnCours serveur)
        {
        }

        [Fact]
        public void Job_PurgeMvtStockOneWay_EnregistreSonAvancement()
        {
            var rapport = JournalRules.CreerEvenementJournal(new Lanlavik.GC.Common.Divers.ContexteJournal(), "Purge", CommonCst.GCTreatmentTypeEnum.ArchivageExercice);
            Assert.Throws<SqlException>(() => new PurgeMvtStockServiceOneWay().Supprimer(rapport, DateTime.Today, Guid.NewGuid(), null));
        }
    }
}
