using System;
using System.IO;
using Lanlavik.GC.Common;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Windows.Configuration;
using Xunit;

namespace LanlavikGC.Tests.Part001
{
    public class SettingsSectionsTests
    {
        [Fact]
        public void ScaleLinkSettingsStartAtTheirDefaultsAndAreKeptInTheWorkstationFile()
        {
            var dossier = Path.Combine(Path.GetTempPath(), "gc001-" + Guid.NewGuid().ToString("N"));
            ComputerInformations.AllUsersComputerApplicationDirectoryPath = dossier;
            try
            {
                var section = new LienBalanceSection();
                Assert.False(section.UtiliserBalance.Value);
                Assert.Equal("COM2", section.PortCOM);
                Assert.Equal("PortCOM", section.PortCOMProperty.Name);

                section.PortCOM = "COM3";
                section.UtiliserBalance = true;
                section.Save();

                var relue = new LienBalanceSection();
                Assert.Equal("COM3", relue.PortCOM);
                Assert.True(relue.UtiliserBalance.Value);
                Assert.True(File.Exists(GCComputerConnectedApplicationProvider.ComputerConnectedApplicationFilePath));
            }
            finally
            {
                ComputerInformations.AllUsersComputerApplicationDirectoryPath = null;
                if (Directory.Exists(dossier))
                {
                    Directory.Delete(dossier, true);
                }
            }
        }

        [Fact]
        public void EntryCompanyComesFromTheCommandLine()
        {
            CommandLineHelper.Arguments = new[] { "/DEV", "/Societe=SOC01" };
            try
            {
                Assert.Equal("SOC01", new GCCommandLineParameters().Entree.Societe);
                CommandLineHelper.Arguments = new[] { "/DEV" };
                Assert.Null(new GCCommandLineParameters().Entree.Societe);
            }
            finally
            {
                CommandLineHelper.Arguments = null;
            }
        }

        [Fact]
        public void CommandLineFlagsMatchWholeArgumentsInAnyCase()
        {
            CommandLineHelper.Arguments = new string[0];
            try
            {
                var contexte = new InfosAppliUIContext();
                contexte.InitParametresLigneCommande(new[] { "/dev", "/MULTIPROCESS=1", "/Traduction" });
                Assert.True(contexte.VersionDEV);
                Assert.False(contexte.MultiProcess);
                Assert.True(contexte.ModeTraduction);
                Assert.False(contexte.EstModeRemonteeAuto);
            }
            finally
            {
                CommandLineHelper.Arguments = null;
            }
        }
    }
}
