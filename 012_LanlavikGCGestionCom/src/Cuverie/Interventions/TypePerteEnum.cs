// Missing from the first commit, written from its callers (PerteRules, InterventionTransformation, InterventionDAL Perte
// loader): the kind of a cellar loss. The files show no stored code for these values (TypePerteId).
namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum TypePerteEnum
    {
        Autre,
        Pression,
        Fermentation,
        Libre,
        Linees,
        Degorgement,
        Lessivage,
        AVinaigrer,
        Evaporation,
        Embouteillage // appended: bottling loss (MisesBtTransformation)
    }
}
