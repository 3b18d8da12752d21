using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The purge's progress, kept in its treatment report, over the hosted server: reading it back and recording it reach the
    // journal store, which reports the unreachable database.
    [Collection("GCServer")]
    public class PurgeParadoxServiceTests
    {
        public PurgeParadoxServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_PurgeParadox_RegardeSonAvancement()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IPurgeParadoxService>.Instance
                .RegarderAvancement(Lanlavik.Data.EnumHelper.GetDataValue(ConceptPurgeEnum.PurgeParadox), Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_PurgeParadox_EnregistreSonAvancement()
        {
            var rapport = JournalRules.CreerEvenementJournal(new Lanlavik.GC.Common.Divers.ContexteJournal(), "Purge", CommonCst.GCTreatmentTypeEnum.ArchivageExercice);
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IPurgeParadoxService>.Instance
                .EnregistrerAvancement(rapport, Lanlavik.Progiciel.Data.Treatment.TreatmentState.Running, 12));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
