// Missing from the first commit, written from its callers (part 006 GroupeContenantsDAL...): the codes of an
// entry and an exit movement (TypeMvtESId). No file shows them: the names stand for them.
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class TypeMouvementES
    {
        public const string ENTREE = "ENTREE";
        public const string SORTIE = "SORTIE";
    }
}
