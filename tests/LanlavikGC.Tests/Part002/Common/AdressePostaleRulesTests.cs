using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part002.Common
{
    // The carrier's geographic zone of a delivery postcode (the shipment's carriage-cost spreading and optimisation): a zone
    // serves the postcodes that start with its code, spaces and case aside; no code matches nothing.
    public class AdressePostaleRulesTests
    {
        [Theory]
        [InlineData("33000", "33", true)]
        [InlineData("33 100", "331", true)]
        [InlineData("2a004", "2A", true)]
        [InlineData("75001", "33", false)]
        [InlineData("33000", "", false)]
        [InlineData(null, "33", false)]
        public void A_zone_serves_the_postcodes_that_start_with_its_code(string codePostal, string zone, bool attendu)
        {
            Assert.Equal(attendu, AdressePostaleRules.EstCodePostalTransporteurValide(codePostal, zone));
        }
    }
}
