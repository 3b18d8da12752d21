using Lanlavik.Data;
using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part002
{
    // GC's protection service (part 002): the connectors' consumed document volume, which the connector list resets once a year.
    public class ProtectionServiceTests
    {
        /// <summary>No licence is installed: the connectors' volume is not recorded.</summary>
        [Fact]
        public void ErrorPath_TheConnectorsVolumeIsRefusedWithoutALicence()
        {
            BusinessResult resultat = new ProtectionService().SauverVolumetriesConnecteur(0);

            Assert.False(resultat.IsSuccess);
        }
    }
}
