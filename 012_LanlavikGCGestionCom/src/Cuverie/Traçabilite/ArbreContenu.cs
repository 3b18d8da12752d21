// Missing from the first commit, written from its callers (TraçabiliteRules.ConstruireArbre, the visitors):
// a content as a node of the traceability tree, with its links to fathers and sons and the visit marks.
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class ArbreContenu
    {
        private readonly List<ArbreArc> _arcsContenusPeres = new List<ArbreArc>();
        private readonly List<ArbreArc> _arcsContenusFils = new List<ArbreArc>();

        public Contenu Contenu { get; set; }
        public bool EstDejaVisitePrefixe { get; set; }
        public bool EstDejaVisitePostfixe { get; set; }
        public int Profondeur { get; set; }
        public decimal QuantiteIssueDuContenuRacine { get; set; }
        public List<ArbreArc> ArcsContenusPeres { get { return _arcsContenusPeres; } }
        public List<ArbreArc> ArcsContenusFils { get { return _arcsContenusFils; } }
    }
}
