using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    public class LienBalanceHelperTests
    {
        [Fact]
        public void TheScaleLinkIsOffWithoutTheScaleModule()
        {
            // The module is checked first; the settings (shared with Part001's settings test) are not read.
            Assert.False(LienBalanceHelper.EstLienBalanceModuleActif());
            Assert.False(LienBalanceHelper.EstLienBalanceConnecteeActif());
        }
    }
}
