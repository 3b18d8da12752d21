using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    [Collection("GCServer")]
    public class SaisieTitreMouvementModuleTests
    {
        public SaisieTitreMouvementModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The movement-title entry (SaisieTitreMouvementModule) opens on a new blank title; loading a title by its id goes
        // through the hosted movement-title service, which reads the database. (Its save handler shows WPF messages and
        // does not run without a display.)
        [Fact]
        public void Job_LoadingAMovementTitleGoesThroughTheHostedService()
        {
            var module = new SaisieTitreMouvementModule();

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.ChargerTitreMouvementSuivantId(Guid.NewGuid(), false));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
