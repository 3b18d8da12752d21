using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    // The reference lists the excise prints read over the hosted server: each call opens the configured session and runs
    // its query, which reports the unreachable database.
    [Collection("GCServer")]
    public class ServicesComptaMatTests
    {
        public ServicesComptaMatTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_AppellationINAOLueParLeCacheDuPoste()
        {
            var cache = new ParametreComptaMatDataProvider().INAOAppellationUIService;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => cache.DonnerElement(7, out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_NomenclaturesUELues()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => NomenclatureUEServiceProxy.Instance.ChargerListeNomenclaturesUE(out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DroitsEtTaxesAvecLeursTauxLus()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouaneAvecTaxe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DroitEtTaxeChargePourLaSaisie()
        {
            BusinessResult resultat = null;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerParId(Guid.NewGuid(), ref resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
