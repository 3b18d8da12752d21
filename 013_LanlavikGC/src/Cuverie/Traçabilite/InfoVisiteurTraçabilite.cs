/*
 * Holds settable search state for a traceability traversal: a root content tree, a traversal
 * direction, and a flag for the current branch.
 */
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Traçabilite
{   
    /// <summary>
    /// Informations de recherche de contenu
    /// </summary>
    public class InfoVisiteurTraçabilite
    {
        public ArbreContenu ContenuRacine { get; set; }

        public bool ArreterParcoursEnProfondeurBrancheCourante { get; set; }

        public SensParcours SensParcours { get; set; }
    }
}
