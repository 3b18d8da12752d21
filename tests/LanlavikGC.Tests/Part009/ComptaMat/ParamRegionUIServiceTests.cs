using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.ComptaMat
{
    /// <summary>The regional settings' client service, asked by the wine/alcohol record before a save, through the hosted GC server.</summary>
    [Collection("GCServer")]
    public class ParamRegionUIServiceTests
    {
        public ParamRegionUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The wine/alcohol record asks whether a tax warehouse chose one of the maker's regional settings: the question
        // reaches the hosted regional settings service and stops at the database, which does not run here.
        [Fact]
        public void Job_TheMakersRegionalSettingCheckReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ParamRegionUIService.ExisteParamRegionIsaSelectionne(out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
