using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The commercial action entry (SaisieActionCommercialeModule saves through IActionCommercialeService.Sauver) and its
    // statistics (StatistiquesActionCommercialeModule loads the chosen actions through ChargerListeActionCommerciale):
    // both reach the hosted service, whose first step reads the base.
    [Collection("GCServer")]
    public class SaisieActionCommercialeModuleTests
    {
        public SaisieActionCommercialeModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ANewCommercialActionIsCheckedForItsCodeInTheDatabase()
        {
            var action = new ActionCommerciale { Id = Guid.NewGuid(), Code = "SALON" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IActionCommercialeService>.Instance.Sauver(action));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_TheStatisticsReadTheChosenActionsFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerListeActionCommerciale(new List<Guid> { Guid.NewGuid() }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
