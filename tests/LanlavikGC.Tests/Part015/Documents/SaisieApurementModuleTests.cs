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
    public class SaisieApurementModuleTests
    {
        public SaisieApurementModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Opening the clearance entry (SaisieApurementModule) loads the movement titles not yet cleared through the hosted
        // clearance service, which reads them in the database.
        [Fact]
        public void Job_OpeningTheClearanceEntryReadsTheTitlesFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new SaisieApurementModule());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
