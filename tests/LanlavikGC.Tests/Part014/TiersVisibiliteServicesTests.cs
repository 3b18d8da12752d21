using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The third parties' codes with a counter and the visibility of the concepts, over the hosted server (neither reads the
    // database for the cases below), and the commercial actions' list, which ends at the unreachable database.
    [Collection("GCServer")]
    public class TiersVisibiliteServicesTests
    {
        public TiersVisibiliteServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        /// <summary>The first free counter (two digits at least) follows the code.</summary>
        [Fact]
        public void Job_Tiers_CodeAvecCompteur()
        {
            BusinessResult<string> code = ServiceProviderHelper<ITiersService>.Instance.ObtenirCodeTiersAvecCompteur("ORGA", new HashSet<string> { "ORGA01", "ORGA02", "ORGA04" });

            Assert.True(code.IsSuccess);
            Assert.Equal("ORGA03", code.Value);
        }

        /// <summary>A concept with no read of its own gives the module's visibility (once, asked twice); the ComptaMat concepts
        /// come back in their list; with no common concept asked, that list stays empty-handed.</summary>
        [Fact]
        public void Job_Visibilite_ChargerListe()
        {
            List<VisibiliteGestionCom> gestionCom;
            List<VisibiliteComptaMat> comptaMat;
            List<VisibiliteCommun> commun;
            BusinessResult br;
            ServiceProviderHelper<IVisibiliteGestionComService>.Instance.ChargerListeVisibilite(
                new List<VisibiliteGestionComEnum> { VisibiliteGestionComEnum.NomencMultipleHabillage, VisibiliteGestionComEnum.NomencMultipleHabillage },
                new List<VisibiliteComptaMatEnum> { VisibiliteComptaMatEnum.Millesime },
                new List<VisibiliteCommunEnum>(),
                out gestionCom, out comptaMat, out commun, out br);

            Assert.True(br.IsSuccess);
            VisibiliteGestionCom habillage = Assert.Single(gestionCom);
            Assert.Equal(VisibiliteGestionComEnum.NomencMultipleHabillage, habillage.Concept);
            Assert.True(habillage.Visible);
            Assert.Equal(VisibiliteComptaMatEnum.Millesime, Assert.Single(comptaMat).Concept);
            Assert.True(commun == null || commun.Count == 0);
        }

        /// <summary>The commercial actions' list: the filter's visibility is converted, then the query reports the unreachable database.</summary>
        [Fact]
        public void Job_ActionCommerciale_ChargerListe()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IActionCommercialeService>.Instance
                .ChargerListeActionCommercialeListe(new ActionCommercialeListeFiltre { Visibilite = true }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }

    public class TiersDataProviderServiceTests
    {
        /// <summary>Nothing asked: an empty cache, no message; names of entities it does not serve are left in the caller's list.</summary>
        [Fact]
        public void Job_TiersDataProvider_RienADemander()
        {
            var service = new TiersDataProviderService();
            BusinessResult br;
            TiersRequetesCache cache = service.Charger(new TiersRequetesCache(), out br);
            Assert.False(br.HasViolations());
            Assert.Empty(cache.TiersRequeteCache);

            var noms = new List<string> { "Inconnue" };
            BusinessResult<TiersDonneesRef> donnees = service.TryChargerDonneesReference(noms);
            Assert.True(donnees.IsSuccess);
            Assert.Equal(new[] { "Inconnue" }, noms);
        }
    }
}
