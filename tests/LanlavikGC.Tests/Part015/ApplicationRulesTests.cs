using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The rule the account lookup reads before it searches an account.
    public class ApplicationRulesTests
    {
        [Fact]
        public void Only_the_cellar_alone_or_the_stand_alone_register_run_without_accounting()
        {
            Assert.True(ApplicationRules.EstApplicationAutonomeSansCompta(true, false, false));
            Assert.False(ApplicationRules.EstApplicationAutonomeSansCompta(true, true, false));
            Assert.True(ApplicationRules.EstApplicationAutonomeSansCompta(false, false, true));
            Assert.False(ApplicationRules.EstApplicationAutonomeSansCompta(false, false, false));
        }
    }
}
