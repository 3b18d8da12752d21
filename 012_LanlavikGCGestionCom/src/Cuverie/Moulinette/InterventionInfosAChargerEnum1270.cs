// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on
// InterventionInfosAChargerEnum: what to load with a 1270 intervention (flags tested with &). No file shows the values.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [Flags]
    public enum InterventionInfosAChargerEnum1270
    {
        InfosEntetes = 0,
        Intervention = 1 << 0,
        Mouvement = 1 << 1,
        Operation = 1 << 2,
    }
}
