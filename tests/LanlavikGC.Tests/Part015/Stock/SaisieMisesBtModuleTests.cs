using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieMisesBtModuleTests
    {
        public SaisieMisesBtModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The bottling entry's save of a new run (SaisieMisesBtModule) goes through the hosted bottling service, which
        // writes the run with its stock and excise movements in the database.
        [Fact]
        public void Job_NewBottlingRunReachesTheDatabase()
        {
            var mise = new MisesBt { Id = Guid.NewGuid(), Dt = DateTime.Today };
            Guid nouvelId;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IMisesBtService>.Instance.Sauver(mise, new ExoComptaMat(), null, out nouvelId, false,
                    new Dictionary<Guid, decimal>(), false, false, null));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The bottling lines read whether lot numbers are given automatically (MisesBtDetailsView) through the client
        // cache ParamMiseBtUIService and the hosted cellar bottling settings service, which reads them in the database.
        [Fact]
        public void Job_BottlingSettingsAreReadFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ParamMiseBtUIService().DonnerElement());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
