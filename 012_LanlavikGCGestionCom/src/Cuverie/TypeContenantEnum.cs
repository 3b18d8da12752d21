// Missing from the first commit, written from its callers: the kind of a container. Its callers combine kinds into a set
// (part 013 ContenantListeLookupFilterRules.ExtraireTypeContenant ORs them, ContenantListeRules tests a kind against the set
// with &), so each kind is a bit of its own; the data value of a kind is its name (GroupeContenantsDAL), not its number, but for the two
// kinds a container group stores, three letters long (ImportGroupeContenantsRules): CUV as GroupeContenantsDAL's comment shows, BAR chosen.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [Flags]
    public enum TypeContenantEnum
    {
        [Lanlavik.Data.EnumValueDescription("Cuve", "CUV")]
        Cuve = 1 << 0,
        [Lanlavik.Data.EnumValueDescription("Barrique", "BAR")]
        Barrique = 1 << 1,
        PileBarriques = 1 << 2,
        Groupe = 1 << 3,
        GroupeVirtuel = 1 << 4,
        LotBouteilles = 1 << 5,
        LotBouteillesDegorgees = 1 << 6,
        GroupeContenants = 1 << 7,
        /// <summary>No file shows its code nor its meaning (a container kind a group may hold, besides vats).</summary>
        PRM = 1 << 8,
        /// <summary>Every kind (a lookup filter value); no file shows its code.</summary>
        TOUS = 1 << 9,
        CiterneLie = 1 << 10, // no file shows its code
        Bassin = 1 << 11, // no file shows its code
        TireVin = 1 << 12, // no file shows its code
        UnContenu = 1 << 13, // no file shows its code
        BouteillesNegociant = 1 << 14, // no file shows its code
        BouteillesDomaine = 1 << 15, // no file shows its code
        LieuVinification = 1 << 16, // no file shows its code
        LieuElevage = 1 << 17, // no file shows its code
        // No file shows the codes of the members below: their names stand as their codes.
        CommeilFaut = 1 << 18,
        // named by callers; no file shows its code
        Pile = 1 << 19,
        // named by callers (ImportInventairesService, which takes them for the vats, bottle lots and disgorged bottle lots that
        // ImportInventairesDepartRules reads), with the data values of those kinds; no file shows its code
        [Lanlavik.Data.EnumValueDescription("Cuve", "CUV")]
        principal = Cuve,
        [Lanlavik.Data.EnumValueDescription("LotBouteilles", "LotBouteilles")]
        Bouteille = LotBouteilles,
        [Lanlavik.Data.EnumValueDescription("LotBouteillesDegorgees", "LotBouteillesDegorgees")]
        BouteilleDegorgee = LotBouteillesDegorgees,
        // named by callers (BDDAnalyseurTableContenu: no kind read yet, lots of casks); no file shows its code
        Inconnu = 0,
        LotFutailles = 1 << 20,
        // named by the bottling screen (015: the cellar containers, the containers and the bulk); no file shows their codes: the next free bits
        Cuverie = 1 << 21, Container = 1 << 22, Vrac = 1 << 23,
    }
}
