// Cuverie error codes and resource keys named by part 006's ImportInventairesService and missing from BusinessErrorKindsCuverie /
// BusinessErrorResCuverie. No file shows their numbers: the inventories import takes a range of its own (chosen: 33); the keys
// follow the ImportCuverie ones ("Cuverie.Erreur.ImportCuverie.<Name>").
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie
{
    public static class ImportInventaires
    {
        private static readonly int PlageBase = Plages.Base(33);
        public static readonly int MouvementDejaExistant = BusinessErrorKinds.GetNewId(PlageBase, 1);
        public static readonly int CapaciteInsuffisante = BusinessErrorKinds.GetNewId(PlageBase, 2);
        public static readonly int NbBarriquesTropImportant = BusinessErrorKinds.GetNewId(PlageBase, 3);
    }
}

namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static partial class ImportCuverie
    {
        public static readonly string MouvementDejaExistant = "Cuverie.Erreur.ImportCuverie.MouvementDejaExistant";
        public static readonly string CapaciteInsuffisante = "Cuverie.Erreur.ImportCuverie.CapaciteInsuffisante";
        public static readonly string NbBarriquesTropImportant = "Cuverie.Erreur.ImportCuverie.NbBarriquesTropImportant";
    }
}
