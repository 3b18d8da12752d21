// GC's own code, written from its caller (the till ticket, which prices a product found by its code before any quantity is
// keyed): the till price of a product with no quantity given.
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.TPV
{
    static public partial class TPVRules
    {
        /// <summary>Le prix TPV du produit, sans quantité.</summary>
        static public decimal? DonnerPrixTPV(ProduitBase produit, string uniteVente, string categorieTarifaire)
        {
            return DonnerPrixTPV(produit, uniteVente, categorieTarifaire, null);
        }
    }
}
