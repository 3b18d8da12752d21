using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class SaisieIdentificationTPVModuleTests
    {
        public SaisieIdentificationTPVModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The till identification (SaisieIdentificationTPVModule) first asks whether the dossier has a password: the hosted
        // dossier-password service reads it in the database.
        [Fact]
        public void Job_TheDossierPasswordIsReadByTheHostedService()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IMotDePasseDossierService>.Instance.ExisteMotDePasseDossier());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
