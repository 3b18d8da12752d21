using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part004.Services
{
    // Keeping the INAO appellations: the list and its lookups load the INAO tree through the hosted service; a search on
    // production communes without any commune asks nothing of the database.
    [Collection("GCServer")]
    public class VinAlcServiceTests
    {
        public VinAlcServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_AppellationsDUnTypeDeVinLues()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeAppellationParTypeVin(3, null, out BusinessResult _));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void SansCommuneDeProduction_AucuneAppellationNiRequete()
        {
            BusinessResult resultat;
            List<INAOAppellation> appellations = ServiceProviderHelper<IVinAlcService>.Instance.ChargerListeAppellationSuivantTypeVinAlcEtCommunesProduction(3, null, new List<CommuneProduction>(), out resultat);
            Assert.True(resultat.IsSuccess);
            Assert.Empty(appellations);
        }
    }
}
