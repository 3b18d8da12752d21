using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieRegistreCaveModuleTests
    {
        public SaisieRegistreCaveModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Opening the cellar register (SaisieRegistreCaveModule, through RegistreCaveUIView.ChargerRegCaveUI) loads the
        // history of its exports from the hosted register service, which reads it in the database.
        [Fact]
        public void Job_ExportHistoryOfTheRegisterIsReadFromTheDatabase()
        {
            IRegistreCaveService service = ServiceProviderHelper<IRegistreCaveService>.Instance;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.ChargerListeRegCaveHisto(out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
