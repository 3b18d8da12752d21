// Resource keys of Cuverie error messages named by part 006's InterventionService and AnalyseService and missing from
// BusinessErrorResCuverie ("Cuverie.Erreur.<Area>.<Name>").
namespace Lanlavik.GC.Cuverie.BusinessErrorResCuverie
{
    public static partial class Ecarts
    {
        public static readonly string EnregistrementImpossibleContenuAUneDescendance = "Cuverie.Erreur.Ecarts.EnregistrementImpossibleContenuAUneDescendance";
        public static readonly string SuppressionImpossibleContenuAUneDescendance = "Cuverie.Erreur.Ecarts.SuppressionImpossibleContenuAUneDescendance";
    }

    public static partial class GroupesMesures
    {
        public static readonly string GroupeDoitEtreUniqueParDateEtHeure = "Cuverie.Erreur.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeure";
        public static readonly string GroupeDoitEtreUniqueParDateEtHeureNulle = "Cuverie.Erreur.GroupesMesures.GroupeDoitEtreUniqueParDateEtHeureNulle";
    }

    public static partial class Interventions
    {
        public static readonly string ErreurDateOperationEntreDeuxDates = "Cuverie.Erreur.Interventions.ErreurDateOperationEntreDeuxDates";
        public static readonly string ErreurDateOperationDateMin = "Cuverie.Erreur.Interventions.ErreurDateOperationDateMin";
        public static readonly string ErreurModificationDateAvecBornes = "Cuverie.Erreur.Interventions.ErreurModificationDateAvecBornes";
        public static readonly string ErreurModificationDateAvecBorneInf = "Cuverie.Erreur.Interventions.ErreurModificationDateAvecBorneInf";
        public static readonly string ErreurModificationDateAvecBorneSup = "Cuverie.Erreur.Interventions.ErreurModificationDateAvecBorneSup";
    }

    public static partial class MvtDetails
    {
        public static readonly string ErreurContenuAUneDescendance = "Cuverie.Erreur.MvtDetails.ErreurContenuAUneDescendance";
    }
}
