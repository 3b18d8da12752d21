using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    // The account list of a third-party family offers the central accounts only, takes typed-in values, and keeps the
    // account range the family screen asks for.
    public class FamilleTiersUIRulesTests
    {
        [Fact]
        public void TheFamilyAccountListOffersCentralAccountsInTheRangeAskedFor()
        {
            var param = new CompteParams { IntervalleCompte = IntervalleCompteEnum.Inconnu, EtalonVisible = true, TousLesComptesVisibles = true };

            FamilleTiersUIRules.InitialiserListeCompte(param, IntervalleCompteEnum.Classe411a418);

            Assert.Equal(TypeCompte.Centralisateur, param.TypeCompte);
            Assert.True(param.AutoriserNouvellesValeurs);
            Assert.False(param.EtalonVisible);
            Assert.False(param.TousLesComptesVisibles);
            Assert.Equal(IntervalleCompteEnum.Classe411a418, param.IntervalleCompte);
        }
    }
}
