// Missing from the first commit, written from its view and callers (part 015's customer information sheet): a series of
// chart points, with its colour and its legend.
using System.Collections.Generic;

namespace Lanlavik.GC.Common.Graphe
{
    public partial class SerieDonneesDateValeurNumerique
    {
        public string Couleur { get; set; }
        public string TexteLegende { get; set; }
        public List<DonneeDateValeurNumerique> Donnees { get; set; } = new List<DonneeDateValeurNumerique>();
    }
}
