// GC's own code, written from its caller (the till ticket, which loads the products available at the till to keep only the
// catalogue filter values they use): the list loaded up to the catalogue's maximum number of products.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class ProduitBaseUIService
    {
        public BusinessResult<List<ProduitBase>> ChargerListeProduitTPV(ProduitBaseChargementEnum produitBaseChargement, ProduitBaseChargementFilter filtres, ProduitBaseChargementFilterCompl filtreCompl, bool afficherProgressionChargement)
        {
            return ChargerListeProduitTPV(produitBaseChargement, filtres, filtreCompl, afficherProgressionChargement, TPVCst.NB_MAX_PRODUITS_CATALOGUE);
        }
    }
}
