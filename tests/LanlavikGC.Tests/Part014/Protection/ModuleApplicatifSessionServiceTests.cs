using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Protection;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014.Protection
{
    [Collection("GCServer")]
    public class ModuleApplicatifSessionServiceTests
    {
        public ModuleApplicatifSessionServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The till's opening (TPVUIRules.OuvrirSessionTPV) opens its module session through the hosted service, which reads the database.
        [Fact]
        public void Job_OpeningATillSessionReachesTheDatabase()
        {
            IModuleApplicatifSessionService service = ServiceProviderHelper<IModuleApplicatifSessionService>.Instance;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                service.OuvrirSession(CommonCst.Protection2013.ModulesNonLibres.TerminalPointDeVente, Guid.NewGuid(), Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
