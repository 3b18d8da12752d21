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
    public class SaisieDegustFamModuleTests
    {
        public SaisieDegustFamModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The family tasting entry's save (SaisieDegustFamModule) goes through the hosted tasting service, which looks the
        // entry up in the database to tell a new one from a change before writing it with its excise movements.
        [Fact]
        public void Job_NewFamilyTastingReachesTheDatabase()
        {
            var degustFam = new DegustFam { Id = Guid.NewGuid(), Dt = DateTime.Today };
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IDegustFamService>.Instance.SauverDegustFam(degustFam, new ExoComptaMat(), out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
