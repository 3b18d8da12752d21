// Missing from the first commit, written from its callers (part 013 EntretienRules, part 006 EntretienService/EntretienDAL):
// what a maintenance is done on. No file shows codes for it; it is not stored.
namespace Lanlavik.GC.Cuverie.Entretiens
{
    public enum CibleEntretienEnum
    {
        Contenu,
        Materiel,
        Batiment,
        Matieres
    }
}
