// Missing from the first commit, written from its callers (InventaireDAL1270, TempsPassageService1270), modelled on
// ContenantListeInfosAChargerEnum: what a load of 1270 container lines brings with it (flags tested with &). No file shows the values.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [Flags]
    public enum ContenantListeInfosAChargerEnum1270
    {
        ChampsDeBase = 0,
        InfosPrincipales = 1 << 0,
        Details = 1 << 1,
    }
}
