using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // Saving a communication campaign over the hosted server first asks the database whether the campaign exists, which
    // reports the unreachable database.
    [Collection("GCServer")]
    public class CampagneCommunicationServiceTests
    {
        public CampagneCommunicationServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_CampagneCommunication_Sauver()
        {
            var campagne = new CampagneCommunication { Id = Guid.NewGuid(), EtapeCreation = EtapeCreationEnum.Creation };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ICampagneCommunicationService>.Instance
                .SauverCampagneCommunication(campagne, true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
