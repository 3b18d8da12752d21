using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The product families and the code composition (Produits) reached over the hosted server: each job opens the
    // configured session and runs its query, which reports the unreachable database. The weighted average purchase price is computed
    // without the database.
    [Collection("GCServer")]
    public class ProduitsTests
    {
        public ProduitsTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void AtteintLaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => appel());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_FamilyListLoads()
        {
            BusinessResult resultat;
            AtteintLaBase(() => ServiceProviderHelper<IFamArtService>.Instance.ChargerListe(out resultat));
        }

        [Fact]
        public void Job_CodeCompositionLoads()
        {
            BusinessResult resultat;
            AtteintLaBase(() => ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out resultat));
        }

        // The GestionCom product service and the cellar's share the contract name IProduitService: each is hosted at its full name.
        [Fact]
        public void Job_ProductLoadsByCode()
        {
            BusinessResult resultat;
            AtteintLaBase(() => ServiceProviderHelper<IProduitService>.Instance.ChargerProduitParCode("P1", out resultat));
        }

        [Fact]
        public void Pmpa_EntryIsWeightedWithTheStockInHand() =>
            Assert.Equal(6.5d, PmpaDAL.CalculerPmpa(10d, 5d, 10d, 8d), 6);

        [Fact]
        public void Pmpa_CancellationEmptyingTheStockLeavesTheEntryPrice() =>
            Assert.Equal(8d, PmpaDAL.CalculerPmpa(10d, 6.5d, -10d, 8d), 6);
    }
}
