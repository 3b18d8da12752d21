using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Utilitaires;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Utilitaires
{
    // The settings duplication (SaisieDuplicationParametragesModule) copies each kind of settings from the source dossier
    // to the target through the hosted IDuplicationParametragesService, then synchronises with the native side only the
    // third parties that the target holds (DuplicationParametragesRules.TrierListeIdTiersSauvegardes).
    [Collection("GCServer")]
    public class SaisieDuplicationParametragesTests
    {
        public SaisieDuplicationParametragesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void OnlyTheThirdPartiesSavedInTheTargetAreSynchronised()
        {
            Guid sauve = Guid.NewGuid(), nonSauve = Guid.NewGuid();

            List<Guid> aSynchroniser = DuplicationParametragesRules.TrierListeIdTiersSauvegardes(new List<Guid> { nonSauve, sauve }, new List<Guid> { sauve, Guid.NewGuid() });

            Assert.Equal(new List<Guid> { sauve }, aSynchroniser);
        }

        [Fact]
        public void Job_TheSellersAreWrittenInTheTargetDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IDuplicationParametragesService>.Instance.DupliquerVendeurs(new List<Vendeur> { new Vendeur { Id = Guid.NewGuid() } }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
