using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // The GAMMA messages of a movement title write its excise and VAT numbers in the customs' form: trimmed and upper-case,
    // the VAT number without spaces and cut to 14 characters; an empty number is written empty.
    public class TitreMouvementGammaUIServiceTests
    {
        [Fact]
        public void TheMessageWritesExciseAndVatNumbersInTheCustomsForm()
        {
            Assert.Equal("FR012345E1234", TitreMouvementGammaUIService.FormaterNumeroAccise("  fr012345e1234 "));
            Assert.Equal("FR123456789012", TitreMouvementGammaUIService.FormaterNrTVA(" fr 12 345 678 901 23"));
            Assert.Equal(string.Empty, TitreMouvementGammaUIService.FormaterNrTVA(null));
        }
    }
}
