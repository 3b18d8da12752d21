using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The capsule settings the native world changes through ParamService, reached over the hosted server: the update opens
    // the configured session and runs its query, which reports the unreachable database.
    [Collection("GCServer")]
    public class EntrFiscCapsulesTests
    {
        public EntrFiscCapsulesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_CapsulesBanalesUtiliseesModifiees()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IEntrFiscService>.Instance.ModifierCapsBanalUtilisee(true, out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
