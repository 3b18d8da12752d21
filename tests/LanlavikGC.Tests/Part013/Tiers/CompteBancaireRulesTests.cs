using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013.Tiers
{
    // The record's bank section refuses an account whose entered RIB key differs from the computed one
    // (CompteBancaireUIView's validation), and rebuilds the IBAN key from the account (BanquesUIRules).
    public class CompteBancaireRulesTests
    {
        [Fact]
        public void CleRibCalculeeDesPartiesDuCompteLettresComprises()
        {
            Assert.Equal("06", CompteBancaireRules.CalculerCleRIB("20041", "01005", "0500013M026"));
            // another account number gives another key, so the entered key "06" is refused for it
            Assert.NotEqual("06", CompteBancaireRules.CalculerCleRIB("20041", "01005", "0500013M027"));
            // a missing part gives no key
            Assert.Equal(string.Empty, CompteBancaireRules.CalculerCleRIB("20041", " ", "0500013M026"));
        }

        [Fact]
        public void CleIbanRecalculeeDuPaysEtDuReste()
        {
            Assert.Equal("14", CompteBancaireRules.CalculerCleIBAN("FR0020041010050500013M02606"));
            Assert.Equal(string.Empty, CompteBancaireRules.CalculerCleIBAN("FR1"));
        }
    }
}
