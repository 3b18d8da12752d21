using System;
using System.IO;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Xunit;

namespace LanlavikGC.Tests.Part017
{
    public class TemporaryFileHelperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tmp017-" + Guid.NewGuid().ToString("N"));
        private readonly TemporaryFileHelper _helper;

        public TemporaryFileHelperTests()
        {
            Directory.CreateDirectory(_folder);
            _helper = new TemporaryFileHelper(_folder);
        }

        private string PatchTmp
        {
            get { return Path.Combine(_folder, "patch.tmp"); }
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void WithoutFileNothingIsRecorded()
        {
            Assert.Empty(_helper.GetAllAppliedRevisions());
            Assert.Empty(_helper.GetServicesToReboot());
            Assert.Empty(_helper.GetSessionsWhichNeedsRestart());
        }

        [Fact]
        public void EachEntryGrowsItsOwnLineAndOtherLinesKeepTheirOrder()
        {
            _helper.AddSessionToRestart(2);
            _helper.AddRevisions(3);
            _helper.AddServicesToReboot("SvcA");
            _helper.AddRevisions(4);
            _helper.AddSessionToRestart(5);
            _helper.AddServicesToReboot("SvcB");

            Assert.Equal(new[] { "Sessions=2;5", "Revisions=3;4", "Services=SvcA;SvcB" }, File.ReadAllLines(PatchTmp));
            Assert.Equal(new[] { 3, 4 }, _helper.GetAllAppliedRevisions());
            Assert.Equal(new uint[] { 2, 5 }, _helper.GetSessionsWhichNeedsRestart());
            // No service of that name is installed on this machine, so none is to be restarted.
            Assert.Empty(_helper.GetServicesToReboot());

            _helper.DeleteTemporaryFile();
            Assert.False(File.Exists(PatchTmp));
        }

        [Fact]
        public void LinesMatchByPrefixIgnoringCaseAndOnlyTheFirstCounts()
        {
            File.WriteAllLines(PatchTmp, new[] { "revisions=7;x;-1;8", "Revisions=9", "SESSIONS=3" });

            Assert.Equal(new[] { 7, 8 }, _helper.GetAllAppliedRevisions());
            Assert.Equal(new uint[] { 3 }, _helper.GetSessionsWhichNeedsRestart());

            _helper.AddRevisions(10);
            Assert.Equal(new[] { "revisions=7;x;-1;8;10", "Revisions=9", "SESSIONS=3" }, File.ReadAllLines(PatchTmp));
        }

        [Fact]
        public void AStrayEntryBreaksTheSessionList()
        {
            File.WriteAllLines(PatchTmp, new[] { "Sessions=1;" });

            Assert.Throws<FormatException>(() => _helper.GetSessionsWhichNeedsRestart());
        }
    }
}
