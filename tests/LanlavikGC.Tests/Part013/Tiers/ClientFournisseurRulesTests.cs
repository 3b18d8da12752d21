using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013.Tiers
{
    // The customer/supplier record's entity (ClientFournisseurUI) through the rules its UI rules hand it to: a new record
    // takes its family's defaults, and its save is refused when its kind contradicts its roles.
    public class ClientFournisseurRulesTests
    {
        [Fact]
        public void NouveauClientPrendLesValeursDeSaFamille()
        {
            var client = new ClientFournisseurUI();
            var famille = new FamilleTiers
            {
                IdentificationParDefaut = TiersCst.IdentificationParDefautEnum.Entreprise,
                CompteClient = "411000",
                CompteFournisseur = "401000",
            };

            ClientFournisseurRules.InitialiserAvecFamille(client, famille, TypeTiersEnum.Cli, id => null);

            Assert.Equal(TypeDenomination.Entreprise, client.TypeDenomination);
            Assert.Equal("411000", client.InformationsComptables.CompteCentralisateur);
            // no representative on the family: no commission
            Assert.Equal((decimal?)0m, client.InformationsFacturation.Taux);
            Assert.NotNull(client.ListeFormesDocuments);

            // a supplier of the same family takes the supplier's account; a family without identification gives a person
            var fournisseur = new ClientFournisseurUI();
            famille.IdentificationParDefaut = TiersCst.IdentificationParDefautEnum.Aucun;
            ClientFournisseurRules.InitialiserAvecFamille(fournisseur, famille, TypeTiersEnum.Four, id => null);
            Assert.Equal("401000", fournisseur.InformationsComptables.CompteCentralisateur);
            Assert.Equal(TypeDenomination.PersonnePhysique, fournisseur.TypeDenomination);
        }

        [Fact]
        public void SauvegardeRefuseeQuandLaDenominationContreditLesRoles()
        {
            var client = new ClientFournisseurUI
            {
                Code = "C1",
                TypeDenomination = TypeDenomination.Entreprise,
                GestionRolesTiers = new RolesTiers { EstCollaborateur = true },
            };
            Assert.True(ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(client).IsNotSuccess);

            client.TypeDenomination = TypeDenomination.PersonnePhysique;
            Assert.True(ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(client).IsSuccess);

            // a person may not be a carrier
            client.GestionRolesTiers = new RolesTiers { EstTransporteur = true };
            Assert.True(ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(client).IsNotSuccess);
        }

        [Fact]
        public void CompteCentralisateurCourtSignaleLesRadicauxDifferents()
        {
            var informations = new InformationsComptables { CompteComptable = "411DUP", CompteCentralisateur = "40" };
            var br = new Lanlavik.Data.BusinessResult();
            ClientFournisseurRules.ControlerInformationComptables(informations, new ParamGenTiers(), br);
            Assert.True(br.HasViolations(Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.SaisieClientFournisseur.RadicauxComptes));
        }
    }
}
