using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class CatalogueRapideModuleTests
    {
        public CatalogueRapideModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The till's quick catalogue (CatalogueRapideModule) searches the products whose code or label holds the text typed,
        // capped at the catalogue's maximum: the client product service (ProduitBaseUIService.ChargerListeProduitTPV) first asks
        // the hosted product service for their ids, which it reads in the database.
        [Fact]
        public void Job_QuickCatalogueSearchIsReadByTheHostedService()
        {
            var filtre = new ProduitBaseChargementFilter { CodeArticle = "CHAB", LibelleArticle = "CHAB" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IProduitBaseService>.Instance.ChargerListeIdProduitTPV(filtre, TPVCst.NB_MAX_PRODUITS_CATALOGUE));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
