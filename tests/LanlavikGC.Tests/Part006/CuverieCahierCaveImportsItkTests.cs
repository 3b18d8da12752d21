using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Import;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.CahierCave;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite.Impression;
using Lanlavik.GC.GestionCom.Tiers;
using LanlavikGC.Tests.Part008;
using Lanlavik.CFGIP.General.Tiers;
using Xunit;
using Conditionnement = Lanlavik.GC.GestionCom.Produits.Conditionnement;
using Lot = Lanlavik.GC.GestionCom.Produits.Lot;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The cellar book, the technical-route print and the contents/inventories imports, asked over the hosted server.</summary>
    [Collection("GCServer")]
    public class CuverieCahierCaveImportsItkTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieCahierCaveImportsItkTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        private static void AssertArretConnexion(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>The streamed cellar book first reads the contents of the period from the base: it stops at the connection.</summary>
        [Fact]
        public void Job_CellarBookReadsTheContentsOfThePeriodFirst()
        {
            var filtre = new CahierCaveFiltre { DtDebut = new DateTime(2026, 9, 1), DtFin = new DateTime(2026, 10, 1), ChargerAnalyses = true };
            AssertArretConnexion(() => _serveur.Canal<ICahierCaveStreamingService>().ChargerCahierCave(new CahierCaveChargerStreamParameters { Filtre = filtre }));
        }

        /// <summary>The fermentation part of the technical-route print looks for the ripeness profile in the base first; the vintages it names
        /// come from the vintages service, which reads them from the base.</summary>
        [Fact]
        public void Job_TechnicalRoutePrintLoadsTheProfileOfItsEdition()
        {
            AssertArretConnexion(() => _serveur.Canal<IImpressionItineraireTechniqueService>().ChargerDonneesAnalyseFermentation(
                new List<Guid> { Guid.NewGuid() }, Guid.NewGuid(), new DateTime(2026, 10, 1), null, TypeEditionEnum.EditionItineraireFermentation));
            BusinessResult br;
            AssertArretConnexion(() => _serveur.Canal<IMillesimeService>().ChargerMillesime(out br));
        }

        /// <summary>The vats import loads the invoicing companies first; so does the bottle-lots import; the companies and vintages are read from the base.</summary>
        [Fact]
        public void Job_ContentsAndInventoriesImportsLoadTheInvoicingCompanies()
        {
            AssertArretConnexion(() => _serveur.Canal<IImportContenantsService>().ImporterCuves(new List<Fournisseur>(), new List<CuveImportee>()));
            AssertArretConnexion(() => _serveur.Canal<IImportInventairesService>().ImporterLotsBouteilles(new List<Lot>(), new List<LotBouteillesImporte>(), new List<Conditionnement>()));
            AssertArretConnexion(() => _serveur.Canal<IEntrepriseFacturanteService>().ChargerListeEntreprisesFacturantes());
        }

        /// <summary>The buildings import reads the depots and stored buildings in its session: it stops at the connection.</summary>
        [Fact]
        public void Job_ParametersImportReadsTheStoredBuildings()
        {
            AssertArretConnexion(() => _serveur.Canal<IImportParametresService>().ImporterBatiments(new List<BatimentImporte>()));
        }

        /// <summary>An import line names its company by dossier code, in any case; an unknown code is a warning and no id.</summary>
        [Fact]
        public void Job_ImportLineFindsItsCompanyByCode()
        {
            var id = Guid.NewGuid();
            var entreprises = new List<EntrepriseFacturante> { new EntrepriseFacturante { Id = id, Dossier = new Dossier { Code = "SOC1" } } };

            BusinessResult<Guid> trouvee = ImportEntitesRules.RecupererEntrepriseId(entreprises, "soc1", 2);
            Assert.True(trouvee.IsSuccess);
            Assert.Equal(id, trouvee.Value);

            BusinessResult<Guid> inconnue = ImportEntitesRules.RecupererEntrepriseId(entreprises, "SOC2", 3);
            Assert.True(inconnue.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante));
            Assert.Equal(Guid.Empty, inconnue.Value);
        }
    }
}
