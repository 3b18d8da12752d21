// Missing from the first commit, written from its callers (part 015's stock entry views): the lengths of the product
// codes they limit. A lot code is as long as the common lot code (CommonCst.TailleDonnees.LOT_TAILLE).
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
    public static partial class ProduitCst
    {
        public static class TailleDonnees
        {
            public static readonly int CodeLotTaille = CommonCst.TailleDonnees.LOT_TAILLE;
            // The movement title number: 21 characters, as the movement-title views set it.
            public static readonly int NrTitreMvtTaille = 21;
        }
    }
}
