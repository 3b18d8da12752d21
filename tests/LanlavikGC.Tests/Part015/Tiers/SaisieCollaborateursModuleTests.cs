using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieCollaborateursModuleTests
    {
        public SaisieCollaborateursModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The collaborators' list load (SaisieCollaborateursModule.Manager_LoadExecuted, through
        // SaisieTiersListModuleBase.ChargerEntitesSaisie with the screen's display filter) reads them through the hosted
        // collaborator service, from the database. (The module itself needs WPF: its list sorts through the grid's view.)
        [Fact]
        public void Job_CollaboratorsListLoadReadsThemFromTheDatabase()
        {
            var filtre = new TiersFiltre { PrendreNonVisibles = false, PrendreInutilisables = true };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursGCAvecFiltre(filtre));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // Before a collaborator becomes a user, the list compares the users counted in the licence with its user volume
        // (IProtectionService.ChargerVolumetrieUtilisateurs, hosted): no licence is installed, so the count is refused.
        [Fact]
        public void ErrorPath_TheUsersVolumeIsRefusedWithoutALicence()
        {
            BusinessResult<int> resultat = ServiceProviderHelper<IProtectionService>.Instance.ChargerVolumetrieUtilisateurs();

            Assert.False(resultat.IsSuccess);
        }
    }
}
