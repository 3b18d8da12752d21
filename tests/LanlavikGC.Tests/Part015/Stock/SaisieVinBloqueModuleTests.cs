using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieVinBloqueModuleTests
    {
        public SaisieVinBloqueModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The blocked-wine entry's save of a new blocking (SaisieVinBloqueModule) goes through the hosted service, which
        // numbers the entry in the database.
        [Fact]
        public void Job_NewBlockedWineEntryReachesTheDatabase()
        {
            ISaisieVinBloqueService service = ServiceProviderHelper<ISaisieVinBloqueService>.Instance;
            var vinBloque = new VinBloque { Id = Guid.NewGuid(), TypeActionId = ParametreCst.TypeActionEnum.Bloquer, Dt = DateTime.Today };
            Guid id;
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.Ajouter(vinBloque, out id, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The entry's date situation (VinBloqueView.SituationDt) reads the month of the bonded warehouse through the
        // client cache and the hosted excise-movement service.
        [Fact]
        public void Job_MonthSituationOfTheEntryDateReachesTheDatabase()
        {
            var cache = new EntrFiscMoisInfoUIService();
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => cache.DonnerElementParEntityKey(Guid.NewGuid(), new DateTime(2026, 3, 1), out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
