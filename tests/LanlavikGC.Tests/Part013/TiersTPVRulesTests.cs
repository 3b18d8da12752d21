using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class TiersTPVRulesTests
    {
        [Fact]
        public void TillStopGivesItsFocusArea()
        {
            Assert.Equal(TPVCst.ZoneFocusEnum.FondCaisse, TPVRules.DonnerZoneFocusSuivantArretObligatoire(TPVCst.TypeArretObligatoireEnum.FondCaisse));
            Assert.Equal(TPVCst.ZoneFocusEnum.Quantite, TPVRules.DonnerZoneFocusSuivantArretObligatoire(TPVCst.TypeArretObligatoireEnum.Destockage));
        }

        [Fact]
        public void PersonBecomesCompanyUnderItsUsageName()
        {
            var personne = new PersonnePhysique { Id = Guid.NewGuid(), Prenom = "Jean", Coordonnees = new Coordonnees(), Description = new PersonnePhysiqueDescription { NomUsage = "DUPONT", Adresse = new Adresse() } };
            var entreprise = EntreprisePersonnePhysiqueTransformation.PersonnePhysiqueVersEntreprise(personne, TypeDenomination.Societe);
            Assert.Equal("DUPONT", entreprise.Description.Denomination);
            Assert.Same(personne.Coordonnees, entreprise.Coordonnees);
            Assert.Null(personne.Prenom);
        }

        [Fact]
        public void TitleNeedsACodeUnusedByAnother()
        {
            Assert.True(TitreRules.ValiderUnTitre(new Titre { Libelle = "Monsieur" }).HasViolations(BusinessErrorKindsGestionCom.TitresTiers.CodeObligatoire));
            var existants = new List<Titre> { new Titre { Id = Guid.NewGuid(), Code = "M" } };
            Assert.True(TitreRules.Valider(new Titre { Id = Guid.NewGuid(), Code = " m " }, existants).HasViolations(BusinessErrorKindsGestionCom.TitresTiers.CodeDejaUtilise));
        }

        [Fact]
        public void CarrierExciseNumberMustBeWellFormed()
        {
            var transporteur = new Transporteur { NrAccise = "FR12" };
            Assert.True(TransporteurRules.VerifierNumeroAcciseTransporteur(transporteur).HasViolations(BusinessErrorKindsGestionCom.Tiers.TiersNumeroAcciseIncorrect));
        }

        [Fact]
        public void PersonCodeTakesTheCleanedNameThenFirstName()
        {
            var personne = new PersonnePhysique { Prenom = "Jérôme", Description = new PersonnePhysiqueDescription { NomUsage = "de Lâtour" } };
            Assert.Equal("LATJE", PersonnePhysiqueRules.GenererCodePersonnePhysique(personne, 2, 3, 6, new List<string> { "DE" }));
            personne.Prenom = " ";
            Assert.Equal("LATOUR", PersonnePhysiqueRules.GenererCodePersonnePhysique(personne, 2, 3, 6, new List<string> { "DE" }));
        }

        [Fact]
        public void IbanKeyIsComputedFromCountryAndAccount()
        {
            Assert.Equal("76", Lanlavik.GC.GestionCom.Tiers.CompteBancaireRules.CalculerCleIBAN("FR7630006000011234567890189"));
            Assert.Equal(string.Empty, Lanlavik.GC.GestionCom.Tiers.CompteBancaireRules.CalculerCleIBAN("FR7"));
        }

        [Fact]
        public void ThirdPartySettingsStartWithAutomaticCodes()
        {
            var param = new ParamGenTiers();
            ParamGenTiersRules.Initialiser(param);
            Assert.Equal(TypeCodificationTiersEnum.Auto, param.TypeCodification);
            Assert.Equal(6, ParamGenTiersRules.DonnerNbMaxZoneLibre(TypeZoneLibreTiersEnum.Alpha));
            Assert.Equal(0, ParamGenTiersRules.DonnerNbMaxZoneLibre(TypeZoneLibreTiersEnum.Personnalisable));
        }

        [Fact]
        public void NewFreeZoneWithoutALabelIsRefusedAsRequired()
        {
            var existantes = new List<TiersZoneLibre> { new TiersZoneLibre { Id = Guid.NewGuid(), Libelle = "Region" } };
            var nouvelle = new TiersZoneLibre { Id = Guid.NewGuid() };
            Assert.True(ParamGenTiersRules.ValiderZonesLibres(nouvelle, existantes).HasViolations(BusinessErrorKindsGestionCom.ZonesLibresTiers.LibelleObligatoire));
        }

        [Fact]
        public void ClientFamilyWithoutARadicalIsRefusedForIt()
        {
            var famille = new FamilleTiers { Code = "F1", Libelle = "Famille", FamilleClient = true, CompteClient = "411000" };
            Assert.True(FamilleTiersRules.ValiderFamilleTiers(famille).HasViolations(BusinessErrorKindsGestionCom.FamilleTiers.RadicalCompteDoitComporterTroisCaracteres));
        }

        [Fact]
        public void VisibleDepotBecomesAUsableDocumentPartner()
        {
            var depot = new Lanlavik.GC.GestionCom.Stock.Depot { Id = Guid.NewGuid(), Code = "D1", Nom = "Cave", Visibilite = true, Adresse = new Adresse(), Coordonnees = new Coordonnees() };
            Assert.False(TiersTransformation.DepotVersTiersDoc(depot).Inutilisable);
        }

        [Fact]
        public void SupplierCardWithNeitherPersonNorCompanyKeepsItsCode()
        {
            var fournisseur = new FournisseurSaisie { Id = Guid.NewGuid(), Code = "F001" };
            var fiche = Lanlavik.GC.GestionCom.Tiers.FicheInformation.FicheInfoClientFournisseurTransformation.FournisseurSaisieVersFicheInfoFournisseur(fournisseur);
            Assert.Equal("F001", fiche.Code);
            Assert.Null(fiche.Nom);
        }
    }
}
