using System;
using GC.Res.Unlocalized.Moulinette;
using Xunit;

namespace LanlavikGC.Tests
{
    public class VersionsMigrationBddTests
    {
        private sealed class ReleaseSansGamma : VersionsMigrationBdd
        {
            public ReleaseSansGamma()
            {
                CommunVersionAttendueString = "13.69.033";
            }
        }

        [Fact]
        public void EachSchemaGivesTheReleaseVersion()
        {
            VersionsMigrationBdd release = new VersionsMigrationBddV1370();
            Assert.Equal(new Version(13, 69, 33), release.DonnerVersionParSchema("Commun"));
            Assert.Equal(new Version(13, 69, 8), release.DonnerVersionParSchema("Cuverie"));
            Assert.Equal(new Version(13, 69, 105), release.DonnerVersionParSchema("GCComptaMat"));
            Assert.Equal(new Version(13, 69, 9), release.DonnerVersionParSchema("GCGamma"));
            Assert.Equal(new Version(13, 69, 88), release.DonnerVersionParSchema("GCGestCom"));
        }

        [Fact]
        public void UnknownOrDifferentlyCasedSchemaGivesZero()
        {
            VersionsMigrationBdd release = new VersionsMigrationBddV1380();
            Assert.Equal(new Version(0, 0), release.DonnerVersionParSchema("commun"));
            Assert.Equal(new Version(0, 0), release.DonnerVersionParSchema("Stock"));
            Assert.Equal(new Version(0, 0), release.DonnerVersionParSchema(null));
        }

        [Fact]
        public void UnsetVersionFailsAtFirstLookup()
        {
            var release = new ReleaseSansGamma();
            Assert.Equal(new Version(13, 69, 33), release.DonnerVersionParSchema("Commun"));
            Assert.Throws<ArgumentNullException>(() => release.DonnerVersionParSchema("GCGamma"));
        }
    }
}
