using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieFournisseurModuleTests
    {
        public SaisieFournisseurModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The supplier record's first record (SaisieFournisseurModule.ChargerPremierClientFournisseur) is read through the
        // hosted supplier service, from the database.
        [Fact]
        public void Job_FirstSupplierIsReadFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IFournisseurService>.Instance.ChargerPremierFournisseur(InfosAChargerFournisseurEnum.Tout));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
