// Missing from the first commit, written from its view and callers (part 015's customer information sheet): a chart's
// value axis, its title, bounds and step, and the series drawn against it.
using System;

namespace Lanlavik.GC.Common.Graphe
{
    public partial class AxeOrdonneeDateValeurNumerique
    {
        public Nullable<double> Intervalle { get; set; }
        public string TitreAxe { get; set; }
        public Nullable<double> ValeurMax { get; set; }
        public Nullable<double> ValeurMin { get; set; }
        public Nullable<bool> Visible { get; set; }
        public SerieDonneesDateValeurNumerique SerieDonnees { get; set; }
    }
}
