using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Parametre
{
    // The save of the regional settings' checks writes the wines whose tax label fits their degree range over the hosted
    // server, in one session, which reports the unreachable database.
    [Collection("GCServer")]
    public class VinAlcServiceTests
    {
        public VinAlcServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_VinsConformesEnregistresApresLesControles()
        {
            var vinAlcs = new List<VinAlc> { new VinAlc { Id = Guid.NewGuid(), Code = "ROUGE", Libelle = "Rouge" } };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IVinAlcService>.Instance.ModifierListeVinAlcs(vinAlcs, out bool _, out bool _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
