using System.Linq;
using Lanlavik.GC.Cuverie.Legendes;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieLegendesRulesTests
    {
        /// <summary>A range legend with the "above max" entry: the last band closes on the max, the extra entry takes the end colour.</summary>
        [Fact]
        public void Job_RangeLegendBandsAndColours()
        {
            var valeurs = LegendeRules.CalculerValeursLegendePlage(100, 4, "#FF000000", "#FFFFFFFF", true);

            Assert.Equal(new[] { "0 - 33.33", "33.33 - 66.66", "66.66 - 100", " + 100" }, valeurs.Select(v => v.Libelle).ToArray());
            Assert.Equal("#FF000000", valeurs[0].Couleur);
            Assert.Equal("#FFFFFFFF", valeurs[3].Couleur);
            Assert.Equal(double.MaxValue, valeurs[3].ValeurPlageMax);
        }
    }
}
