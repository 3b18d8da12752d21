using System;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The scales status window: it shows the driver's name and version (read as NomDLL/VersionDLL) and records the mode
    // the cashier picks (Ok, Cancel, fallback), each a mode of its own.
    public class AffichageEtatBalanceTests
    {
        [Fact]
        public void The_driver_identity_is_read_under_the_names_the_status_window_shows()
        {
            InfoAssemblyBalance infos = ManagerBalance.About();
            Assert.False(string.IsNullOrEmpty(infos.NomDLL));
            Assert.NotNull(Version.Parse(infos.VersionDLL));
        }

        [Fact]
        public void The_modes_the_status_window_records_are_told_apart()
        {
            var modes = new[] { ModeFonctionnementBalanceEnum.ModeStd, ModeFonctionnementBalanceEnum.ModeManuel, ModeFonctionnementBalanceEnum.AncienMode, ModeFonctionnementBalanceEnum.PasDeBalance, ModeFonctionnementBalanceEnum.Refuse, ModeFonctionnementBalanceEnum.Automatique };
            Assert.Equal(modes.Length, new System.Collections.Generic.HashSet<ModeFonctionnementBalanceEnum>(modes).Count);
        }
    }
}
