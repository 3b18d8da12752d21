// Member of the traceability tree's node summed by part 013 VisiteurRepartitionQuantiteContenuRacine: the quantity its
// container-capacity fathers poured into it (it drives the filling fraction of a capacity content).
namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class ArbreContenu
    {
        public decimal QtParentCC { get; set; }
    }
}
