using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The connector history screen (SaisieHistoriqueSynchroConnecteurModule, with its send, receive and error controls)
    // loads each tab through the hosted IConnecteurService with the filter of its filter bar, which reads the base.
    [Collection("GCServer")]
    public class SaisieHistoriqueSynchroConnecteurModuleTests
    {
        public SaisieHistoriqueSynchroConnecteurModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheErrorsHistoryOfAConnectorIsReadFromTheDatabase()
        {
            var filtre = new FiltreHistoriqueSynchroConnecteur { ConnecteurId = Guid.NewGuid(), DateDebut = DateTime.Today.AddMonths(-1), DateFin = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeHistoriqueErreurConnecteur(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
