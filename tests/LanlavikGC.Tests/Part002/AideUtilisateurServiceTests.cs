using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part002
{
    // The till-settings help saved as no longer to show, and the champagne families brought in line when the cellar register is
    // activated, reach their hosted services and end at the database.
    [Collection("GCServer")]
    public class AideUtilisateurServiceTests
    {
        public AideUtilisateurServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheHelpNotToShowAgainAndTheChampagneFamiliesReachTheHostedServicesAndEndAtTheDatabase()
        {
            var aide = new AideUtilisateur { EstAAfficher = false, TypeAideUtilisateur = CommonCst.TypeAideUtilisateurEnum.TPV_ParamCategEspece };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(aide));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);

            faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IVinAlcService>.Instance.MiseAjourFamillesChampagne());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
