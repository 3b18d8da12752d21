using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class DonneesFixesCommunHebergeTests
    {
        public DonneesFixesCommunHebergeTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        /// <summary>The hosted fixed-data service reads the languages in a session on the configured database, which does not run here.</summary>
        [Fact]
        public void Job_HostedLanguagesReadOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDonneesFixesCommunService>.Instance.ChargerListeLangue());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
