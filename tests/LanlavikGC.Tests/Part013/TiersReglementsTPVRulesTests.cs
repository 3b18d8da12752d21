using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Data;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class TiersReglementsTPVRulesTests
    {
        [Fact]
        public void CashWithdrawalMayNotEmptyTheTillBelowZero()
        {
            var sortie = new TPVMvtEspece { Montant = 50.01M, Libelle = "Banque", SocieteId = Guid.NewGuid(), SensId = ReglementCst.SensMvtEspece.Sortie };
            Assert.True(MvtEspeceRules.ControlerEntiteMvtEspece(sortie, 50M).HasViolations(BusinessErrorKindsGestionCom.MvtEspece.MontantCaissePositif));
            sortie.Montant = 50M;
            Assert.True(MvtEspeceRules.ControlerEntiteMvtEspece(sortie, 50M).IsSuccess);
            var entree = new TPVMvtEspece { Montant = 0M, SensId = ReglementCst.SensMvtEspece.Entree };
            var br = MvtEspeceRules.ControlerEntiteMvtEspece(entree, 0M);
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.MvtEspece.MontantPositif));
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.MvtEspece.SocieteObligatoire));
        }

        [Fact]
        public void PaymentModeGivesTheCompanyBankAccount()
        {
            var mode = new ModeReglement { Code = "CHQ" };
            mode.CptBqSocie.Add(new CptBqSocie { Socie = "S1", CptBq = "" });
            mode.CptBqSocie.Add(new CptBqSocie { Socie = "S1", CptBq = "512000" });
            var br = new BusinessResult();
            Assert.Equal("512000", ModeReglementRules.ControlerCptBq(mode, "S1", br));
            Assert.True(br.IsSuccess);

            Assert.Equal(string.Empty, ModeReglementRules.ControlerCptBq(mode, "S2", br));
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.ModeReglement.ModeReglementCompteAssocie));

            var aucun = new ModeReglement { Code = ReglementCst.ModeReglementCode.Aucun };
            var brAucun = new BusinessResult();
            Assert.Equal(string.Empty, ModeReglementRules.ControlerCptBq(aucun, "S2", brAucun));
            Assert.True(brAucun.IsSuccess);
        }

        [Fact]
        public void MonthlyTillClosingCarriesTheTotalsOfThePreviousOne()
        {
            Guid societe = Guid.NewGuid();
            var derniere = new TPVClotureMensuelle { MoisAnnee = new DateTime(2024, 12, 31) };
            derniere.TPVClotureMensuelleSociete.Add(new TPVClotureMensuelleSociete { SocieteId = societe, GrandTotal = 10, GrandTotalPerpetuel = 100, GrandTotalPeriodique = 40 });
            var totaux = new List<GrandTotauxClotureMensuelleTPV> { new GrandTotauxClotureMensuelleTPV { SocieteId = societe, Date = new DateTime(2025, 1, 15), GrandTotal = 5, GrandTotalPerpetuel = 7 } };

            var br = ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniere, totaux, null, Guid.NewGuid(), true);
            Assert.True(br.IsSuccess);
            Assert.Equal(new DateTime(2025, 1, 31), br.Value.MoisAnnee);
            Assert.Equal(CommonCst.EtatSynchro.AEnvoyer, br.Value.EtatSynchroId);
            var total = br.Value.TPVClotureMensuelleSociete[0];
            Assert.Equal(5d, total.GrandTotal);
            Assert.Equal(107d, total.GrandTotalPerpetuel);
            Assert.Equal(45d, total.GrandTotalPeriodique);

            totaux[0].Date = new DateTime(2025, 3, 15);
            Assert.True(ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniere, totaux, null, Guid.NewGuid(), false)
                .HasViolations(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.ClotureMensuelleImpossible));
        }

        [Fact]
        public void MonthlyTillClosingMayNotSkipAYearNorGoBack()
        {
            Guid societe = Guid.NewGuid();
            var derniere = new TPVClotureMensuelle { MoisAnnee = new DateTime(2024, 3, 31) };
            var totaux = new List<GrandTotauxClotureMensuelleTPV> { new GrandTotauxClotureMensuelleTPV { SocieteId = societe, Date = new DateTime(2025, 4, 15), GrandTotal = 5 } };
            Assert.True(ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniere, totaux, null, Guid.NewGuid(), false)
                .HasViolations(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.ClotureMensuelleImpossible));

            derniere.MoisAnnee = new DateTime(2024, 12, 31);
            totaux[0].Date = new DateTime(2024, 1, 15);
            Assert.True(ClotureMensuelleTPVRules.DonnerNouvelleCloture(derniere, totaux, null, Guid.NewGuid(), false)
                .HasViolations(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.ClotureMensuelleImpossible));
        }

        [Fact]
        public void ThirdPartyDenominationAndClientCode()
        {
            Assert.Equal(TypeDenomination.PersonnePhysique, TiersRules.MettreAjourTypeDenomination(new PersonnePhysique(), null));
            var entreprise = new Entreprise { Description = new EntrepriseDescription { TypeEntreprise = TypeDenomination.Association } };
            Assert.Equal(TypeDenomination.Association, TiersRules.MettreAjourTypeDenomination(null, entreprise));
            Assert.ThrowsAny<ArgumentException>(() => TiersRules.MettreAjourTypeDenomination(null, null));

            var client = new Client { Nom = "Dupont" };
            Assert.True(ClientRules.Validation(client, TypeCodificationTiersEnum.Libre).HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CodeObligatoire));
            Assert.False(ClientRules.Validation(client, TypeCodificationTiersEnum.Auto).HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CodeObligatoire));
        }
    }
}
