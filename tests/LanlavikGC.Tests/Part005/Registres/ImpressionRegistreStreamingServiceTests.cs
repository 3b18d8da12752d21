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
    // The register print loads a register's lines over the hosted server, then their products: both read the movement lines and
    // the products in the database, and report that it is unreachable.
    [Collection("GCServer")]
    public class ImpressionRegistreStreamingServiceTests
    {
        public ImpressionRegistreStreamingServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_LignesDuRegistreESLuesEnBase()
        {
            var demande = new ImpressionRegistreES();
            demande.ImpressionRegistreCommun.EntrFiscId = Guid.NewGuid();
            demande.ImpressionRegistreCommun.DateDebut = new DateTime(2026, 8, 1);
            demande.ImpressionRegistreCommun.DateFin = new DateTime(2026, 8, 31);
            var parametres = new ImpressionRegistreESParameters { ImpressionRegistreES = demande, ContexteAideDematDRM = false };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IImpressionRegistreStreamingService>.Instance.ChargerRegistreESIterations(parametres));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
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
