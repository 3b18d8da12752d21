using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieMisesBtAdditionEffervescentModuleTests
    {
        public SaisieMisesBtAdditionEffervescentModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The bottling additions' entry proposes the company's oenological destocking depot for an additional product
        // (MisesBtProduitAdditionnelView) through the client cache ParamInterventionUIService and the hosted cellar
        // intervention settings service, which reads them in the database.
        [Fact]
        public void Job_DestockingDepotOfTheCompanyIsReadFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ParamInterventionUIService().DonnerDepotDestockageOenologique(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
