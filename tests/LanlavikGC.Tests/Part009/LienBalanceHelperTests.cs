using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    public class LienBalanceHelperTests
    {
        [Fact]
        public void TheScaleLinkNeedsBothTheSettingAndTheModule()
        {
            Assert.False(LienBalanceHelper.EstLienBalanceParametreActif());
            try
            {
                ParametersGC.Default.LienBalance.UtiliserBalance = true;
                Assert.True(LienBalanceHelper.EstLienBalanceParametreActif());
                // Without the scale module the link stays off.
                Assert.False(LienBalanceHelper.EstLienBalanceConnecteeActif());
            }
            finally
            {
                ParametersGC.Default.LienBalance.UtiliserBalance = false;
            }
        }
    }
}
