// GC's own constants (Lanlavik GC) of the connectors, written from their callers in parts 013 and 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class Connecteur
    {
        /// <summary>
        /// The start of the code given to a received third party that has none (a running number follows); the
        /// reception screen clears such codes. No file shows this value; chosen: "NOUVEAU_TIERS_".
        /// </summary>
        public static readonly string NouveauTiersSansCode = "NOUVEAU_TIERS_";
    }
}
