// Missing from the first commit, written from its caller (part 015's article interop manager: the native side asks whether
// a product is subject to the champagne marketing delay, giving the product and, if any, the customer of its document):
// the product is read from the client cache and checked in its own packaging (Produit.CondiProduitId) by the check above.
// No file shows what the customer changes in the check: it is not read.
using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitUIService
    {
        public BusinessResult<bool> EstProduitContexteChampagneRCA(Guid produitId, Guid? clientId)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();

            BusinessResult<Produit> brProduit = DonnerElement(produitId);
            resultat.Merge(brProduit);
            // A product that cannot be read, or has no packaging, is not in the context (false), as in the check above.
            if (!resultat.IsSuccess || brProduit.Value == null || !brProduit.Value.CondiProduitId.HasValue)
                return resultat;

            BusinessResult<bool> brContexte = EstProduitContexteChampagneRCA(produitId, brProduit.Value.CondiProduitId.Value);
            resultat.Merge(brContexte);
            resultat.Value = brContexte.Value;
            return resultat;
        }
    }
}
