// Missing from the first commit, written from its callers: the kind of a measure criterion.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypeCritereMesureEnum
    {
        Analytique,
        CriteresGustatifs,
        CriteresOlfactifs,
        CriteresVisuels,
        CriteresDegustation,
        AnalyseChimie,
        AnalyseTechnologique,
        // named by callers; no file shows its code
        Analyse,
    }
}

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Kind of measure (analysis or tasting) of a criterion type (Cuverie.TypeCritereMesure.TypeMesureId), a set
    /// of flags that a criteria filter combines (part 006 AnalyseService, CritereMesureDAL).
    /// </summary>
    [Flags]
    public enum TypeMesureEnum
    {
        Analytique = 1,
        Degustatoire = 2,
    }
}
