using System;
using System.Linq;
using Lanlavik.GC.GestionCom.GRC.Lookup;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The agenda's time lookup (tasks and appointments): half-hour steps, and a typed time taken only as hh:mm.
    public class HeureMinuteLookupModuleTests
    {
        [Fact]
        public void Job_TheTimeLookupOffersHalfHoursAndTakesATypedTimeInOrder()
        {
            var module = new HeureMinuteLookupModule();
            module.LoadItems();
            Assert.Equal(48, module.Items.Count);
            Assert.Equal(TimeSpan.Zero, module.Items.First().Entity.Value);
            Assert.Equal(new TimeSpan(23, 30, 0), module.Items.Last().Entity.Value);
            Assert.Equal("09:30", module.Items[19].Entity.Value.ToString(@"hh\:mm"));

            var choisi = module.SelectText("09:15");
            Assert.NotNull(choisi);
            Assert.Equal(new TimeSpan(9, 15, 0), choisi.Entity.Value);
            Assert.Equal(new TimeSpan(9, 15, 0), module.KeyOfEntity);

            module.LoadItems();
            Assert.Equal(49, module.Items.Count);
            Assert.Equal(new TimeSpan(9, 15, 0), module.Items[19].Entity.Value);
        }

        [Theory]
        [InlineData("9:15")]
        [InlineData("25:00")]
        public void A_time_not_written_hh_mm_is_refused(string texte)
        {
            var module = new HeureMinuteLookupModule();
            module.LoadItems();
            Assert.Null(module.SelectText(texte));
            module.LoadItems();
            Assert.Equal(48, module.Items.Count);
        }
    }
}
