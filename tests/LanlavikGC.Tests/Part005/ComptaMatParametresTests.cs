using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.SaisieDroitsTaxesDouane;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.Reporting.Windows.OpenXml;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005
{
    /// <summary>The excise parameter screens' services (duties and taxes, regional settings, CIEL labels), hosted by the GC server.</summary>
    [Collection("GCServer")]
    public class ComptaMatParametresServicesTests
    {
        public ComptaMatParametresServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void FinitALaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_DutyListOfTheNavigationReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult br;
            FinitALaBase(() => ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouaneListe(out br));
        }

        [Fact]
        public void Job_RegionalSettingsLookupListReachesTheHostedServiceAndEndsAtTheDatabase()
        {
            BusinessResult br;
            FinitALaBase(() => ServiceProviderHelper<IParamRegionService>.Instance.ChargerListeParamRegionInfosGene(true, out br));
        }

        // The Bordeaux CIEL-label screen sends, on save, the first non-blank new label of each wine it changed.
        [Fact]
        public void Job_SavingTheBordeauxCielLabelsSendsOneNewLabelPerWineToTheHostedService()
        {
            Guid vin = Guid.NewGuid();
            var module = new SaisieDRMLibCielBordeauxModule();
            module.SetEntities(new[]
            {
                new DRMLibCielBordeauxUI { VinAlcId = vin, NouveauLibelleCiel = "Bordeaux rouge" },
                new DRMLibCielBordeauxUI { VinAlcId = vin, NouveauLibelleCiel = "Bordeaux supérieur" },
                new DRMLibCielBordeauxUI { VinAlcId = Guid.NewGuid(), NouveauLibelleCiel = "   " },
            });
            foreach (var vue in module.CurrentItems)
            {
                vue.BeginEdit();
                vue.EndEdit();
            }
            FinitALaBase(() => module.Manager.Save());
            Assert.Equal("Bordeaux rouge", Assert.Single(module.ListeARenvoyer).NouveauLibelleCiel);
        }

        [Fact]
        public void Rule_WithNothingChangedTheSaveSendsNothing()
        {
            var module = new SaisieDRMLibCielBordeauxModule();
            module.SetEntities(new[] { new DRMLibCielBordeauxUI { VinAlcId = Guid.NewGuid(), NouveauLibelleCiel = "Bordeaux rouge" } });
            Assert.True(module.Manager.Save());
            Assert.Empty(module.ListeARenvoyer);
        }
    }

    /// <summary>The duty screen's end-date box and the Spanish registers' Excel export, run without a display.</summary>
    public class ComptaMatEcransTests
    {
        [Fact]
        public void Rule_TickingTheEndDateBoxFillsTodayAndUntickingClearsADateEnteredInTheScreen()
        {
            var view = new DroitsTaxesDouaneView { Entity = new DroitsTaxesDouane() };
            Assert.False(view.CocheDateFinApplication);
            view.CocheDateFinApplication = true;
            Assert.Equal(DateTime.Today, view.Entity.Dt);
            view.CocheDateFinApplication = false;
            Assert.Null(view.Entity.Dt);
        }

        // The regional settings screen greys the publisher's own settings and leaves the user's own ones editable.
        [Fact]
        public void Rule_PublisherRegionalSettingsAreReadOnlyAndUserDefinedOnesEditable()
        {
            var editeur = new Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionView { Entity = new ParamRegion { EstParamRegionLanlavik = true } };
            var utilisateur = new Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux.ParamRegionView { Entity = new ParamRegion { EstParamRegionLanlavik = false } };
            Assert.Equal(Lanlavik.Rights.RightType.ReadOnly, editeur.ComposantGriseRightType);
            Assert.Equal(Lanlavik.Rights.RightType.Enabled, utilisateur.ComposantGriseRightType);
        }

        // Validating one wine's tax-entity line reports its missing tax entity once, however many such views were opened.
        [Fact]
        public void Rule_AMissingTaxEntityIsReportedOnceWhateverTheNumberOfViews()
        {
            var vue = new VinAlcEntrFiscView { Entity = new VinAlcEntrFisc() };
            new VinAlcEntrFiscView { Entity = new VinAlcEntrFisc() };
            var result = VinAlcEntrFiscView.VinAlcEntrFiscViewInstance.Validate(vue);
            Assert.Single(result.Violations);
        }

        private class ExportMatierePremiere : RegDouMatierePremiereExportManager
        {
            public object Valeur(string cle, RegLigneDouMatPremXML ligne)
            {
                var e = new NeedElementMappingEventArgs<RegLigneDouMatPremXML>(cle, ligne);
                ItBindings[cle](e);
                return e.Value;
            }
        }

        // Each raw-material row shows its quantity in the one column of its direction and product.
        [Fact]
        public void Rule_AGrapeEntryFillsOnlyTheGrapeEntryColumn()
        {
            var export = new ExportMatierePremiere();
            var ligne = new RegLigneDouMatPremXML { Sens = ParametreCst.MvtComptaMatSens.Entree, ProduitDerive = ParametreCst.ProduitDerive.Raisin, EntreeRaisin = 1200, SortieRaisin = 5 };
            Assert.Equal(1200d, export.Valeur("It.MP.Entree.Raisin", ligne));
            Assert.Null(export.Valeur("It.MP.Sortie.Raisin", ligne));
            Assert.Null(export.Valeur("It.MP.Entree.Mout", ligne));
        }

        [Fact]
        public void Error_PrintWithoutTheTemplatesAssemblyInstalledFails()
        {
            var reg = new RegDouMatierePremiereXML();
            Assert.Throws<FileNotFoundException>(() => new RegDouMatierePremiereExportManager().Print(new MemoryStream(), reg));
        }
    }
}
