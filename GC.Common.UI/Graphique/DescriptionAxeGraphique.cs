// GC's own chart layer (GC.Common.UI), missing from the first commit, written from its callers (part 015's commercial-action
// statistics: GraphesComparatifActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUIView).
namespace Lanlavik.GC.Common.Graphique
{
    /// <summary>A Y axis: its bounds, its interval between graduations and the format of its labels (null: the chart decides).</summary>
    public class DescriptionAxeGraphique
    {
        public double? ValeurMin { get; set; }

        public double? ValeurMax { get; set; }

        public double? Intervalle { get; set; }

        public string FormatLabels { get; set; }
    }
}
