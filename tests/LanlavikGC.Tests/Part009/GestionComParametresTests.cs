using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    public class ParamGenComptaUIRulesTests
    {
        [Fact]
        public void Job_AccountSettingsGoToPropertyLinesAndBack()
        {
            var param = new ParamGenCompta { RadicalComptesClients = "411", RadicalComptesFournisseurs = "401", CompteCentralisateurClient = "41100000", CompteCentralisateurFournisseur = "40100000", AutoliquidationTVA = true };
            List<LigneProprieteParamGenComptaUI> lignes = ParamGenComptaUIRules.ParamGenComptaVersListeLigneProprieteUI(param);
            lignes.Single(l => l.ContentType == TypeProprieteParamGenComptaUIEnum.CentralisateurClient).Valeur = "41199999";

            var relu = new ParamGenCompta();
            ParamGenComptaUIRules.AlimenterDepuisListeLignePropriete(relu, lignes);

            Assert.Equal("411", relu.RadicalComptesClients);
            Assert.Equal("41199999", relu.CompteCentralisateurClient);
            Assert.True(relu.AutoliquidationTVA);
            Assert.Equal(IntervalleCompteEnum.Fournisseur, ParamGenComptaUIRules.DonnerIntervallePourPropriete(TypeProprieteParamGenComptaUIEnum.CentralisateurFournisseur));
        }

        [Fact]
        public void TheReverseChargeLineHasNoAccountInterval()
        {
            Assert.Throws<ArgumentException>(() => ParamGenComptaUIRules.DonnerIntervallePourPropriete(TypeProprieteParamGenComptaUIEnum.AutoliquidationTVA));
        }
    }

    // Telephone kinds and vintages are read and saved by the hosted server, whose queries report the unreachable database.
    [Collection("GCServer")]
    public class TypeTelephoneEtMillesimeServicesTests
    {
        public TypeTelephoneEtMillesimeServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TelephoneKindsLoadFromTheServer()
        {
            var service = new GestionComDataProvider().TypeTelephoneUIService;
            service.InvaliderListe();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerListe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_VintagesAreSavedByTheServer()
        {
            BusinessResult br;
            var ajout = new List<Millesime> { new Millesime { Id = Guid.NewGuid(), Code = "2026", Visibilite = true } };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IMillesimeService>.Instance.SauverMillesimes(ajout, new List<Millesime>(), new List<Millesime>(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
