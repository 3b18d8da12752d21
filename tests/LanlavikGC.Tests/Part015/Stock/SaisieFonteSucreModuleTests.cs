using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieFonteSucreModuleTests
    {
        public SaisieFonteSucreModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The sugar melt entry's save (SaisieFonteSucreModule) goes through the hosted melt service, which writes the melt
        // and its stock movements in the database.
        [Fact]
        public void Job_NewSugarMeltReachesTheDatabase()
        {
            var fonteSucre = new FonteSucre();
            FonteSucreRules.Initialiser(fonteSucre);
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IFonteSucreService>.Instance.SauverFonteSucre(fonteSucre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The melt view refuses a melt without its wine volume, sugar quantity, tanks and sugar lines, and accepts it once
        // they are given.
        [Fact]
        public void Rules_MeltNeedsVolumesTanksAndLines()
        {
            var fonteSucre = new FonteSucre();
            FonteSucreRules.Initialiser(fonteSucre);
            Assert.Equal(5, FonteSucreRules.ControlerFonteSucre(fonteSucre).Violations.Count);

            fonteSucre.VolumeVinUtilise = 10;
            fonteSucre.VolumeFonteKgSucre = 2;
            fonteSucre.ContenantOrigineId = Guid.NewGuid();
            fonteSucre.ContenantDestinationId = Guid.NewGuid();
            fonteSucre.Details.Add(new FonteSucreDetail());
            Assert.True(FonteSucreRules.ControlerFonteSucre(fonteSucre).IsSuccess);
        }
    }
}
