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
        /// <summary>No file shows its code nor its meaning (a container kind a group may hold, besides vats).</summary>
        PRM,
        /// <summary>Every kind (a lookup filter value); no file shows its code.</summary>
        TOUS,
        CiterneLie, // no file shows its code
        Bassin, // no file shows its code
        TireVin, // no file shows its code
        UnContenu, // no file shows its code
        BouteillesNegociant, // no file shows its code
        BouteillesDomaine, // no file shows its code
        // No file shows the codes of the members below: their names stand as their codes.
        CommeilFaut,
    }
}
