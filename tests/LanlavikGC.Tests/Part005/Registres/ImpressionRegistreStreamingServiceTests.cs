using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Registres
{
    // The register print loads a register's lines over the hosted server, then their products: the lines are refused (no file
    // shows how they are read) with a readable empty list, and the products' read reports the unreachable database.
    [Collection("GCServer")]
    public class ImpressionRegistreStreamingServiceTests
    {
        public ImpressionRegistreStreamingServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_LignesDuRegistreESRefuseesAvecUneListeVide()
        {
            var parametres = new ImpressionRegistreESParameters { ImpressionRegistreES = new ImpressionRegistreES(), ContexteAideDematDRM = false };
            using (var iterations = ServiceProviderHelper<IImpressionRegistreStreamingService>.Instance.ChargerRegistreESIterations(parametres))
            {
                Assert.False(iterations.Br.IsSuccess);
                Assert.True(iterations.Br.HasViolations(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre));
                Assert.Empty(ImpressionRegistreStreamingHelper.LireReponseChargerRegistre(iterations.Stream));
            }
        }

        [Fact]
        public void ProduitsDesLignesLusEnBase()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IProduitComptaMatService>.Instance.ChargerListeProduitParId(new System.Collections.Generic.List<Guid> { Guid.NewGuid() }, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
