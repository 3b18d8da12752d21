using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.ComptaMat
{
    // The DRM print screen reads a declaration by its id through the client cache and the hosted DRM service, which opens the
    // configured session and reports the unreachable database.
    [Collection("GCServer")]
    public class DRMUIServiceTests
    {
        public DRMUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_DRMLueParSonId()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new DRMUIService().DonnerElement(Guid.NewGuid(), out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
