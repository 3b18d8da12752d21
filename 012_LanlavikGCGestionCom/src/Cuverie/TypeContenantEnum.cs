// Missing from the first commit, written from its callers: the kind of a container.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public enum TypeContenantEnum
    {
        Cuve,
        Barrique,
        PileBarriques,
        Groupe,
        GroupeVirtuel,
        LotBouteilles,
        LotBouteillesDegorgees,
        GroupeContenants,
        CiterneLie, // no file shows its code
        Bassin, // no file shows its code
        TireVin, // no file shows its code
    }
}
