// Missing from the first commit, written from its callers (TraçabiliteRules.ConstruireArbre and the
// traversals): the traceability tree, held by its root content.
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class Arbre
    {
        public ArbreContenu ContenuRacine { get; set; }
        public int ProfondeurMax { get; set; }
    }
}
