using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common.Droits;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    [Collection("GCServer")]
    public class ManagerDroitsGCTests
    {
        public ManagerDroitsGCTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Whether a user has the right on a function (ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite) first looks
        // the user up among the GC's users, read by the hosted platform's user service (IUtilisateursService) from the database.
        [Fact]
        public void Job_AUsersRightLooksHimUpThroughTheHostedUserService()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ManagerDroitsGC.PossedeDroitUtilisateurPourFonctionnalite(Guid.NewGuid(), "GC"));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // A function that the GC's rights load switches on (FunctionManagerHelper.MiseAJourFonction) is granted to the
        // rights check that screens make (DroitsRules), and one switched off is refused.
        [Fact]
        public void Rule_AFunctionSwitchedOnByTheRightsLoadIsGrantedToTheRightsCheck()
        {
            FunctionManagerHelper.MiseAJourFonction("TESTDROITON", true);
            FunctionManagerHelper.MiseAJourFonction("TESTDROITOFF", false);
            Assert.True(DroitsRules.PossedeDroitAvecOuSansAfficherMessage("TESTDROITON", false));
            Assert.False(DroitsRules.PossedeDroitAvecOuSansAfficherMessage("TESTDROITOFF", false));
        }
    }
}
