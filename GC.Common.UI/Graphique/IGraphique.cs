// GC's own chart layer (GC.Common.UI), missing from the first commit, written from its callers (part 015's commercial-action
// statistics: GraphesComparatifActionCommercialeModule, ActionCommercialeStatistiquesSyntheseUIView).
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Graphique
{
    /// <summary>What a chart reads its points from: one series for each choice of curve.</summary>
    public interface IGraphique<T>
    {
        List<DescriptionPointXY> FournirSerieDonnees(T valeurEnumere);
    }
}
