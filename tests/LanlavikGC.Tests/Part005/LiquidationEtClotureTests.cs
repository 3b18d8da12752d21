using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    // What the DRM liquidation and old-month closing screens ask of the hosted server: each call opens the configured session
    // and runs its query, which reports the unreachable database.
    [Collection("GCServer")]
    public class LiquidationEtClotureTests
    {
        public LiquidationEtClotureTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_DroitsEtTauxDeLaPeriodeDeReport()
        {
            BusinessResult resultat = null;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitTaxeDetailDate(new DateTime(2025, 8, 1), new DateTime(2026, 1, 1), ref resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DateArretDeLaTaxeSucre()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerDtDroitTaxeDouaneTaxeSucre());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_VinsAvecLeursCategoriesPourLaLiquidation()
        {
            BusinessResult resultat = null;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IVinAlcService>.Instance.ChargerEtenduListeVinAlc(VinAlcChargementEnum.AvecCategoriesProduit, ref resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_ClotureDesMoisAnciensParLeContrat()
        {
            var drm = new DRM { Id = Guid.NewGuid(), EntrFiscId = Guid.NewGuid(), MoisDeclaration = new DateTime(2026, 3, 1) };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IDRMService>.Instance.CloturerMoisAnciens(drm, new DateTime(2026, 2, 28), new ExoComptaMat(), true, out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
