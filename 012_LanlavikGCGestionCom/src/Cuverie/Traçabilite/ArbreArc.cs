// Missing from the first commit, written from its callers (TraçabiliteRules.ConstruireArbre, the visitors):
// a link of the traceability tree between two of its nodes.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class ArbreArc
    {
        public Arc Arc { get; set; }
        public ArbreContenu ContenuPere { get; set; }
        public ArbreContenu ContenuFils { get; set; }
        public bool EstDejaVisite { get; set; }
    }
}
