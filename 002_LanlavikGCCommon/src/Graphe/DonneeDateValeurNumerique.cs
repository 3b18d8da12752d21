// Missing from the first commit, written from its view and callers (part 015's customer information sheet): one point of
// a chart over periods, its period, its value and the text shown on it.
using System;

namespace Lanlavik.GC.Common.Graphe
{
    public partial class DonneeDateValeurNumerique
    {
        public string CodePeriode { get; set; }
        public Nullable<int> Index { get; set; }
        public Nullable<int> Periode { get; set; }
        public string Texte { get; set; }
        public Nullable<double> ValeurNumerique { get; set; }
    }
}
