using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Interventions.Impression;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite.Impression;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Parametres.Import;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The services that came in, asked over the hosted server: each job's first query stops at the SQL Server connection.</summary>
    [Collection("GCServer")]
    public class CuverieTypesMvtImportsImpressionsTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieTypesMvtImportsImpressionsTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        private static void AssertArretConnexion(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_MovementTypesListReadThroughTheTypeMvtDAL()
        {
            BusinessResult br;
            AssertArretConnexion(() => _serveur.Canal<ITypeMvtService>().ChargerCodesResources(out br));
        }

        [Fact]
        public void Job_VatsImportFirstLoadsTheStoredVats()
        {
            var lignes = new List<CuveeImportee> { new CuveeImportee { Code = "C1", NumeroLigne = 1 } };
            AssertArretConnexion(() => _serveur.Canal<IImportVinAlcoolService>().ImporterCuvee(lignes));
        }

        [Fact]
        public void Job_GrapeDeliveryPrintOneOffFieldsOfTheAnalyticProfile()
        {
            AssertArretConnexion(() => _serveur.Canal<IImpressionApportVendangeService>().ChargerDonneesChampsUnique(Guid.NewGuid()));
        }

        [Fact]
        public void Job_GrapeDeliveryPrintOfVatsWithAFilter()
        {
            var filtre = new FiltreImpressionApportVendange { DtDebut = new DateTime(2026, 9, 1), ListeCepageId = new List<Guid> { Guid.NewGuid() } };
            AssertArretConnexion(() => _serveur.Canal<IImpressionApportVendangeService>().ChargerDonneesCuve(filtre));
        }

        [Fact]
        public void Job_BondedWarehousesList()
        {
            BusinessResult br;
            AssertArretConnexion(() => _serveur.Canal<IEntrFiscService>().ChargerListeEntrFisc(out br));
        }

        /// <summary>
        /// A cached request of a container's contents on a day is rebuilt from the members of its technical key (ContenantId, Date),
        /// then its contents are loaded: the load stops at the connection. An empty set of requests needs no query.
        /// </summary>
        [Fact]
        public void Job_InventoryCachedRequestsRebuiltFromTheirKeys()
        {
            var service = new InventaireDataProviderService();
            BusinessResult br;
            Assert.Empty(service.Charger(new InventaireRequetesCache(), out br).ContenusDuJourRequetesCache);
            Assert.True(br.IsSuccess);

            var contenus = new ContenusDuJour { ContenantId = Guid.NewGuid(), Date = new DateTime(2026, 10, 2) };
            var requetes = new InventaireRequetesCache();
            requetes.ContenusDuJourRequetesCache.Add(new ContenusDuJourRequeteCache { CleTechnique = EntityKey.Create(contenus), Entite = contenus });
            Assert.Throws<SqlException>(() => service.Charger(requetes, out br));
        }

        /// <summary>A cached request that carries only its key is loaded for the key's container and date: the load stops at the connection.</summary>
        [Fact]
        public void Job_InventoryCachedRequestWithOnlyItsKey()
        {
            var service = new InventaireDataProviderService();
            BusinessResult br;
            var requetes = new InventaireRequetesCache();
            var cle = EntityKey.Create(new ContenusDuJour { ContenantId = Guid.NewGuid(), Date = new DateTime(2026, 10, 2) });
            requetes.ContenusDuJourRequetesCache.Add(new ContenusDuJourRequeteCache { CleTechnique = cle });
            Assert.Throws<SqlException>(() => service.Charger(requetes, out br));
        }

        /// <summary>The technical-route print settings are read from Cuverie.ParamITK: the read stops at the connection.</summary>
        [Fact]
        public void Job_TechnicalRoutePrintSettings()
        {
            Assert.Throws<SqlException>(() => ImpressionItineraireTechniqueDAL.ChargerParamsEditionITK());
        }
    }
}
