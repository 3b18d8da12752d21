// Cuverie error codes named by part 006's InterventionService and AnalyseService and missing from BusinessErrorKindsCuverie. No
// file shows their numbers: they follow the existing ones of their area; the gaps area (Ecarts) takes a range of its own (chosen: 32).
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie
{
    public static partial class Analyses
    {
        public static readonly int DtAnalysePosterieurDtVidageContenu = BusinessErrorKinds.GetNewId(Plages.Base(0), 3);
        public static readonly int DtAnalyseAnterieurDtRemplissageContenu = BusinessErrorKinds.GetNewId(Plages.Base(0), 4);
    }

    public static partial class GroupeMesures
    {
        public static readonly int GroupeDoitEtreUniqueParDateEtHeure = BusinessErrorKinds.GetNewId(Plages.Base(9), 3);
        public static readonly int GroupeDoitEtreUniqueParDateEtHeureNulle = BusinessErrorKinds.GetNewId(Plages.Base(9), 4);
    }

    public static partial class Interventions
    {
        public static readonly int SuppressionInterventionsEnCascade = BusinessErrorKinds.GetNewId(Plages.Base(10), 21);
        public static readonly int ErreurDateOperation = BusinessErrorKinds.GetNewId(Plages.Base(10), 22);
        public static readonly int ErreurModificationDate = BusinessErrorKinds.GetNewId(Plages.Base(10), 23);
    }

    public static partial class MvtDetails
    {
        public static readonly int ContenuAUneDescendance = BusinessErrorKinds.GetNewId(Plages.Base(20), 2);
    }

    public static class Ecarts
    {
        private static readonly int PlageBase = Plages.Base(32);
        public static readonly int ErreursContenu = BusinessErrorKinds.GetNewId(PlageBase, 1);
    }
}
