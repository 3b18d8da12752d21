// Missing from the first commit, written from its callers: the unit in which contents are counted.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum UniteContenuEnum
    {
        Litre,
        Hectolitre,
        Kilogramme,
    }
}
