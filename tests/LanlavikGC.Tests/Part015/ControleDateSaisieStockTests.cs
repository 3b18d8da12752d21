using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    /// <summary>The entry-date checks that the stock entry screens (DistillerieView...) make through the hosted excise-movement service.</summary>
    [Collection("GCServer")]
    public class ControleDateSaisieStockTests
    {
        public ControleDateSaisieStockTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_OpenCampaignCheckLooksUpTheDepotsWarehousesAndReportsTheUnreachableDatabase()
        {
            IMvtComptaMatService service = ServiceProviderHelper<IMvtComptaMatService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.EstDateSaisieAppartientCampagneOuverte(Guid.NewGuid(), new List<Guid> { Guid.NewGuid() }, new DateTime(2026, 3, 1)));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DrmOfTheMonthCheckLooksUpTheDepotsWarehousesAndReportsTheUnreachableDatabase()
        {
            IMvtComptaMatService service = ServiceProviderHelper<IMvtComptaMatService>.Instance;
            bool dateLibre;
            DateTime periode;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.EstDateSaisieAppartientDRMEnCours(Guid.NewGuid(), new List<Guid> { Guid.NewGuid() }, new DateTime(2026, 3, 1), out dateLibre, out periode));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
