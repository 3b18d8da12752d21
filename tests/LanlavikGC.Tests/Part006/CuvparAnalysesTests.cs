using Lanlavik.GC.Cuverie.Analyses;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    public class CuvparAnalysesTests
    {
        /// <summary>A tasting note is accepted within the bounds, both included, and refused outside them.</summary>
        [Fact]
        public void Job_TastingNoteMustStandWithinTheBounds()
        {
            Assert.True(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMax));
            Assert.True(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMin));
            Assert.False(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMax + 0.5));
            Assert.False(DegustationRules.NoteDansIntervalleAutorise(Lanlavik.GC.Cuverie.CuverieCst.Degustation.NoteMin - 0.5));
        }
    }
}
