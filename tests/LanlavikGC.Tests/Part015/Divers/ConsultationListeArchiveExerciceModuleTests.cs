using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Divers
{
    // The archived years screen (ConsultationListeArchiveExerciceModule) lists the years through the hosted
    // IArchiveExerciceService, which reads them in the database.
    [Collection("GCServer")]
    public class ConsultationListeArchiveExerciceModuleTests
    {
        public ConsultationListeArchiveExerciceModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheArchivedYearsAreReadFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IArchiveExerciceService>.Instance.ChargerListeArchiveExerciceListe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
