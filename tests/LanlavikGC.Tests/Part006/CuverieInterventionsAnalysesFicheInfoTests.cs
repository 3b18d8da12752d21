using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.FicheInfo;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Interventions.Import;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The cellar interventions and analyses and their services, asked over the hosted server.</summary>
    [Collection("GCServer")]
    public class CuverieInterventionsAnalysesFicheInfoTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieInterventionsAnalysesFicheInfoTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        private static void AssertArretConnexion(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>
        /// Reference data of a session: names no provider knows load nothing and pass (Cuverie, then Common and ComptaMat);
        /// a name the Common provider knows (the accounting years) is read from the base: it stops at the connection.
        /// </summary>
        [Fact]
        public void Job_ReferenceDataOfTheSessionGoThroughTheCellarCommonAndExciseProviders()
        {
            BusinessResult br;
            CuverieDonneesRef donnees = _serveur.Canal<ICuverieDataProviderService>().ChargerDonneesReference(new List<string> { "Inconnu" }, out br);
            Assert.True(br.IsSuccess);
            Assert.Empty(donnees.ListeContenants);
            Assert.Empty(donnees.CommonDonneesRef.Exercices);
            Assert.Empty(donnees.ComptaMatDonneesRef.EntrFisc);

            AssertArretConnexion(() => _serveur.Canal<ICommonDataProviderService>().ChargerDonneesReference(new List<string> { typeof(ExoComptaSocie).Name }, out br));
        }

        /// <summary>An info sheet with no block asked needs no query and comes back empty; the analyses block is read: it stops at the connection.</summary>
        [Fact]
        public void Job_InfoSheetLoadsOnlyTheBlocksAsked()
        {
            BusinessResult br;
            FicheInfoDonnees fiche = _serveur.Canal<IFicheInfoService>().ChargerDonneesFicheInfo(FicheInfoDonneesAChargerEnum.Aucune, Guid.NewGuid(), null, null, out br);
            Assert.True(br.IsSuccess);
            Assert.Null(fiche.RegroupementMesureHistoriquesAnalyses);
            Assert.Empty(fiche.ListeOperations);

            AssertArretConnexion(() => _serveur.Canal<IFicheInfoService>().ChargerDonneesFicheInfo(FicheInfoDonneesAChargerEnum.Analyse, Guid.NewGuid(), null, null, out br));
        }

        [Fact]
        public void Job_InterventionLoadedById()
        {
            BusinessResult br;
            List<ContenuListe> contenus;
            AssertArretConnexion(() => _serveur.Canal<IInterventionService>().ChargerInterventionParId(Guid.NewGuid(), InterventionInfosAChargerEnum.Tout, out contenus, out br));
        }

        [Fact]
        public void Job_LastTastingOfContents()
        {
            AssertArretConnexion(() => _serveur.Canal<IAnalyseService>().ChargerDerniereDegustationParContenuIds(new List<Guid> { Guid.NewGuid() }, null));
        }

        [Fact]
        public void Job_StagesOfContentsAtADate()
        {
            AssertArretConnexion(() => _serveur.Canal<IStadeContenuService>().ChargerStadesContenusADate(new DateTime(2026, 10, 1)));
        }

        [Fact]
        public void Job_DeclarationSettingsOfABondedWarehouseById()
        {
            BusinessResult br;
            AssertArretConnexion(() => _serveur.Canal<IParamEntrFiscService>().ChargerParamEntrFiscParId(Guid.NewGuid(), out br));
        }

        [Fact]
        public void Job_ErpSynchronisationLooksForMovementsToSend()
        {
            bool aSupprimer;
            AssertArretConnexion(() => _serveur.Canal<ISynchronisationERPService>().ExisterMouvementsASynchroniser(out aSupprimer));
        }

        [Fact]
        public void Job_GrapeDeliveriesImportFirstCreatesMissingVarieties()
        {
            AssertArretConnexion(() => _serveur.Canal<IImportApportsService>().ImporterApports(new List<BonApportImport>()));
        }

        [Fact]
        public void Job_UnitsImportFirstLoadsTheStoredUnits()
        {
            AssertArretConnexion(() => _serveur.Canal<IImportTravailCaveVendangesService>().ImporterUnites(new List<UniteImportee> { new UniteImportee { Libelle = "hl" } }));
        }
    }
}
