using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Declarations
{
    // The electronic-filing data provider of the DRM print and the regional settings reads the filing settings, the portal's
    // grouped INAO codes and the month's VCI register from the hosted services, which stop at the unreachable database.
    [Collection("GCServer")]
    public class DematerialisationManagerDataProviderUITests
    {
        public DematerialisationManagerDataProviderUITests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ParametresDeDematerialisationLusParLeServiceHeberge()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new DematerialisationManagerDataProviderUI(null).DonnerDRMDematParam());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_CodesInaoRegroupesDuPortailLusParLeServiceHeberge()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                new DematerialisationManagerDataProviderUI(null).DonnerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat.BORDE));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_RegistreVCIDuMoisLuParLeServiceHeberge()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                new DematerialisationManagerDataProviderUI(null).DonnerRegistreVCI(Guid.NewGuid(), new DateTime(2026, 8, 31)));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
