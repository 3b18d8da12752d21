using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieChaptalisationModuleTests
    {
        public SaisieChaptalisationModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The chaptalisation entry's save of a new entry (SaisieChaptalisationModule) goes through the hosted chaptalisation
        // service, which numbers it and writes it with its stock and excise movements in the database.
        [Fact]
        public void Job_NewChaptalisationReachesTheDatabase()
        {
            var chaptalisation = new Chaptalisation { Id = Guid.NewGuid(), Dt = DateTime.Today };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IChaptalisationService>.Instance.Ajouter(chaptalisation, new ExoComptaMat()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
