// Missing from the first commit, written from its callers (part 006 AnalyseDAL, AnalyseService): what a load of an analysis
// or a fermentation brings with it (a set of flags). No file shows the members' codes: each is a bit of its own, in the order of their names.
using System;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [Flags]
    public enum AnalyseInfosAChargerEnum
    {
        ContenusListes = 1 << 0,
        CritereMesureIds = 1 << 1,
        GroupeMesure = 1 << 2,
        GroupesMesures = 1 << 3,
        GroupesMesuresMesuresADeltaPrecedentes = 1 << 4,
        Mesures = 1 << 5,
        MesuresGroupe = 1 << 6,
        Metadonnees = 1 << 7,
    }
}
