// Missing from the first commit, written from its callers (InventaireDAL1270, TempsPassageService1270), modelled on
// ContenuListeInfosAChargerEnum: what a load of 1270 content lines brings with it (flags tested with &). No file shows the values.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [Flags]
    public enum ContenuListeInfosAChargerEnum1270
    {
        Aucune = 0,
        InfosPrincipales = 1 << 0,
        TousLesChamps = InfosPrincipales,
    }
}
