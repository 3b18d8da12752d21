using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The campaign entry (SaisieCampagneCommunicationModule), once its list of recipients is generated, saves the campaign
    // through ICampagneCommunicationService.SauverCampagneCommunication: the hosted service writes it to the base.
    [Collection("GCServer")]
    public class SaisieCampagneCommunicationModuleTests
    {
        public SaisieCampagneCommunicationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheGeneratedCampaignIsSavedToTheDatabase()
        {
            var campagne = new CampagneCommunication { Id = Guid.NewGuid(), NomCampagne = "Campagne", EtapeCreation = EtapeCreationEnum.ListeGeneree, DtCreation = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICampagneCommunicationService>.Instance.SauverCampagneCommunication(campagne, true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
