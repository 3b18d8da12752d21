using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Declarations
{
    [Collection("GCServer")]
    public class SaisieDRMDeclotureModuleTests
    {
        public SaisieDRMDeclotureModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The DRM reopening window's module (SaisieDRMDeclotureModule): opened on a warehouse, it reads the declared months through
        // the hosted DRM print service; its save, once a month is there to reopen, reopens it through the hosted DRMService.DeCloturer.
        // Each stops at the database. (The window itself needs WPF.)
        [Fact]
        public void Job_ReopeningLoadsTheDeclaredMonthsAndSavesThroughTheHostedDRMService()
        {
            var module = new SaisieDRMDeclotureModule();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Initialiser(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);

            Assert.False(module.Controler().IsSuccess);
            module.CurrentItem.MoisDecloture = new DateTime(2026, 3, 1);
            Assert.True(module.Controler().IsSuccess);
            faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Manager.Save());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
