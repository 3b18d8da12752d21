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
    }
}
