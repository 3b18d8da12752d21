// Missing from the first commit, written from its callers (part 006 src/Moulinette): the stock constants of the 1270 database that
// the migration reads; the values are those of the current StockCst (natures, directions, synchronisation state).
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public static class StockCst1270
    {
        public static class MvtStockNatureCode
        {
            public static readonly string MiseEnBouteille = "EMBOU";
            public static readonly string TravailAFacon = "TRAAF";
            public static readonly string DocAchat = "DOCAC";
        }

        public static class MvtStockSensCode
        {
            public static readonly string Entree = "E";
            public static readonly string Sortie = "S";
        }

        public static class EtatSynchroMvtStock
        {
            public static readonly string Sync = "SYNC";
        }
    }
}
