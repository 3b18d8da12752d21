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
    // The communication campaigns list (SaisieListeCampagneCommunicationModule.ChargerListeCampagne) loads the campaigns
    // of its filter through ICampagneCommunicationService.ChargerListeCampagneCommunication: the hosted service reads
    // them from the base.
    [Collection("GCServer")]
    public class SaisieListeCampagneCommunicationModuleTests
    {
        public SaisieListeCampagneCommunicationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheCampaignsOfTheListsFilterAreReadFromTheDatabase()
        {
            var filtre = new FiltreCampagneCommunication { CampagnesNonEnvoyees = true, DtCreationDebut = DateTime.Today.AddYears(-1) };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerListeCampagneCommunication(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
