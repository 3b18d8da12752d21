// Missing from the first commit, written from its callers (part 013 src/Cuverie/Moulinette, part 006 src/Moulinette): the kind of a
// container in the 1270 database. The rules OR kinds into a set and test a kind against it with & (ContenantListeRules1270), so each
// kind is a bit of its own; Null is a bit too (ExtraireTypeContenant's result always carries it). The data value is the name (DAL
// reads GetValueOfEnum of the stored text). No file shows the members' codes: their names stand as codes.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [Flags]
    public enum TypeContenantEnum1270
    {
        Aucun = 0,
        Null = 1 << 0,
        Sans = 1 << 1,
        Cuve = 1 << 2,
        Barrique = 1 << 3,
        PileBarriques = 1 << 4,
        LotBouteille = 1 << 5,
        LotBouteilles = 1 << 6,
        LotBouteillesDegorgees = 1 << 7,
        LotBouteillesDetail = 1 << 8,
        LotBouteillesBttApresMicro = 1 << 9,
        Groupe = 1 << 10,
        GroupeBacs = 1 << 11,
        Saignee = 1 << 12,
        Fut = 1 << 13,
        Casier = 1 << 14,
        Tank = 1 << 15,
        PocheEnCagette = 1 << 16,
        CaissettesCartonees = 1 << 17,
    }
}
