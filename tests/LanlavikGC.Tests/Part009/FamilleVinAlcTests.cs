using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The wine-family interop's VCI step and the client check of the champagne cellar-register context.
    public class FamilleVinAlcTests
    {
        [Fact]
        public void Job_SansVCIAvantNiApresRienNEstEnvoye()
        {
            BusinessResult<bool> resultat = new FamArtInteropService().ModifierFamVinAlcVCI(null, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "  ");

            Assert.True(resultat.IsSuccess);
            Assert.True(resultat.Value);
        }

        [Fact]
        public void VCIDisparueEstSupprimeeCoteNatifQuiRefuse()
        {
            Assert.Throws<InvalidOperationException>(() => new FamArtInteropService().ModifierFamVinAlcVCI(null, Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), "VCI01"));
        }

        [Fact]
        public void Job_VinHorsChampagneHorsContexteRCA()
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), InaoAppelationId = ParametreCst.InaoAppellation.IGP_AIN };

            BusinessResult<bool> resultat = new ParametreComptaMatDataProvider().VinAlcUIService.EstVinAlcContexteChampagneRCA(vinAlc);

            Assert.True(resultat.IsSuccess);
            Assert.False(resultat.Value);
        }
    }

    [Collection("GCServer")]
    public class ContexteChampagneServeurTests
    {
        public ContexteChampagneServeurTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_VinDeChampagneLitSonAppellationAuServeur()
        {
            var vinAlc = new VinAlc { Id = Guid.NewGuid(), InaoAppelationId = ParametreCst.InaoAppellation.AOP_CHAMPAGNE };

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ParametreComptaMatDataProvider().VinAlcUIService.EstVinAlcContexteChampagneRCA(vinAlc));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_VinDeLaFamilleChargeAvecSonComplement()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IVinAlcService>.Instance.ChargerEtenduVinAlcParId(Guid.NewGuid(), VinAlcChargementEnum.VinAlcPlusComplement, out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
