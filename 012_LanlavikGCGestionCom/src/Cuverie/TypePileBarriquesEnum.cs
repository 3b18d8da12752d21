// Missing from the first commit, written from its callers: the way a pile of barrels is stacked.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypePileBarriquesEnum
    {
        Simple,
        Double,
        Pyramide,
        Quinconce,
        Palette,
        Libre,
        AutreNonDefini,
    }
}
