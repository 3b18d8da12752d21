using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part002.Tiers
{
    /// <summary>The company identity check that a fiscal representative's (and a carrier's, a customer's...) save rests on.</summary>
    public class EntrepriseRulesTests
    {
        private static RepresentantFiscal Representant(TypeDenomination type, string denomination, string nom, string siren)
        {
            return new RepresentantFiscal
            {
                Entreprise = new Entreprise { Siren = siren, Description = new EntrepriseDescription { TypeEntreprise = type, Denomination = denomination, Nom = nom } }
            };
        }

        [Fact]
        public void Valider_SocieteAvecDenominationEtSirenValide_Accepte()
        {
            Assert.True(EntrepriseRules.Valider(Representant(TypeDenomination.TypeEntrepriseMorale, "Cave du Lac", null, "123456782"), false).IsSuccess);
        }

        [Fact]
        public void Valider_IdentiteIncomplete_Refuse()
        {
            Assert.False(EntrepriseRules.Valider(Representant(TypeDenomination.TypeEntrepriseMorale, " ", "Martin", null), false).IsSuccess);
            Assert.False(EntrepriseRules.Valider(Representant(TypeDenomination.EntrepriseIndividuelle, "Cave du Lac", null, null), false).IsSuccess);
        }

        [Fact]
        public void Valider_Siren_CleFausseOuManquantQuandObligatoire_Refuse()
        {
            Assert.False(EntrepriseRules.Valider(Representant(TypeDenomination.TypeEntrepriseMorale, "Cave du Lac", null, "123456789"), false).IsSuccess);
            Assert.False(EntrepriseRules.Valider(Representant(TypeDenomination.TypeEntrepriseMorale, "Cave du Lac", null, null), true).IsSuccess);
        }
    }
}
