// GC's own chart layer (GC.Common.UI), missing from the first commit, written from its callers (part 015's commercial-action
// statistics: GraphesComparatifActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUIView).
namespace Lanlavik.GC.Common.Graphique
{
    /// <summary>A point of a series: its label on the X axis, its value and its tooltip.</summary>
    public class DescriptionPointXY
    {
        public string Id { get; set; }

        public decimal Valeur { get; set; }

        public string Infobulle { get; set; }
    }
}
